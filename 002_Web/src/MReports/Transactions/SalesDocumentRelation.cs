/*
 * A report page that lists sales documents with the documents related to them, and prints it or
 * exports it to a file or to a screen window. On first load, Page_Load fills the filter controls
 * and their defaults. Confirm checks the multi-select lists and then runs ProcessReport on a new
 * thread. ProcessReport copies the form values into fields, lets runRpt build the filtered query
 * and the report, and then prints or exports it. Progress and errors reach the browser only
 * through ProgressBox.SetInfo. GetDocumentRelationRows is static and builds the rows from any
 * header query it is given.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DorneTia;
using System.Threading;
using DataDynamics.ActiveReports.Viewer;
using DataDynamics.ActiveReports;
using Web.ReportTools;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.MReports.Transactions
{
    public partial class SalesDocumentRelation : WebUIBasePage
    {
        #region Variables

        /// <summary>
        /// Report object that runRpt loads, fills and runs; ProcessReport prints or exports it,
        /// disposes it and then sets the field to null.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Report helper used for layout loading, filter text, printing and exporting;
        /// ProcessReport sets it to null after its single use, and the page's field initializers
        /// give each new request a new one.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Report name; it is used to find a custom layout, to load the layout, to name the
        /// exported file and to name the window that shows it.
        /// </summary>
        private string report = "SalesDocumentRelation";
        private BFReports bfReports;

        /// <summary>
        /// Filter values copied from the form by ProcessReport before runRpt reads them; runRpt
        /// replaces empty bounds with fixed "no filter" values.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;

        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string entityFromCode = "";
        private string entityToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        /// <summary>
        /// Local or document currency; with document currency, currencyCode names the currency that
        /// the amounts are converted into.
        /// </summary>
        private eCurrencyToUse currencyToUse;
        private string currencyCode = "";

        /// <summary>
        /// Request saved before the report thread starts, so that errors logged from that thread
        /// can still be formatted with the request's details.
        /// </summary>
        private HttpRequest PageRequest;

        #endregion

        /// <summary>
        /// Key that identifies this page among the option pages of the base class.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "reportTransactionsSalesDocumentRelation";
            }
        }

        /// <summary>
        /// Links the Confirm button to wucButton_OnCommand and registers the progress box script
        /// that the report thread later drives.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        //=====================================================
        //  PAGE_LOAD
        //=====================================================
        protected void Page_Load(object sender, EventArgs e)
        {
            // Created on every request, first load or postback, because both Page_Load and the
            // event handlers use it.
            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without the transaction currencies license, the three currency rows are hidden,
                // so the currency-to-use choice keeps its default value.
                if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies) == false)
                {
                    this.TRCurrencyCode.Visible = false;
                    this.TRCurrencyToUse.Visible = false;
                    this.TRCurrency.Visible = false;
                }

                // The values are the numbers of eReportSendTo. ProcessReport compares the selected
                // value with 1 to choose printing; in SaaS the printer option is not added, so
                // that branch cannot be taken.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);

                // Only document types of customer entities are offered, which keeps the report to
                // sales documents.
                List<eEntityType> entityTypesAllowed = new List<eEntityType>
                {                    
                    eEntityType.Customer
                };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypesAllowed, true);

                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);

                txtFromDate.Focus();
                // Counter that ProcessReport increases on each run, so that each exported report
                // opens in a window with a name of its own.
                this.ViewState["salesDocumentRelationWindowID"] = 0;

                DateTime workingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // Default range from January 1 of the working date's year up to the working date:
                // a working date of 15/03 gives 01/01 to 15/03.
                txtFromDate.Text = new DateTime(workingDateTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = workingDateTime.ToShortDateString();

                // When the company has a custom layout file, the row is shown and the second
                // option is preselected. runRpt passes whether the selected value equals 1 to
                // GetFullReportName.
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

                // The progress image is found by ID and may be missing, so it is checked for null
                // before its source is set.
                HtmlImage img = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (img != null)
                {
                    img.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Local currency code, kept in ViewState because every later request puts it back
                // into the currency code field when local currency is chosen.
                string currencyCode = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;
                this.ViewState["CurrencyCode"] = currencyCode;

                // Called directly with null arguments so that the window size and the export row
                // match the default choice, Screen, before any change event.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Regista o ID do textbox helplist para passar a ser redimensionável
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            // Registered on every request, postbacks included, like the first one above.
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtCustomerFromCode, wucCustomerHelpListFromCode);
            RegisterTextboxHelp(txtCustomerToCode, wucCustomerHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Se tiver selecionado o separador de moeda de documento
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == 1)
            {
                this.txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                // With local currency chosen, the code field is reset to the local code on every
                // request, so a code typed earlier is replaced, and runRpt reads a valid code.
                this.txtCurrencyCode.Text = this.ViewState["CurrencyCode"].ToString();
                this.txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            // Escape runs the same close script as Cancel.
            this.OverrideFormKeyEscape(Window.GetCloseScript());

            // Each multi-select list gets its start-up script again on every request, so it is set
            // up again after each postback that redraws it.
            string clientScriptBlockDocumentTypes = bfReports.GetDropdownListClientScript(this.ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", clientScriptBlockDocumentTypes, true);
            string clientScriptBlockCurrencies = bfReports.GetDropdownListClientScript(this.ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", clientScriptBlockCurrencies, true);
            string clientScriptBlockShippingTypes = bfReports.GetDropdownListClientScript(this.ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", clientScriptBlockShippingTypes, true);
            string clientScriptBlockPaymentConditions = bfReports.GetDropdownListClientScript(this.ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", clientScriptBlockPaymentConditions, true);
        }

        //=====================================================
        //  EVENTOS
        //=====================================================

        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the Confirm command runs the report. The && chain stops at the first invalid
            // list, so the validators of the lists after it are not checked on that request.
            if (command == "Confirm" && bfReports.SelectionIsValid(this.ddlDocumentType, cvDocumentTypes) &&
                                                bfReports.SelectionIsValid(this.ddlCurrencies, cvCurrencies) &&
                                                bfReports.SelectionIsValid(this.ddlShippingTypes, cvShippingTypes) &&
                                                bfReports.SelectionIsValid(this.ddlPaymentConditions, cvPaymentConditions))
            {
                // Shows the progress box on the client before the work starts.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                // The request is saved here because ProcessReport runs on another thread. The work
                // reports back only through ProgressBox.SetInfo, never through a return value.
                PageRequest = Page.Request;
                Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
            }
        }

        /// <summary>
        /// Reports two steps, preparing (0 of 2) and printing (1 of 2), then closes the box at 2 of
        /// 2 or shows an error. Any exception from runRpt is logged and stops the run before
        /// printing.
        /// </summary>
        private void ProcessReport()
        {
            string clientScriptBlockOnError = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // SqlDateTime's minimum is passed as the fallback for a from date that cannot be read.
            fromDate = Web.WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, System.Data.SqlTypes.SqlDateTime.MinValue.Value).Value;
            // One day is added so that the query's "< toDate" takes in the whole last day: a to
            // date of 31/12 gives a bound of 01/01 of the next year. The fallback is the SQL
            // maximum minus one day, so adding the day stays within range.
            toDate = Web.WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, System.Data.SqlTypes.SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            entityFromCode = txtCustomerFromCode.Text;
            entityToCode = txtCustomerToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;

            // The dropdown values are the numbers of eCurrencyToUse.
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;

            // Increased before each run. ProcessReport passes the new value to the export and uses
            // it in the window name, so each run opens a new window.
            this.ViewState["salesDocumentRelationWindowID"] = (int)this.ViewState["salesDocumentRelationWindowID"] + 1;

            // The added day is taken off again, so the database is chosen by the last day the user
            // entered.
            DorneTiaDataContext dataContext = GetReadOnlyDatabase(toDate.AddDays(-1));

            // Correr o Código
            Exception runRptError = null;
            // Errors from runRpt, such as a range code that is not a number, are kept here and
            // handled after the progress update, in the else branch below.
            try
            {
                
                runRpt(dataContext);
                 
            }
            catch (Exception ex)
            {
                runRptError = ex;
            }

           
            // Progress moves to the printing step whether runRpt succeeded or failed.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            

            if (runRptError == null)
            {
                Exception error = null;


                // Value 1 is eReportSendTo.Printer; every other choice goes to exportRpt with the
                // chosen format.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == 1) //eReportSendTo.Printer
                {
                    error = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {                    
                    // The window counter is passed to the export, and the window name below uses
                    // the same value.
                    error = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (Web.ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code,(int) this.ViewState["salesDocumentRelationWindowID"]);
                    
                    if (error == null)
                    {

                        // A script that opens the exported file in a window named from the report
                        // and the counter; it is built only when the export succeeded.
                        clientScriptBlockOnError = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["salesDocumentRelationWindowID"]?.ToString(), "|SalesDocumentRelationReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                // destroi o objecto que serve para preencher o relatório
                rpt.Dispose();
                // These fields are not used again after this point; a postback gets a new page
                // object with new fields.
                rpt = null;
                ReportMethod = null;
                // A print or export failure is logged as fatal and shown with a message that
                // depends on whether the report was being printed.
                if (error != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, error.Message, Global.GetFormatedException(error, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == 1 ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else
            {
                // A failure while building or running the report is logged and shown with the
                // general running-error message.
                LogTools.Add(LogTools.eType.FatalError, runRptError.Message, Global.GetFormatedException(runRptError, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }

            // The script is non-empty only after a successful export, so the box runs it to open
            // the report window before closing. Printing just closes the box.
            if (!string.IsNullOrEmpty(clientScriptBlockOnError))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, clientScriptBlockOnError);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2);
            }
        }

        /// <summary>
        /// Lists the chosen sales documents, each with the documents related to it: the documents
        /// that settle it or that it settles (document relations) and the documents made from its
        /// lines or that its lines were made from (line relations), one row per related document,
        /// and runs the report into rpt; the caller prints or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty fields get the same bounds that BindReport shows by default. A range filter is
            // added only when one of its bounds differs from these values. The user's From bound
            // needs no fallback because its default is "".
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
            // With local currency chosen, the amounts are in the local currency. Otherwise they
            // are in the currency of the code typed in the form.
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // The date range is half-open, from fromDate up to but not including toDate. Deleted
            // documents are left out here, but related documents are later looked up without this
            // check.
            var documentQuery = reportCompanyDatabase.ViewGlobalReportDocumentHeaders.Where(vrdh => vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate && vrdh.IsDeleted == false);

            // At the default 0..9999 no filter is added, so documents with no warehouse stay in.
            // Entering 1..9999 adds the range, which a null code does not match. A code that is
            // not a number, or is above 32767, makes Convert.ToInt16 throw, and ProcessReport
            // reports the error.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                short warehouseFrom = Convert.ToInt16(warehouseFromCode), warehouseTo = Convert.ToInt16(warehouseToCode);
                documentQuery = documentQuery.Where(ds => ds.WarehouseSourceCode >= warehouseFrom && ds.WarehouseSourceCode <= warehouseTo);
            }
            // Customer codes are converted with Convert.ToInt32, so a code that is not a number
            // ends the run the same way.
            if (entityFromCode != "0" || entityToCode != "9999999")
            {
                int entityFrom = Convert.ToInt32(entityFromCode), entityTo = Convert.ToInt32(entityToCode);
                documentQuery = documentQuery.Where(ds => ds.EntityCode >= entityFrom && ds.EntityCode <= entityTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                documentQuery = documentQuery.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
            }
            // The user range is compared as text inside the query. At "" to "ZZZZZZZZZZ" no filter
            // is added at all.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            // Document types are always filtered, even when the flag in Item2 is set, unlike the
            // three lists below.
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentTypeCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            // When Item2 is set, no currency filter is added and every document currency is kept.
            if (!selectedCurrencyCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }
            var selectedShippingTypeCodes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypeCodes.Item2)
            {
                // A missing shipping type is compared as "", so such documents match only when ""
                // is among the selected codes. Payment conditions below work the same way.
                documentQuery = documentQuery.Where(ds => selectedShippingTypeCodes.Item1.Contains(ds.ShippingTypeCode ?? ""));
            }
            var selectedPaymentConditionCodes = bfReports.GetSelectedOptions(ddlPaymentConditions, false);
            if (!selectedPaymentConditionCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedPaymentConditionCodes.Item1.Contains(ds.PaymentConditionCode ?? ""));
            }

            // Sale prices are used for every currency conversion in this report.
            List<cDocument> listDocuments = GetDocumentRelationRows(reportCompanyDatabase, documentQuery, bfCalculation, bfCurrency, reportCurrency, eCurrencyPriceType.Sale);

            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // Sorting by date, type code and then header ID keeps each document's rows together,
            // even when two documents share a date and type. Inside a document, rows run by
            // relation type and then by related document date.
            rpt.DataSource = listDocuments.OrderBy(d => d.DocumentDate).ThenBy(d => d.DocumentCode).ThenBy(d => d.DocumentHeaderID).ThenBy(d => d.RelationType).ThenBy(d => d.RelatedDocumentDate).ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // Amounts are formatted with as many decimals as the report currency's documents use.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblCurrencyCode", reportCurrency.CurrencyCode);

            // The filter lines are cleared first, so that only this run's filters are printed. The
            // range lines show the fallback values when a field was left empty.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + entityFromCode + " " + Resource.GetString("ReportToCustomer") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditionCodes.Item1));
            // Currency filter lines are printed only when the license allows transaction
            // currencies, matching the rows hidden in Page_Load.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }
            // The report says so when the data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report over the data source set above; ProcessReport then prints or exports
            // it.
            rpt.Run(false);
        }

        /// <summary>
        /// One row per document and related document (settled by it, settling it, made from its
        /// lines or its lines made from), or a row of its own for a document with none; amounts in
        /// the report currency at the documents' prices of the given type.
        /// </summary>
        internal static List<cDocument> GetDocumentRelationRows(DorneTiaDataContext reportCompanyDatabase, IQueryable<ViewGlobalReportDocumentHeader> documentQuery, BFCalculation bfCalculation, BFCurrency bfCurrency, DorneTia.Currency reportCurrency, eCurrencyPriceType priceType)
        {
            // Rows are added in the order the header query returns them; runRpt sorts them
            // afterwards.
            List<cDocument> listDocuments = new List<cDocument>();
        foreach (ViewGlobalReportDocumentHeader document in documentQuery.ToList())
        {
            // The four relation queries below each run on their own, because of ToList, and are
            // joined in memory. The types are 0 for a document this one is the source of, 1 for a
            // document that is its source, 2 for a document made from its lines, and 3 for a
            // document its lines were made from. Grouping keeps one row per related document and
            // type. For example, two lines of invoice A copied into delivery B give one type 2 row
            // for B, with total 0 and the detail ID of the first line. Totals are summed only for
            // types 0 and 1.
            int documentID = document.DocumentHeaderID;

            // Document relations: the documents settled by this one and the ones settling it.
            var relations = reportCompanyDatabase.DocumentRelations.Where(dr => dr.SourceDocumentHeaderID == documentID)
                                .Select(dr => new { RelatedDocumentID = dr.TargetDocumentHeaderID, RelatedDocumentDetailID = 0, Total = dr.TotalInSourceDocumentCurrency, RelationType = (byte)0 }).ToList()
                            .Concat(reportCompanyDatabase.DocumentRelations.Where(dr => dr.TargetDocumentHeaderID == documentID)
                                .Select(dr => new { RelatedDocumentID = dr.SourceDocumentHeaderID, RelatedDocumentDetailID = 0, Total = dr.TotalInTargetDocumentCurrency, RelationType = (byte)1 }).ToList())
            // Line relations: the documents made from this one's lines and the ones its lines
            // were made from.
                            .Concat((from ddr in reportCompanyDatabase.DocumentDetailRelations
                                     join source in reportCompanyDatabase.DocumentDetails on ddr.SourceDocumentDetailID equals source.ID
                                     join target in reportCompanyDatabase.DocumentDetails on ddr.DocumentDetailID equals (int?)target.ID
                                     where source.DocumentHeaderID == documentID
                                     select new { RelatedDocumentID = target.DocumentHeaderID, RelatedDocumentDetailID = target.ID, Total = 0m, RelationType = (byte)2 }).ToList())
                            .Concat((from ddr in reportCompanyDatabase.DocumentDetailRelations
                                     join source in reportCompanyDatabase.DocumentDetails on ddr.SourceDocumentDetailID equals source.ID
                                     join target in reportCompanyDatabase.DocumentDetails on ddr.DocumentDetailID equals (int?)target.ID
                                     where target.DocumentHeaderID == documentID
                                     select new { RelatedDocumentID = source.DocumentHeaderID, RelatedDocumentDetailID = source.ID, Total = 0m, RelationType = (byte)3 }).ToList())
                            // A related document shows once per kind of relation, however many
                            // of its lines are related.
                            .GroupBy(r => new { RelatedDocumentIDforGroupBy = r.RelatedDocumentID.ToString(), r.RelationType })
                            .Select(g => new { g.First().RelatedDocumentID, g.First().RelatedDocumentDetailID, Total = g.Sum(r => r.Total), g.Key.RelationType, g.Key.RelatedDocumentIDforGroupBy })
                            .ToList();

            // Type 0 totals are in the source currency and type 1 totals in the target currency.
            // In both cases that is this document's currency, so the one converter serves them and
            // this document's total. The triangulation price is passed for both rate arguments.
            DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID);
            Func<decimal, decimal> toReportCurrency = value => bfCalculation.ConvertCurrency(documentCurrency, value, reportCurrency, eCurrencyRoundType.Document, priceType, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);

            // A document with no related documents still shows, on a row of its own.
            foreach (var relation in relations.Count > 0 ? relations : new[] { new { RelatedDocumentID = 0, RelatedDocumentDetailID = 0, Total = 0m, RelationType = (byte)0, RelatedDocumentIDforGroupBy = "" } }.ToList())
            {
                // ID 0 marks the placeholder row, and no lookup is made for it. Each real relation
                // costs one more query. When the lookup finds nothing, the designation and number
                // stay empty, the total is 0, and the date falls back to this document's date.
                ViewGlobalReportDocumentHeader relatedDocument = relation.RelatedDocumentID == 0 ? null : reportCompanyDatabase.ViewGlobalReportDocumentHeaders.FirstOrDefault(vrdh => vrdh.DocumentHeaderID == relation.RelatedDocumentID);

                // The related date falls back to this document's date on placeholder rows, so they
                // sort as if related on the same day. Deleted related documents still appear,
                // marked by RelatedDocumentIsDeleted.
                listDocuments.Add(new cDocument()
                {
                    DocumentHeaderID = documentID,
                    DocumentCode = document.DocumentTypeCode,
                    DocumentDesignation = document.DocumentTypeDesignation,
                    DocumentNumber = document.DocumentNumber,
                    DocumentDate = document.DocumentDate,
                    DocumentDueDate = document.DocumentDueDate.HasValue ? document.DocumentDueDate.Value.ToShortDateString() : "",
                    UserCode = document.UserCode,
                    WarehouseSourceCode = document.WarehouseSourceCode ?? 0,
                    WarehouseSourceDesignation = document.WarehouseSourceDesignation,
                    TerminalCode = document.TerminalCode ?? 0,
                    EntityCode = document.EntityCode ?? 0,
                    EntityName = document.EntityName,
                    EntityType = document.EntityType ?? 0,
                    RelatedDocumentID = relation.RelatedDocumentID,
                    RelatedDocumentDetailID = relation.RelatedDocumentDetailID,
                    RelatedDocumentIDforGroupBy = relation.RelatedDocumentIDforGroupBy,
                    RelationType = relation.RelationType,
                    RelatedDocumentDesignation = relatedDocument == null ? "" : relatedDocument.DocumentTypeDesignation,
                    RelatedDocumentNumber = relatedDocument == null ? "" : relatedDocument.DocumentNumber,
                    RelatedDocumentDate = relatedDocument == null ? document.DocumentDate : relatedDocument.DocumentDate,
                    RelatedDocumentIsDeleted = relatedDocument != null && relatedDocument.IsDeleted,
                    // A line relation carries no amount: the related document's whole total shows.
                    RelatedDocumentTotal = relatedDocument == null ? 0 : relation.RelationType >= 2 ? bfCalculation.ConvertCurrency(bfCurrency.GetCurrencyInfo(relatedDocument.DocumentCurrencyID), relatedDocument.Total, reportCurrency, eCurrencyRoundType.Document, priceType, relatedDocument.TriangulationCurrencyPrice, relatedDocument.TriangulationCurrencyPrice) : toReportCurrency(relation.Total),
                    Total = toReportCurrency(document.Total),
                    CurrencyCode = reportCurrency.CurrencyCode,
                    PaymentConditionCode = document.PaymentConditionCode,
                    ShippingTypeCode = document.ShippingTypeCode,
                    DocumentTypeSAFTCode = document.DocumentTypeSAFTCode
                });
            }
        }
            // Returns one row per relation, or a single placeholder row for each document that has
            // none.
            return listDocuments;
        }

        /// <summary>
        /// Sets the form window size and the export format row for the current send-to choice,
        /// using the custom layout check for this report. Page_Load also calls it directly.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(580, 380, this,
                    PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, this.panelFormFields);
        }

        /// <summary>
        /// These defaults match the fallbacks in runRpt. runRpt skips a filter only when its bounds
        /// equal these exact values, so a change here must also be made there.
        /// </summary>
        private void BindReport()
        {
            // Por default mete o "Desde" do armazém de origem a "0"
            this.txtWarehouseFromCode.Text = "0";

            // Por default mete o "Até" do armazém de origem a "9999"
            this.txtWarehouseToCode.Text = "9999";

            // Por default mete o "Desde" do cliente a "0"
            this.txtCustomerFromCode.Text = "0";

            // Por default mete o "Até" do cliente a "9999999"
            this.txtCustomerToCode.Text = "9999999";

            // Por default mete o "Desde" do terminal a "0"
            this.txtTerminalFromCode.Text = "0";

            // Por default mete o "Até" do terminal a "9999"
            this.txtTerminalToCode.Text = "9999";

            // Por default mete o "Desde" do Utilizador a ""
            this.txtUserFrom.Text = "";

            // Por default mete o "Até" do Utilizador a "ZZZZZZZZZZ"
            this.txtUserTo.Text = "ZZZZZZZZZZ";
        }

        /// <summary>
        /// A report row, given to the report as its data source. The property names are the fields
        /// that the layout binds to, so a renamed property stops filling its field.
        /// </summary>
        internal class cDocument
        {

            public int DocumentHeaderID { get; set; }
            public string DocumentCode { get; set; }
            public string DocumentDesignation { get; set; }
            public string DocumentNumber { get; set; }
            public DateTime DocumentDate { get; set; }
            /// <summary>
            /// Kept as text in short date form, empty when the document has no due date.
            /// </summary>
            public string DocumentDueDate { get; set; }
            public string UserCode { get; set; }
            public int WarehouseSourceCode { get; set; }
            public string WarehouseSourceDesignation { get; set; }
            public int TerminalCode { get; set; }
            public int EntityCode { get; set; }
            public string EntityName { get; set; }
            public byte EntityType { get; set; }
            public string RelatedDocumentDesignation { get; set; }
            public string RelatedDocumentNumber { get; set; }
            /// <summary>
            /// Converted into the report currency. For document relations (types 0 and 1) it is the
            /// settled amount. For line relations (types 2 and 3) it is the related document's
            /// whole total.
            /// </summary>
            public decimal RelatedDocumentTotal { get; set; }
            public decimal Total { get; set; }
            public string CurrencyCode { get; set; }
            public string PaymentConditionCode { get; set; }
            public string ShippingTypeCode { get; set; }
            public string DocumentTypeSAFTCode { get; set; }


            /// <summary>
            /// ID 0 marks a document with no relations; the detail ID is set only for line
            /// relations and then names one of the related lines.
            /// </summary>
            public int RelatedDocumentID { get; set; }
            public int RelatedDocumentDetailID { get; set; }
            /// <summary>
            /// The related document ID as text, the grouping key used when the row was built; it is
            /// empty on the placeholder row.
            /// </summary>
            public string RelatedDocumentIDforGroupBy { get; set; }
            public DateTime RelatedDocumentDate { get; set; }
            public bool RelatedDocumentIsDeleted { get; set; }

            /// <summary>
            /// Relation type from 0 to 3, as set by GetDocumentRelationRows; it also orders a
            /// document's rows in runRpt's sort.
            /// </summary>
            public byte RelationType { get; set; }



        }
    }
}
