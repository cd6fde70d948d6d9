/*
 * Builds a customer sales tax summary: the user picks a date range and optional filters, and on
 * Confirm the report is built on a separate thread and then printed or exported. Page_Load
 * prepares the form and the multi-select lists on every request. wucButton_OnCommand checks the
 * lists, saves the request and starts ProcessReport on its own thread. ProcessReport copies the
 * form values into the page's fields, which runRpt then reads. runRpt adds up the document tax
 * lines into cDocTaxFee rows and loads the layout with those rows and the footer text.
 * ProcessReport then prints or exports the report and moves the progress box forward.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DataDynamics.ActiveReports;
using Web.WebUserControls;

namespace Web.MReports.Transactions
{
    /// <summary>
    /// Página de His. de Documentos com Taxas
    /// </summary>
    public partial class SalesDocumentTaxesMap : WebUIBasePage
    {
        #region - Declarações -

        /// <summary>
        /// Created again on every request in Page_Load, because the Confirm handler and runRpt use
        /// it on postbacks too.
        /// </summary>
        private Web.BusinessFunctions.BFReports bfReports;

        /// <summary>
        /// The report that runRpt loads and runs and ProcessReport then prints or exports;
        /// ProcessReport disposes of it and sets it to null once it is output.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Loads the layout, holds the filter description lines and does the printing or export;
        /// ProcessReport sets it to null after output, so nothing in this page instance may use it
        /// afterwards.
        /// </summary>
        private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();

        // Variáveis de controlo do form 
        private string report = "SalesDocumentTaxesMap";
        /// <summary>
        /// Start of the date range, inclusive; taken from the form, or SqlDateTime.MinValue when
        /// the box is empty.
        /// </summary>
        private DateTime fromDate;
        /// <summary>
        /// End of the date range, exclusive: one day after the entered date, so the whole of the
        /// last day is included.
        /// </summary>
        private DateTime toDate;
        /// <summary>
        /// Range bounds as typed; runRpt fills empty ones with the same bounds that BindReport sets
        /// and skips a filter while both bounds are at those values.
        /// </summary>
        private string warehouseFromCode = "", warehouseToCode = "";
        private string terminalFromCode = "", terminalToCode = "";
        private string entityFromCode = "", entityToCode = "";
        private string userFromCode = "", userToCode = "";
        /// <summary>
        /// Set by runRpt: valueFormat from the report currency's document decimals,
        /// percentageFormat with two decimals, and currencyCode from the form.
        /// </summary>
        private string percentageFormat = "", valueFormat = "", currencyCode = "";
        /// <summary>
        /// Local makes runRpt report in the local currency; any other value uses the currency found
        /// from currencyCode.
        /// </summary>
        private Web.ReportTools.eCurrencyToUse currencyToUse;
        /// <summary>
        /// Saved on the request thread in wucButton_OnCommand so that ProcessReport, running on
        /// another thread, can add request details when it logs an exception.
        /// </summary>
        private HttpRequest PageRequest;

        /// <summary>
        /// These seven builders hold the footer columns; each tax group adds one line to every
        /// builder, so line n of each label belongs to the same tax.
        /// </summary>
        StringBuilder docSubTotal = new StringBuilder();
        StringBuilder docSubTotalAffected = new StringBuilder();
        StringBuilder docSubTotalExempted = new StringBuilder();
        StringBuilder docSubTotalReverted = new StringBuilder();
        StringBuilder docSubTaxFeeTotal = new StringBuilder();
        StringBuilder docSubTaxFeeTotalExempted = new StringBuilder();
        StringBuilder docSubTaxFeeTotalReverted = new StringBuilder();

        /// <summary>
        /// The report rows in the order they are first created; runRpt clears it on each run and
        /// sorts a copy for the data source.
        /// </summary>
        List<cDocTaxFee> listDocTaxFees = new List<cDocTaxFee>();
        
        #endregion

        #region - Event Handlers - 

        /// <summary>
        /// The option key this page is registered under in the base page.
        /// </summary>
        public override string PageOptionID
        {
            get { return "reportTransactionsSalesDocumentTaxesMap"; }
        }

        /// <summary>
        /// The Confirm handler is attached here, before postback events are raised, so the click
        /// reaches wucButton_OnCommand on every postback.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect, null);
            this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            // Registers the client function of the progress box that ProcessReport later updates
            // through ProgressBox.SetInfo.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Sets the form's first state on the first GET only; the help lists, the currency box
        /// state and the dropdown scripts are set again on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string documentTypesSelectInitScript;
            string currenciesSelectInitScript;
            string shippingTypesSelectInitScript;
            string paymentConditionsSelectInitScript;

            // Built before the IsPostBack check because the fill calls below and the Confirm
            // handler both need it.
            bfReports = new BusinessFunctions.BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                // Inicializa os controlos do form do ponto de vista lógico. Identificação através do ApplicationInfo.
                BindReport();

                // Both buttons are set up only on the first load; their state is then kept across
                // postbacks.
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);

                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without the transaction currencies license the currency rows are hidden; runRpt
                // also leaves the currency lines out of the filter text under the same check.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // Mostra num popup para imprimir em impressora, exportar ou enviar para o ecrã.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // Printing is offered only outside the SaaS model, so there a user can choose only
                // the screen or a file.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                // Each option value is the byte of an eReportSendTo value; ProcessReport and
                // ddlSendTo_SelectedIndexChanged convert it back with Convert.ToByte.
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                // Atribui o cursor à textbox da data de início
                this.txtFromDate.Focus();

                // Define o nº inicial para a janela do relatório (par único)
                ViewState["salesDocumentTaxesMapWindowID"] = 0;

                // The range starts on the first day of the working date's year and ends on the
                // working date itself.
                DateTime currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration,
                                                                                   CurrentSession.TerminalConfiguration,
                                                                                   CurrentSession.Company);

                txtFromDate.Text = new DateTime(currentWorkingDateTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentWorkingDateTime.ToShortDateString();

                // When the company has its own copy of the layout, the custom row is shown and its
                // second option is chosen; runRpt passes the choice to GetFullReportName.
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

                // FindControl can return null when the template has no AjaxProgress image, so the
                // image path is set only if the image is found.
                HtmlImage ajaxProgressLogo = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgressLogo != null)
                {
                    ajaxProgressLogo.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // The local currency code is kept in ViewState so later postbacks can put it back
                // in the currency box without a database lookup.
                ViewState["CurrencyCode"] = new BusinessFunctions.BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called by hand with null arguments so that the window size and export row match
                // the default Screen choice on the first load.
                ddlSendTo_SelectedIndexChanged(null, null);

                // The cash accounting receipts option exists only for SAF-T countries; runRpt
                // reads this visibility to decide whether the checkbox counts.
                TRShowCashAccountingSchemeReceipts.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);

                // Only customer document types are listed, which matches the customer filter in
                // runRpt's query.
                List<eEntityType> entityTypeList = new List<eEntityType>() { eEntityType.Customer };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypeList, true, false);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);
            }

            // Each range box is linked to its help list on every request.
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Only the DocumentCurrency choice lets the user type a currency; for any other choice
            // the box is reset to the local code from ViewState and locked.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)Web.ReportTools.eCurrencyToUse.DocumentCurrency)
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

            // Escape closes the report form window.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // The multi-select startup scripts are registered again on every request under fixed
            // keys, so each response sets up the four lists again.
            documentTypesSelectInitScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesSelectInitScript, true);

            currenciesSelectInitScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesSelectInitScript, true);

            shippingTypesSelectInitScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesSelectInitScript, true);

            paymentConditionsSelectInitScript = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", paymentConditionsSelectInitScript, true);
        }

        /// <summary>
        /// Runs only for the Confirm command; the &amp;&amp; checks stop at the first list whose
        /// selection is not valid, and then nothing starts.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Se premiu o botão Confirmar 

            if ((command == "Confirm")
                && bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes)
                && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies)
                && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes)
                && bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions))
            {
                // The command name is put into the progress box script through string.Format, so
                // the client shows the box before the thread starts.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                PageRequest = Page.Request;
                // ProcessReport runs outside the request thread, and it reports its progress,
                // errors and final script only through ProgressBox.SetInfo.
                Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
            }
        }

        #endregion

        #region - Métodos -

        /// <summary>
        /// Reads the form, runs runRpt, then prints or exports and updates the progress box; a
        /// failure at any stage is logged and shown as an error instead of being thrown.
        /// </summary>
        private void ProcessReport()
        {
            string script = "";
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // Lê dados para variáveis. Guarda na viewstate se necessário
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // The entered end date gets one more day so that runRpt's "< toDate" takes in the
            // whole day; an empty box gives SqlDateTime.MaxValue less one day, which the added day
            // brings back to the maximum.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            entityFromCode = txtEntityFromCode.Text;
            entityToCode = txtEntityToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            // The combo value is the byte of an eCurrencyToUse value.
            currencyToUse = (Web.ReportTools.eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;

            // Incrementa o par único das janelas de relatórios
            ViewState["salesDocumentTaxesMapWindowID"] = (int)ViewState["salesDocumentTaxesMapWindowID"] + 1;

            // The day before toDate is the last day the user entered, and that is the date passed
            // to GetReadOnlyDatabase.
            DorneTia.DorneTiaDataContext winMax4CompanyContext = GetReadOnlyDatabase(toDate.AddDays(-1));

            Exception exception = null;

            // Any exception from the query, the currency lookup, Convert.ToInt32 on a range box
            // that is not a number, or the layout is caught here and reported below.
            try
            {
                runRpt(winMax4CompanyContext);
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            // Progress Bar - change message
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (exception == null)  // no erros while generating report
            {
                exception = null;
                // Printer sends the report to the terminal's report printer; every other choice
                // exports in the format picked in ddlDocType.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer))
                {
                    exception = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exception = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration,
                                                       CurrentSession.Path,
                                                       (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                                                       (Web.ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                                                       CurrentSession.TerminalConfiguration.DefaultZoomReports,
                                                       rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["salesDocumentTaxesMapWindowID"]);

                    // Abertura da janela para mostra do ficheiro exportado
                    if (exception == null)
                    {
                        // Only a successful export builds the script that opens the exported file;
                        // a print leaves script empty, so the box just closes.
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["salesDocumentTaxesMapWindowID"], "|SalesDocumentTaxesMapReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                // Prepara o termino
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // A print or export failure is logged and shown with a message for printing or for
                // running, depending on the send-to choice.
                if (exception != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer) ?
                                                                                   Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else
            {
                // A failure in runRpt is logged with the request saved earlier, and the report is
                // never printed or exported.
                LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }

            // Termina... específico com script ou padrão
            if (!string.IsNullOrEmpty(script))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets the form window to 580 by 440 and shows or hides the export row and format list
            // for the chosen output.
            ReportTools.ReportMethods.SetReportsFormWindowSize(580, 440, this,
                                                               PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report,
                                                               (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                                                               ref exportRow, ref ddlDocType,
                                                               ReportMethod, panelFormFields);
        }


        /// <summary>
        /// Sums the taxes of the closed sales documents in the chosen range by tax (and document
        /// type when grouped by it), into taxable, exempt and reverted amounts, and runs the
        /// report on them.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty range boxes are given the same broad bounds that BindReport fills in.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            // userFromCode is not filled in because an empty string is already its lower bound, as
            // in BindReport.
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";

            // The conversion and currency helpers use the same database context as the query,
            // which can be the read-only one.
            BusinessFunctions.BFCalculation bfCalculation = new BusinessFunctions.BFCalculation(reportCompanyDatabase, generalConfiguration);
            BusinessFunctions.BFCurrency bfCurrency = new BusinessFunctions.BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // Local uses the local currency; any other choice looks up the typed code, and the
            // report currency's document decimals set the value format.
            DorneTia.Currency reportCurrency = currencyToUse == Web.ReportTools.eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);
            valueFormat = Global.GetValueStringFormat(reportCurrency.DocumentDecimals);
            percentageFormat = Global.GetValueStringFormat(2);

            // Takes closed, non-deleted customer documents of normal transaction type with
            // DocumentDate in [fromDate, toDate), one row for each tax line of a document.
            var documentQuery = from vrdh in reportCompanyDatabase.ViewReportDocumentHeaders
                                where vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate &&
                                    vrdh.EntityType == (byte)eEntityType.Customer &&
                                    vrdh.TransactionType == (byte)eTransactionType.Normal &&
                                    vrdh.IsDeleted == false &&
                                    vrdh.IsClosed == true
                                select new
                                {
                                    // Null warehouse, terminal and entity codes become 0 and null
                                    // shipping and payment codes become "", so range and list
                                    // filters compare plain values; a 0 passes a range only when
                                    // the range starts at 0.
                                    vrdh.DocumentHeaderID,
                                    vrdh.DocumentTypeID,
                                    vrdh.DocumentTypeCode,
                                    vrdh.DocumentTypeDesignation,
                                    vrdh.DocumentTypeSAFTCode,
                                    vrdh.UseCashAccountingScheme,
                                    vrdh.ReportOperationType,
                                    vrdh.UserCode,
                                    WarehouseSourceCode = vrdh.WarehouseSourceCode == null ? 0 : (int)vrdh.WarehouseSourceCode,
                                    TerminalCode = vrdh.TerminalCode == null ? 0 : (int)vrdh.TerminalCode,
                                    EntityCode = vrdh.EntityCode == null ? 0 : (int)vrdh.EntityCode,
                                    vrdh.CurrencyCode,
                                    ShippingTypeCode = vrdh.ShippingTypeCode == null ? "" : vrdh.ShippingTypeCode,
                                    PaymentConditionCode = vrdh.PaymentConditionCode == null ? "" : vrdh.PaymentConditionCode,
                                    vrdh.DocumentCurrencyID,
                                    vrdh.TriangulationCurrencyPrice,
                                    vrdh.TotalWithoutTaxesAfterDiscounts,
                                    vrdh.TotalTaxesApplied,
                                    vrdh.TotalTaxesExempted,
                                    vrdh.TotalTaxesReverted,
                                    vrdh.Total,
                                    vrdh.DocumentTaxFeeID,
                                    vrdh.DocumentTaxFeeDesignation,
                                    vrdh.DocumentTaxFeeType,
                                    vrdh.DocumentTaxFeePercentage,
                                    vrdh.DocumentTaxFeeBehavior,
                                    vrdh.DocumentTaxFeeFixedAmount,
                                    vrdh.DocumentTaxFeeTotalAffected,
                                    vrdh.DocumentTaxFeeTotal,
                                    vrdh.TaxFeeApplyOrder,
                                    vrdh.DocumentTaxFeeTaxExemptionReasonID,
                                    vrdh.DocumentTaxFeeTaxExemptionReasonSAFTCode
                                };

            // Each range filter is added only when a bound differs from its default; with both
            // bounds at the default, even codes above the default upper bound are kept. For
            // example, 5 to 9999 drops documents with no warehouse, since they count as 0.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                int warehouseFrom = Convert.ToInt32(warehouseFromCode), warehouseTo = Convert.ToInt32(warehouseToCode);
                documentQuery = documentQuery.Where(ds => ds.WarehouseSourceCode >= warehouseFrom && ds.WarehouseSourceCode <= warehouseTo);
            }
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
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                // With the default empty lower bound, the first comparison holds for every user
                // code.
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // The document type list is always applied; the currency, shipping and payment lists
            // are applied only when the pair from GetSelectedOptions has Item2 false.
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentTypeCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }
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
            // Receipts of documents under the cash accounting scheme carry that scheme's taxes;
            // they are left out unless asked for.
            if (!(TRShowCashAccountingSchemeReceipts.Visible && cbShowCashAccountingSchemeReceipts.Checked))
            {
                string[] receiptCodes = CertificationTools.GetSAFTDocumentsCodeFromGroup(CurrentSession.CompanyCertificationCountry, eDocumentTypeSAFTGroup.ReceiptDocument);
                documentQuery = documentQuery.Where(ds => !(ds.UseCashAccountingScheme && receiptCodes.Contains(ds.DocumentTypeSAFTCode)));
            }

            bool groupByDocType = cbGroupByDocType.Checked;
            bool showDetailTaxes = cbShowDetailTaxes.Checked;
            // Clearing keeps rows from an earlier run on the same page instance out of this one.
            listDocTaxFees.Clear();
            // rowsByKey finds a line's row; documentsCounted holds "typeID|headerID" pairs whose
            // document totals have already been added.
            Dictionary<string, cDocTaxFee> rowsByKey = new Dictionary<string, cDocTaxFee>();
            HashSet<string> documentsCounted = new HashSet<string>();
            foreach (var line in documentQuery.ToList())
            {
                // Credit documents ("-") count against the totals.
                decimal sign = line.ReportOperationType == "-" ? -1 : 1;
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(line.DocumentCurrencyID);
                // Every amount of the line goes through this: converted from the document's
                // currency to the report currency with the line's triangulation price for both
                // rates, then signed. For example, a credit note total of 100 adds -100 in report
                // currency.
                Func<decimal, decimal> toReportCurrency = value => sign * bfCalculation.ConvertCurrency(documentCurrency, value, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, line.TriangulationCurrencyPrice, line.TriangulationCurrencyPrice);

                // One row per tax (per rate and exemption reason when the detail is shown), within
                // the document type when grouped by it.
                int documentTypeID = groupByDocType ? line.DocumentTypeID : 0;
                int taxFeeID = line.DocumentTaxFeeID ?? 0;
                float percentage = showDetailTaxes ? (line.DocumentTaxFeePercentage ?? 0) : 0;
                int exemptionReasonID = showDetailTaxes ? (line.DocumentTaxFeeTaxExemptionReasonID ?? 0) : 0;
                // For example, ungrouped, without detail and with tax ID 3, the key is "0|3|0|0";
                // with detail, a 23 rate and no exemption reason, it is "0|3|23|0". A line with no
                // tax gets tax ID 0, and its row is left out of the footer.
                string key = documentTypeID + "|" + taxFeeID + "|" + percentage + "|" + exemptionReasonID;
                cDocTaxFee row;
                if (!rowsByKey.TryGetValue(key, out row))
                {
                    // Descriptive fields come from the first line that makes the row; later lines
                    // with the same key only add to the amounts.
                    row = new cDocTaxFee
                    {
                        DocumentTypeID = documentTypeID,
                        DocumentTypeCode = groupByDocType ? line.DocumentTypeCode : "",
                        DocumentTypeDesignation = groupByDocType ? line.DocumentTypeDesignation : "",
                        DocumentTaxFeeID = taxFeeID,
                        DocumentTaxFeeDesignation = line.DocumentTaxFeeDesignation ?? "",
                        DocumentTaxFeeType = line.DocumentTaxFeeType ?? 0,
                        DocumentTaxFeePercentage = percentage,
                        DocumentTaxFeeBehavior = line.DocumentTaxFeeBehavior ?? 0,
                        DocumentTaxFeeApplyOrder = line.TaxFeeApplyOrder ?? 0,
                        DocumentTaxFeeGroup = line.DocumentTaxFeeDesignation ?? "",
                        GroupPosition = line.DocumentTaxFeeBehavior ?? 0,
                        TaxFeeExemptionReasonID = exemptionReasonID,
                        TaxFeeExemptionReasonSAFTCode = showDetailTaxes ? (line.DocumentTaxFeeTaxExemptionReasonSAFTCode ?? "") : ""
                    };
                    rowsByKey.Add(key, row);
                    listDocTaxFees.Add(row);
                }
                // The fixed amount is added whatever the tax behavior.
                row.DocumentTaxFeeFixedAmount += toReportCurrency(line.DocumentTaxFeeFixedAmount ?? 0);
                // Exempted and Reverted fill their own columns; any other behavior, including a
                // null taken as 0, counts as taxable.
                switch ((eTaxBehavior)(line.DocumentTaxFeeBehavior ?? 0))
                {
                    case eTaxBehavior.Exempted:
                        row.DocumentTaxFeeTotalExempted += toReportCurrency(line.DocumentTaxFeeTotalAffected ?? 0);
                        row.DocumentTaxFeeTotalTaxExempted += toReportCurrency(line.DocumentTaxFeeTotal ?? 0);
                        break;
                    case eTaxBehavior.Reverted:
                        row.DocumentTaxFeeTotalReverted += toReportCurrency(line.DocumentTaxFeeTotalAffected ?? 0);
                        row.DocumentTaxFeeTotalTaxReverted += toReportCurrency(line.DocumentTaxFeeTotal ?? 0);
                        break;
                    default:
                        row.DocumentTaxFeeTotalAffected += toReportCurrency(line.DocumentTaxFeeTotalAffected ?? 0);
                        row.DocumentTaxFeeTotalTax += toReportCurrency(line.DocumentTaxFeeTotal ?? 0);
                        break;
                }

                // The view gives a document once per tax, so its totals are added once, to the
                // first row of its group.
                if (documentsCounted.Add(documentTypeID + "|" + line.DocumentHeaderID))
                {
                    row.DocumentTotalWithoutTaxesAfterDiscounts += toReportCurrency(line.TotalWithoutTaxesAfterDiscounts);
                    row.DocumentTotalTaxesApplied += toReportCurrency(line.TotalTaxesApplied);
                    row.DocumentTotalTaxesExempted += toReportCurrency(line.TotalTaxesExempted);
                    row.DocumentTotalTaxesReverted += toReportCurrency(line.TotalTaxesReverted);
                    row.DocumentTotal += toReportCurrency(line.Total);
                }
            }

            // Rows are sorted by document type code (empty when not grouped), then apply order,
            // tax name and rate; this is the order the layout receives.
            List<cDocTaxFee> rows = listDocTaxFees.OrderBy(r => r.DocumentTypeCode).ThenBy(r => r.DocumentTaxFeeApplyOrder).ThenBy(r => r.DocumentTaxFeeDesignation).ThenBy(r => r.DocumentTaxFeePercentage).ToList();

            // The summary lines of the report's footer: per tax, its taxable, exempt and reverted
            // amounts and their taxes, over all document types.
            docSubTotal.Clear(); docSubTotalAffected.Clear(); docSubTotalExempted.Clear(); docSubTotalReverted.Clear();
            // Clearing the shared builders keeps footer lines from an earlier run out of this one.
            docSubTaxFeeTotal.Clear(); docSubTaxFeeTotalExempted.Clear(); docSubTaxFeeTotalReverted.Clear();
            // The footer covers all document types together, grouped by tax name and rate; without
            // detail every rate is 0, so each tax name gives one line.
            foreach (var tax in rows.Where(r => r.DocumentTaxFeeID != 0).GroupBy(r => new { r.DocumentTaxFeeDesignation, r.DocumentTaxFeePercentage }))
            {
                // The rate is shown after the name only when the detail is on.
                docSubTotal.AppendLine(tax.Key.DocumentTaxFeeDesignation + (showDetailTaxes ? " " + tax.Key.DocumentTaxFeePercentage.ToString(percentageFormat) + "%" : ""));
                docSubTotalAffected.AppendLine(tax.Sum(r => r.DocumentTaxFeeTotalAffected).ToString(valueFormat));
                docSubTotalExempted.AppendLine(tax.Sum(r => r.DocumentTaxFeeTotalExempted).ToString(valueFormat));
                docSubTotalReverted.AppendLine(tax.Sum(r => r.DocumentTaxFeeTotalReverted).ToString(valueFormat));
                docSubTaxFeeTotal.AppendLine(tax.Sum(r => r.DocumentTaxFeeTotalTax).ToString(valueFormat));
                docSubTaxFeeTotalExempted.AppendLine(tax.Sum(r => r.DocumentTaxFeeTotalTaxExempted).ToString(valueFormat));
                docSubTaxFeeTotalReverted.AppendLine(tax.Sum(r => r.DocumentTaxFeeTotalTaxReverted).ToString(valueFormat));
            }

            // The second custom option loads the company's own layout and the first the standard
            // one.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The sorted rows are the data source; Restart is called after setting them, before
            // the labels are filled.
            rpt.DataSource = rows;
            rpt.Restart();

            // The label names must match controls in the layout; the two flags are passed as
            // "True" or "False" text for the layout to read.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", valueFormat);
            ReportMethod.SetReportLabelContent(rpt, "lblPercentageFormat", percentageFormat);
            ReportMethod.SetReportLabelContent(rpt, "lblGroupByDocType", groupByDocType.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblShowDetailTaxes", showDetailTaxes.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblSubTotal", docSubTotal.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblSubTotalAffected", docSubTotalAffected.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblSubTotalExempted", docSubTotalExempted.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblSubTotalReverted", docSubTotalReverted.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblSubTaxFeeTotal", docSubTaxFeeTotal.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblSubTaxFeeTotalExempted", docSubTaxFeeTotalExempted.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblSubTaxFeeTotalReverted", docSubTaxFeeTotalReverted.ToString());

            // The filter description is cleared, then built line by line and applied to the report
            // before it runs.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            // The shown ranges are the values after defaults were filled in, so empty boxes show
            // the default bounds.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + entityFromCode + " " + Resource.GetString("ReportToCustomer") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            // Currency lines appear only under the same license check that shows the currency rows
            // in Page_Load.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == Web.ReportTools.eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // The receipts line appears only when the option is shown, that is, for SAF-T
            // countries.
            if (TRShowCashAccountingSchemeReceipts.Visible)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportShowCashAccountingSchemeReceipts") + " : " + (cbShowCashAccountingSchemeReceipts.Checked ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            }
            // A note is added when the report was built from the read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report so that ProcessReport can print or export the result.
            rpt.Run(false);
        }

        /// <summary>
        /// Atribui os valores por defeito do relatório
        /// </summary>
        private void BindReport()
        {
            // These defaults are the same values runRpt tests to skip a filter; changing one here
            // without changing runRpt would turn that filter on for every run.
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtEntityFromCode.Text = "0";
            txtEntityToCode.Text = "9999999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
        }

        #endregion

        #region - Auxiliary Class -

        /// <summary>
        /// One report row: a tax within a document type when grouped by type, or across all types
        /// otherwise; runRpt adds to its amounts for each matching line.
        /// </summary>
        private class cDocTaxFee
        {
            public int DocumentTypeID { get; set; }
            public string DocumentTypeCode { get; set; }
            public string DocumentTypeDesignation { get; set; }
            public int DocumentTaxFeeID { get; set; }
            public string DocumentTaxFeeDesignation { get; set; }
            public int DocumentTaxFeeType { get; set; }
            public float DocumentTaxFeePercentage { get; set; }
            public int DocumentTaxFeeBehavior { get; set; }
            /// <summary>
            /// Converted to the report currency and signed by operation type, like every amount
            /// below.
            /// </summary>
            public decimal DocumentTaxFeeFixedAmount { get; set; }
            /// <summary>
            /// The six DocumentTaxFee totals hold the taxable, exempt and reverted bases and their
            /// taxes, each chosen by the line's tax behavior.
            /// </summary>
            public decimal DocumentTaxFeeTotalAffected { get; set; }
            public decimal DocumentTaxFeeTotalExempted { get; set; }
            public decimal DocumentTaxFeeTotalReverted { get; set; }
            public decimal DocumentTaxFeeTotalTax { get; set; }
            public decimal DocumentTaxFeeTotalTaxExempted { get; set; }
            public decimal DocumentTaxFeeTotalTaxReverted { get; set; }
            /// <summary>
            /// Whole document totals, added once for each document and document type pair, on the
            /// row of its first tax line.
            /// </summary>
            public decimal DocumentTotalWithoutTaxesAfterDiscounts { get; set; }
            public decimal DocumentTotalTaxesApplied { get; set; }
            public decimal DocumentTotalTaxesExempted { get; set; }
            public decimal DocumentTotalTaxesReverted { get; set; }
            public decimal DocumentTotal { get; set; }
            /// <summary>
            /// Holds the tax name, like DocumentTaxFeeDesignation.
            /// </summary>
            public string DocumentTaxFeeGroup { get; set; }
            /// <summary>
            /// Set from the tax behavior of the row's first line.
            /// </summary>
            public byte GroupPosition { get; set; }
            public int DocumentTaxFeeApplyOrder { get; set; }

            /// <summary>
            /// Stay 0 and empty unless the tax detail is on, so without detail exemption reasons
            /// are merged.
            /// </summary>
            public int TaxFeeExemptionReasonID { get; set; }
            public string TaxFeeExemptionReasonSAFTCode { get; set; }
        }

        #endregion
    }
}
