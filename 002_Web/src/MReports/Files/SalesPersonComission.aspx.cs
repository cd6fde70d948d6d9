/*
 * Builds a sales person commission report for customer documents, either whole documents or their
 * article lines, over chosen date, sales person, document type, currency, family and article
 * ranges. On the first load Page_Load fills the option lists and defaults, and later requests
 * re-register the help lists and the sub-family filters kept in Session. The Confirm button starts
 * ProcessReport on another thread. ProcessReport reads the filters into fields, calls runRpt to
 * query the data, convert it, price each row against commission brackets and fill the report, and
 * then prints or exports the report. Progress and errors go to a progress box that the client
 * polls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using DorneTia;
using System.Web.SessionState;
using Web.WebUserControls;

namespace Web.MReports.Files
{
    public partial class SalesPersonComission : WebUIBasePage
    {
        #region Declaraion de Variáveis

        /// <summary>
        /// One report object per page instance; runRpt fills and runs it, and ProcessReport
        /// disposes of it and sets it to null once it has been printed or exported.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();

        /// <summary>
        /// Holds the dynamic-query lines and the export file name between runRpt and ProcessReport,
        /// so both must use this same instance within one run.
        /// </summary>
        private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();

        #region Variáveis Genéricas do report

        /// <summary>
        /// Base name of the report layout. It is used to find a company-specific custom layout, to
        /// name the exported file and to name the window that shows it.
        /// </summary>
        private string report = "SalesPersonComission";

        #endregion

        #region Variáveis

        /// <summary>
        /// The filter fields below are set by ProcessReport from the form before runRpt runs, and
        /// runRpt reads only these fields for the ranges. Empty "to" bounds are replaced with high
        /// sentinel values so that each range is inclusive at both ends.
        /// </summary>
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        /// <summary>
        /// Created on every Page_Load, postbacks included, so the button handler and runRpt always
        /// find it set.
        /// </summary>
        private Web.BusinessFunctions.BFReports bfReports;
        /// <summary>
        /// Inclusive lower bound on the document date, or on the liquidated date for paid
        /// documents.
        /// </summary>
        private DateTime fromDate;
        /// <summary>
        /// Exclusive upper bound: one day after the date typed, so that every time of day on the
        /// last day falls inside the range.
        /// </summary>
        private DateTime toDate;
        private Web.ReportTools.eCurrencyToUse currencyToUse;
        private int familyFromCode;
        private int familyToCode;
        private int subFamilyFromCode;
        private int subFamilyToCode;
        private int subSubFamilyFromCode;
        private int subSubFamilyToCode;
        private string articleFromCode = "";
        private string articleToCode = "";
        string percentageFormat = "";
        string valueFormat = "";
        private HttpRequest PageRequest;

        /// <summary>
        /// The report's data source. runRpt clears it and then adds one entry per datasource row,
        /// in the order of the report.
        /// </summary>
        List<cSalesPersonComission> listSalesPersonComissions = new List<cSalesPersonComission>();

        /// <summary>
        /// One row read from the database, either one document header or one article line with its
        /// header's data. runRpt overwrites Total and TotalWithoutTaxesAfterDiscounts in place with
        /// signed values in the report currency.
        /// </summary>
        private class cDatasource
        {
            public int DocumentDetailID { get; set; }
            public int ArticleID { get; set; }
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public int DocumentHeaderID { get; set; }
            public string DocumentCode { get; set; }
            public string DocumentNumber { get; set; }
            public DateTime DocumentDate { get; set; }
            /// <summary>
            /// When a document has no liquidated date, the queries fill this with the document
            /// date.
            /// </summary>
            public DateTime DocumentLiquidatedDate { get; set; }
            public string CurrentAccountTransactionType { get; set; }
            public bool AffectsSalesPersonSales { get; set; }
            public byte EntityType { get; set; }
            public int SalesPersonID { get; set; }
            public string SalesPersonCode { get; set; }
            public string SalesPersonName { get; set; }
            public double Quantity { get; set; }
            public decimal Total { get; set; }
            public decimal TotalWithoutTaxesAfterDiscounts { get; set; }
            public decimal TotalLiquidated { get; set; }
            public decimal TotalHandlingShippingWithTaxes { get; set; }
            public string CurrencyCode { get; set; }
            public string ReportOperationType { get; set; }
            public byte TransactionType { get; set; }
            public bool IsDeleted { get; set; }
            public bool IsClosed { get; set; }
            public byte InternalType { get; set; }
        }

        /// <summary>
        /// One printed line. Amounts and percentages are already formatted as strings, using the
        /// value format for the report currency and the percentage format.
        /// </summary>
        private class cSalesPersonComission
        {
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public string SalesPersonCode { get; set; }
            public string SalesPersonName { get; set; }
            public string DocumentCodeAndNumber { get; set; }
            public string DocumentDateFormatted { get; set; }
            public string DocumentLiquidatedDateFormatted { get; set; }
            public string ReportOperationType { get; set; }
            public decimal Total { get; set; }
            public decimal TotalWithoutTaxesAfterDiscounts { get; set; }
            /// <summary>
            /// Commission on Total: Total times the percentage, divided by 100.
            /// </summary>
            public string TotalComission { get; set; }
            public string TotalWithoutTaxesAfterDiscountsComission { get; set; }
            public string TotalComissionPercentage { get; set; }
            public string TotalWithoutTaxesAfterDiscountsComissionPercentage { get; set; }

            /// <summary>
            /// Kept for identification and sorting. These are plain fields and not properties.
            /// </summary>
            public int DocumentID;
            public int DocumentDetailID;
            public DateTime DocumentDate;
        }

        #endregion

        #endregion

        /// <summary>
        /// Identifier of this page as an option of the application.
        /// </summary>
        public override string PageOptionID { get { return "reportFilesSalesPersonComission"; } }

        /// <summary>
        /// Handlers are attached on every request, and before Load, so that the Confirm click
        /// raised on a postback reaches wucButton_OnCommand.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Styles and script for the multi-select dropdowns used for document types and
            // currencies.
            this.AddCSS(CurrentSession.Style.jQueryMultiSelect);
            this.AddJS(CurrentSession.Script.JQueryMultiSelect, null);

            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers the client function for the progress box that ProcessReport reports to
            // while it runs on its background thread.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, this.Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Built on every request, postbacks included, because the button handler and runRpt
            // both use it.
            bfReports = new Web.BusinessFunctions.BFReports(this.CompanyDatabase, this.Resource);

            // Everything in this block runs on the first load only. Later requests keep the
            // selections through view state.
            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without a license for transaction currencies the currency rows are hidden, so
                // the report stays in the local currency unless the currency-to-use list holds
                // another value.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    this.TRCurrencyCode.Visible = false;
                    this.TRCurrencyToUse.Visible = false;
                    this.TRCurrency.Visible = false;
                }

                // Option values are the enum values as byte strings. ProcessReport and runRpt
                // convert them back with Convert.ToByte.
                ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                
                // In the SaaS working model there is no option to print on the server printer, so
                // only screen and file can be chosen.
                if (Web.Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }

                ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                // The send-to list must be filled before ddlCalculationType_SelectedIndexChanged
                // runs further down, because that handler reads its SelectedValue to size the
                // window.
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                // By document prices whole documents. By detail prices each article line and shows
                // the family and article filters.
                ddlCalculationType.Items.Add(new ListItem(this.Resource.GetString("ReportCalculationTypeByDocument"), ((byte)eCalculationType.ByDocument).ToString()));
                ddlCalculationType.Items.Add(new ListItem(this.Resource.GetString("ReportCalculationTypeByDetail"), ((byte)eCalculationType.ByDetail).ToString()));
                ddlCalculationType.SelectedValue = ((byte)eCalculationType.ByDocument).ToString();

                ddlDocuments.Items.Add(new ListItem(this.Resource.GetString("ReportDocumentsIssued"), ((byte)eDocuments.Issued).ToString()));
                ddlDocuments.Items.Add(new ListItem(this.Resource.GetString("ReportDocumentsPaid"), ((byte)eDocuments.Paid).ToString()));
                ddlDocuments.SelectedValue = ((byte)eDocuments.Issued).ToString();

                ddlCalculateBy.Items.Add(new ListItem(this.Resource.GetString("ReportCalculateByDocument"), ((byte)eCalculateBy.Document).ToString()));
                ddlCalculateBy.Items.Add(new ListItem(this.Resource.GetString("ReportCalculateBySalesTotal"), ((byte)eCalculateBy.SalesTotal).ToString()));
                ddlCalculateBy.SelectedValue = ((byte)eCalculateBy.Document).ToString();

                txtFromDate.Focus();
                // A counter that each run increments. It gives every export and every report
                // window a distinct name, and it starts at 0 here.
                this.ViewState["SalesPersonComissionWindowID"] = 0;

                // Clears filters left in Session by an earlier use of this page, so that
                // ApplySubFamilyFilter and ApplySubSubFamilyFilter do nothing until a family or
                // sub-family is chosen again.
                Session.Remove("SalesPersonComission.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("SalesPersonComission.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("SalesPersonComission.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("SalesPersonComission.wucHelpListToSubFamilyCode.TitleOrResourceID");

                Session.Remove("SalesPersonComission.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("SalesPersonComission.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("SalesPersonComission.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("SalesPersonComission.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                DateTime currentWorkingDateTime = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);

                // The date range defaults to the first of January of the current working date's
                // year up to the working date itself.
                this.txtFromDate.Text = new DateTime(currentWorkingDateTime.Year, 1, 1).ToShortDateString(); //Inicio do ano
                this.txtToDate.Text = currentWorkingDateTime.ToShortDateString();

                // When the company has a custom version of this layout, the custom-report row is
                // shown with the option at index 1 selected. runRpt later treats a selected value
                // of 1 as a request for the custom layout.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, this.CurrentSession.Company.Number, this.report))
                {
                    this.customReportRow.Visible = true;
                    //Por defeito , vai utilizar o report modificado
                    this.ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                }

                HtmlImage ajaxLoadImage = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxLoadImage != null)
                {
                    ajaxLoadImage.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);
                }                

                // The local currency code is kept in ViewState so that later postbacks can reset
                // the currency box. First throws when no currency has the configured local
                // currency ID.
                string currencyCodeLocalCurrency = CompanyDatabase.Currencies.Where(currency => currency.ID == this.generalConfiguration.LocalCurrencyID)
                    .Select(currency => currency.CurrencyCode)
                    .First();
                this.ViewState["CurrencyCode"] = currencyCodeLocalCurrency;
                // Called directly to set which rows are visible and how big the window is for the
                // default calculation type, before any change by the user.
                ddlCalculationType_SelectedIndexChanged(null, null);

                // Only customer document types are offered, which matches the customer-only filter
                // in runRpt.
                List<eEntityType> documentTypeMovimentType = new List<eEntityType> { eEntityType.Customer };

                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, documentTypeMovimentType);
                bfReports.FillCurrencySelectOptions(this.ddlCurrencies);
            }

            // These bindings are registered on every request, postbacks included.
            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);
            RegisterTextboxHelp(txtFromSubFamilyCode, wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(txtToSubFamilyCode, wucHelpListToSubFamilyCode);
            RegisterTextboxHelp(txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode);

            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);

            // The help lists are re-pointed at the family and sub-family chosen before on every
            // request, because those filters are kept in Session and not set only once.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            // Only the "other currency" choice lets the user type a currency code. Any other
            // choice puts the local code back in the box and locks it, and runRpt then uses the
            // local currency.
            if (Convert.ToByte(this.ddlCurrencyToUse.SelectedValue) == (byte)Web.ReportTools.eCurrencyToUse.OtherCurrency)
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

            OverrideFormKeyEscape(Window.GetCloseScript());

            // The client scripts for the two multi-select dropdowns are registered on each request
            // so that the dropdowns are built again after every partial postback.
            string setDocumentTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", setDocumentTypesDropdownInitScript, true);

            string setCurrenciesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", setCurrenciesDropdownInitScript, true);

        }

        /// <summary>
        /// Runs only for the Confirm command, and only when at least one document type and one
        /// currency pass the validators. The report itself then runs off the request thread.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    // The request is captured here, while the click is being handled, so that
                    // ProcessReport can pass it to the error logs from its own thread.
                    this.PageRequest = this.Page.Request;

                    Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
                }
            }
        }

        /// <summary>
        /// Runs on a background thread in three reported steps (preparing, printing, end) out of a
        /// total of 2, passed to ProgressBox as the step count. Every failure is logged, the box is
        /// set to the error state with -1 as the steps, and the method returns.
        /// </summary>
        private void ProcessReport()
        {
            string script = "";

            //Prepare
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, this.Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // An empty or unreadable from-date falls back to the smallest SQL date, so the lower
            // bound stays within the range of a SQL datetime.
            this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // The upper bound becomes exclusive by adding a day. For example, a to-date of 31/12
            // gives a bound of 01/01 of the next year, and runRpt keeps dates below it. When the
            // date is empty, the fallback is the largest SQL date minus one day, so that adding
            // the day back does not overflow.
            this.toDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1d);
            this.salesPersonFromCode = this.txtSalesPersonFromCode.Text;
            this.salesPersonToCode = this.txtSalesPersonToCode.Text;
            this.currencyToUse = (Web.ReportTools.eCurrencyToUse)Convert.ToByte(this.ddlCurrencyToUse.SelectedValue);
            try
            {
                // Empty family and sub-family bounds become 0 and 999999. A text that is not a
                // number makes Convert.ToInt32 throw, and the catch below ends the run with an
                // error before any query is made.
                this.familyFromCode = string.IsNullOrEmpty(this.txtFromFamilyCode.Text) ? 0 : Convert.ToInt32(this.txtFromFamilyCode.Text);
                this.familyToCode = string.IsNullOrEmpty(this.txtToFamilyCode.Text) ? 999999 : Convert.ToInt32(this.txtToFamilyCode.Text);
                this.subFamilyFromCode = string.IsNullOrEmpty(this.txtFromSubFamilyCode.Text) ? 0 : Convert.ToInt32(this.txtFromSubFamilyCode.Text);
                this.subFamilyToCode = string.IsNullOrEmpty(this.txtToSubFamilyCode.Text) ? 999999 : Convert.ToInt32(this.txtToSubFamilyCode.Text);
                this.subSubFamilyFromCode = string.IsNullOrEmpty(this.txtFromSubSubFamilyCode.Text) ? 0 : Convert.ToInt32(this.txtFromSubSubFamilyCode.Text);
                this.subSubFamilyToCode = string.IsNullOrEmpty(this.txtToSubSubFamilyCode.Text) ? 999999 : Convert.ToInt32(this.txtToSubSubFamilyCode.Text);
            }
            catch (Exception ex)
            {
                this.LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Web.Global.GetFormatedException(ex, this.PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, this.Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
            this.articleFromCode = this.txtArticleFromCode.Text;
            // An empty "to" article becomes a string of Z's, which acts as the upper bound in the
            // string comparison that runRpt uses.
            this.articleToCode = string.IsNullOrEmpty(this.txtArticleToCode.Text) ? "ZZZZZZZZZZZZZZZZZZZZZ" : this.txtArticleToCode.Text;
            
            // Incremented before the export so that this run's file and window name differ from
            // those of the previous run.
            this.ViewState["SalesPersonComissionWindowID"] = (int)this.ViewState["SalesPersonComissionWindowID"] + 1;

            // The read-only database is chosen for the last day the user asked for, which is why
            // the extra day added to toDate is taken off again here.
            DorneTiaDataContext readOnlyDatabase = this.GetReadOnlyDatabase(this.toDate.AddDays(-1));
            
            Exception exception = null;

            // Any exception from building the report is kept and handled below, together with the
            // other error paths, instead of escaping the background thread.
            try
            {                
                runRpt(readOnlyDatabase);                
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            //Run
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, this.Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (exception == null)
            {
                Exception reportException = null;

                // Printing goes to the printer set for the terminal. Any other send-to value is
                // passed on as the export target, together with the chosen document format.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    reportException = ReportMethod.printRpt(rpt, this.CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    reportException = ReportMethod.exportRpt(this.CurrentSession.Company,
                        this.CurrentSession.TerminalConfiguration,
                        this.CurrentSession.Path,
                        (eReportSendTo)(int)Convert.ToByte(this.ddlSendTo.SelectedValue),
                        (Web.ReportTools.eDocumentFormat)(int)Convert.ToByte(this.ddlDocType.SelectedValue),
                        this.CurrentSession.TerminalConfiguration.DefaultZoomReports,
                        rpt,
                        report,
                        this.CurrentSession.TerminalConfiguration.Code,
                        (int)this.ViewState["SalesPersonComissionWindowID"]);

                    if (reportException == null)
                    {
                        // Only a successful export produces a script, which opens the exported
                        // file in a window named from the report and the run counter.
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + this.report + this.ViewState["SalesPersonComissionWindowID"]?.ToString(), "|SalesPersonComissionReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                // The report and the helper are released whether or not printing or exporting
                // failed, so this page instance cannot run the report again.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // The error message depends on the send-to choice: the printing message for the
                // printer and the running message for screen or file.
                if (reportException != null)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, reportException.Message, Web.Global.GetFormatedException(reportException, this.PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? this.Resource.GetString("ReportErrorPrinting") : this.Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                this.LogTools.Add(Web.LogTools.eType.FatalError, exception.Message, Web.Global.GetFormatedException(exception, this.PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, this.Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            //End
            if (!string.IsNullOrEmpty(script))
            {
                // With a script, the progress box runs it to show the export and then closes.
                // Printing leaves the script empty, and the box just closes.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        /// <summary>
        /// Builds the report: the customer documents (or their lines, when calculated by detail)
        /// of each sales person in the chosen ranges, with the commission earned on their total
        /// and on their total without taxes. The percentage is the one of the commission bracket
        /// (lower to upper bound) that holds the value: the sales person's brackets, applied to
        /// each document or to the sales person's total for the period, or, by detail, the
        /// article's own brackets by quantity or value when it has them. A document that
        /// subtracts in the reports ("-") gives a negative value.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Helpers bound to the database handed in, which may be the read-only one, so that
            // currency lookups and conversions read the same data as the report.
            var bfCurrency = new Web.BusinessFunctions.BFCurrency(reportCompanyDatabase);
            var bfCalculation = new Web.BusinessFunctions.BFCalculation(reportCompanyDatabase, this.generalConfiguration);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
            // With "other currency" the code typed in the box picks the report currency, and with
            // any other choice the local currency is used.
            DorneTia.Currency reportCurrency = this.currencyToUse == Web.ReportTools.eCurrencyToUse.OtherCurrency ? bfCurrency.GetCurrencyFromCode(this.txtCurrencyCode.Text) : localCurrency;
            // These three choices pick the rows and the percentage rule. Calculate-by is used only
            // when the calculation type is by document.
            eCalculationType calculationType = (eCalculationType)Convert.ToByte(this.ddlCalculationType.SelectedValue);
            eDocuments documents = (eDocuments)Convert.ToByte(this.ddlDocuments.SelectedValue);
            eCalculateBy calculateBy = (eCalculateBy)Convert.ToByte(this.ddlCalculateBy.SelectedValue);
            var selectedDocumentTypes = bfReports.GetSelectedOptions(this.ddlDocumentType, false);
            var selectedCurrencies = bfReports.GetSelectedOptions(this.ddlCurrencies, false);

            // The value format uses the report currency's document decimals, so commissions are
            // shown with that currency's precision.
            this.percentageFormat = Global.GetPercentageStringFormat();
            this.valueFormat = Global.GetValueStringFormat(reportCurrency.DocumentDecimals);

            // An empty "to" sales person becomes "ZZZ", which is used as the upper bound for the
            // code and is also shown in the report header.
            if (string.IsNullOrEmpty(this.salesPersonToCode))
            {
                this.salesPersonToCode = "ZZZ";
            }

            // The header query keeps only headers that have a sales person, are closed, are not
            // deleted and belong to a customer, whose document type affects sales person sales and
            // whose sales person code lies in the range, bounds included. It is built up further
            // below and runs only when the ToList calls execute it.
            var headers = reportCompanyDatabase.DocumentHeaders.Where(dh => dh.SalesPersonID != null && !dh.IsDeleted && dh.IsClosed &&
                dh.EntityType == (byte)eEntityType.Customer && dh.DocumentType.AffectsSalesPersonSales &&
                string.Compare(dh.SalesPerson.SalesPersonCode, this.salesPersonFromCode) >= 0 && string.Compare(dh.SalesPerson.SalesPersonCode, this.salesPersonToCode) <= 0);

            // Issued documents count by their date, paid ones by the date they were settled.
            if (documents == eDocuments.Issued)
            {
                // From date inclusive, to date exclusive, using the extra day that ProcessReport
                // added.
                headers = headers.Where(dh => dh.DocumentDate >= this.fromDate && dh.DocumentDate < this.toDate);
            }
            else
            {
                // Documents that were never liquidated drop out of the paid view.
                headers = headers.Where(dh => dh.LiquidatedDate != null && dh.LiquidatedDate >= this.fromDate && dh.LiquidatedDate < this.toDate);
            }

            // When Item2 of the selection is true, no document-type filter is added. Otherwise
            // only the codes in Item1 are kept.
            if (!selectedDocumentTypes.Item2)
            {
                headers = headers.Where(dh => selectedDocumentTypes.Item1.Contains(dh.DocumentType.Code));
            }

            if (!selectedCurrencies.Item2)
            {
                // The currency codes picked are turned into currency IDs first, because headers
                // store the currency ID and not the code.
                List<int> currencyIDs = reportCompanyDatabase.Currencies.Where(c => selectedCurrencies.Item1.Contains(c.CurrencyCode)).Select(c => c.ID).ToList();
                headers = headers.Where(dh => currencyIDs.Contains(dh.DocumentCurrencyID));
            }

            List<cDatasource> datasource;

            // By document, each header is one row. DocumentDetailID, ArticleID and Quantity keep
            // their default of 0, and Total is the header total with taxes.
            if (calculationType == eCalculationType.ByDocument)
            {
                // The join with the currencies brings the document currency code, which the
                // conversion loop below needs.
                datasource = (from dh in headers
                              join currency in reportCompanyDatabase.Currencies on dh.DocumentCurrencyID equals currency.ID
                              select new cDatasource
                              {
                                  DocumentHeaderID = dh.ID,
                                  DocumentCode = dh.DocumentType.Code,
                                  DocumentNumber = dh.DocumentNumber,
                                  DocumentDate = dh.DocumentDate,
                                  DocumentLiquidatedDate = dh.LiquidatedDate ?? dh.DocumentDate,
                                  CurrentAccountTransactionType = dh.CurrentAccountTransactionType,
                                  AffectsSalesPersonSales = dh.DocumentType.AffectsSalesPersonSales,
                                  EntityType = dh.EntityType,
                                  SalesPersonID = (int)dh.SalesPersonID,
                                  SalesPersonCode = dh.SalesPerson.SalesPersonCode,
                                  SalesPersonName = dh.SalesPerson.Name,
                                  Total = dh.Total,
                                  TotalWithoutTaxesAfterDiscounts = dh.TotalWithoutTaxesAfterDiscounts,
                                  TotalLiquidated = dh.TotalLiquidated,
                                  TotalHandlingShippingWithTaxes = dh.TotalHandlingShippingWithTaxes,
                                  CurrencyCode = currency.CurrencyCode,
                                  ReportOperationType = dh.DocumentType.ReportOperationType,
                                  TransactionType = dh.TransactionType,
                                  IsDeleted = dh.IsDeleted,
                                  IsClosed = dh.IsClosed,
                                  InternalType = dh.InternalType
                              }).ToList();
            }
            else
            {
                // By detail, each article line of a selected header is one row. Lines without an
                // article drop out, and the article code and family must lie in their ranges. With
                // the default bounds 0 to 999999 the family filter still applies, so every article
                // needs a family.
                var details = from dd in reportCompanyDatabase.DocumentDetails
                              join dh in headers on dd.DocumentHeaderID equals dh.ID
                              join currency in reportCompanyDatabase.Currencies on dh.DocumentCurrencyID equals currency.ID
                              where dd.ArticleID != null &&
                                  string.Compare(dd.Article.ArticleCode, this.articleFromCode) >= 0 && string.Compare(dd.Article.ArticleCode, this.articleToCode) <= 0 &&
                                  dd.Article.Family.FamilyCode >= this.familyFromCode && dd.Article.Family.FamilyCode <= this.familyToCode
                              select new { dd, dh, currency };

                // A sub-family range applies only when it narrows the default one, so that
                // articles without a sub-family stay in the whole range.
                if (this.subFamilyFromCode != 0 || this.subFamilyToCode != 999999)
                {
                    details = details.Where(d => d.dd.Article.SubFamily.Code >= this.subFamilyFromCode && d.dd.Article.SubFamily.Code <= this.subFamilyToCode);
                }

                if (this.subSubFamilyFromCode != 0 || this.subSubFamilyToCode != 999999)
                {
                    details = details.Where(d => d.dd.Article.SubSubFamily.Code >= this.subSubFamilyFromCode && d.dd.Article.SubSubFamily.Code <= this.subSubFamilyToCode);
                }

                // For a line, Total is its total with taxes and TotalWithoutTaxesAfterDiscounts is
                // its total without taxes.
                datasource = details.Select(d => new cDatasource
                {
                    DocumentDetailID = d.dd.ID,
                    ArticleID = (int)d.dd.ArticleID,
                    ArticleCode = d.dd.Article.ArticleCode,
                    ArticleDesignation = d.dd.Designation,
                    DocumentHeaderID = d.dh.ID,
                    DocumentCode = d.dh.DocumentType.Code,
                    DocumentNumber = d.dh.DocumentNumber,
                    DocumentDate = d.dh.DocumentDate,
                    DocumentLiquidatedDate = d.dh.LiquidatedDate ?? d.dh.DocumentDate,
                    CurrentAccountTransactionType = d.dh.CurrentAccountTransactionType,
                    AffectsSalesPersonSales = d.dh.DocumentType.AffectsSalesPersonSales,
                    EntityType = d.dh.EntityType,
                    SalesPersonID = (int)d.dh.SalesPersonID,
                    SalesPersonCode = d.dh.SalesPerson.SalesPersonCode,
                    SalesPersonName = d.dh.SalesPerson.Name,
                    Quantity = d.dd.Quantity,
                    Total = d.dd.TotalWithTaxes,
                    TotalWithoutTaxesAfterDiscounts = d.dd.TotalWithoutTaxes,
                    CurrencyCode = d.currency.CurrencyCode,
                    ReportOperationType = d.dh.DocumentType.ReportOperationType,
                    TransactionType = d.dh.TransactionType,
                    IsDeleted = d.dh.IsDeleted,
                    IsClosed = d.dh.IsClosed,
                    InternalType = d.dh.InternalType
                }).ToList();
            }

            // Values in the report's currency, negative for documents that subtract.
            foreach (cDatasource row in datasource)
            {
                // Each row is converted from its own document currency into the report currency,
                // with document rounding and the sale price type.
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyFromCode(row.CurrencyCode);
                // A sign of -1 is applied after the conversion. For example, a credit note of 100
                // with operation type "-" becomes -100, which lowers the sales person's totals and
                // gives a negative commission.
                decimal sign = row.ReportOperationType == "-" ? -1 : 1;

                row.Total = sign * bfCalculation.ConvertCurrency(documentCurrency, row.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale);
                row.TotalWithoutTaxesAfterDiscounts = sign * bfCalculation.ConvertCurrency(documentCurrency, row.TotalWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale);
            }

            // The commission brackets are loaded once, only for the sales persons that appear, and
            // are then searched in memory for each row.
            List<int> salesPersonIDs = datasource.Select(ds => ds.SalesPersonID).Distinct().ToList();
            var salesPersonComissions = reportCompanyDatabase.SalesPersonComissions.Where(spc => salesPersonIDs.Contains(spc.SalesPersonID)).ToList();
            // By document every ArticleID is 0, so no article brackets are loaded and the list is
            // left empty.
            List<int> articleIDs = datasource.Select(ds => ds.ArticleID).Distinct().ToList();
            var articleComissions = calculationType == eCalculationType.ByDetail ? reportCompanyDatabase.ArticleComissions.Where(ac => articleIDs.Contains(ac.ArticleID)).ToList() : new List<DorneTia.ArticleComission>();

            // The totals of each sales person for the period, for brackets applied to them.
            var salesPersonTotals = datasource.GroupBy(ds => ds.SalesPersonID).ToDictionary(g => g.Key, g => new { Total = g.Sum(ds => ds.Total), TotalWithoutTaxesAfterDiscounts = g.Sum(ds => ds.TotalWithoutTaxesAfterDiscounts) });

            // Returns the percentage of the first loaded bracket of the sales person whose range,
            // bounds included, holds the absolute value, or 0 when none does. For example, with
            // 0–1000 at 2% and 1000.01–5000 at 3%, a value of -1500 matches the 3% bracket and the
            // commission is -45.
            Func<int, decimal, float> salesPersonPercentage = (salesPersonID, value) =>
                salesPersonComissions.Where(spc => spc.SalesPersonID == salesPersonID && spc.LowerBound <= Math.Abs(value) && Math.Abs(value) <= spc.UpperBound).Select(spc => spc.Percentage).FirstOrDefault();

            // Cleared so that the report holds only this run's rows.
            this.listSalesPersonComissions.Clear();

            // Report order: sales person code, then document date, then document, then line. By
            // document the detail ID is 0 for every row, so it has no effect.
            foreach (cDatasource row in datasource.OrderBy(ds => ds.SalesPersonCode).ThenBy(ds => ds.DocumentDate).ThenBy(ds => ds.DocumentHeaderID).ThenBy(ds => ds.DocumentDetailID))
            {
                float totalPercentage;
                float totalWithoutTaxesPercentage;

                // Article brackets replace the sales person's brackets only by detail, and only
                // when the article has at least one bracket of its own. Otherwise the row falls
                // through to the sales person rule in the last branch.
                if (calculationType == eCalculationType.ByDetail && articleComissions.Any(ac => ac.ArticleID == row.ArticleID))
                {
                    // Looks for a bracket of the given commission type of this row's article that
                    // holds the absolute value, and returns 0 when there is none.
                    Func<byte, decimal, float> articlePercentage = (comissionType, value) =>
                        articleComissions.Where(ac => ac.ArticleID == row.ArticleID && ac.ComissionType == comissionType && ac.LowerBound <= Math.Abs(value) && Math.Abs(value) <= ac.UpperBound).Select(ac => ac.Percentage).FirstOrDefault();

                    // The quantity percentage and the value percentage are added. For example, a
                    // quantity of 12 in a 10–20 bracket at 1% plus a total of 300 in a 0–500
                    // bracket at 2% gives 3%. The value bracket is checked separately for each of
                    // the two totals.
                    totalPercentage = articlePercentage((byte)eComissionType.Quantity, (decimal)row.Quantity) + articlePercentage((byte)eComissionType.Value, row.Total);
                    totalWithoutTaxesPercentage = articlePercentage((byte)eComissionType.Quantity, (decimal)row.Quantity) + articlePercentage((byte)eComissionType.Value, row.TotalWithoutTaxesAfterDiscounts);
                }
                else if (calculationType == eCalculationType.ByDocument && calculateBy == eCalculateBy.SalesTotal)
                {
                    // By sales total, the bracket is found from the sales person's net total for
                    // the whole period and applied to each row's own value. For example, totals of
                    // 4000 and 2000 make 6000, which falls in a 5000–10000 bracket at 4%, so the
                    // commissions are 160 and 80.
                    totalPercentage = salesPersonPercentage(row.SalesPersonID, salesPersonTotals[row.SalesPersonID].Total);
                    totalWithoutTaxesPercentage = salesPersonPercentage(row.SalesPersonID, salesPersonTotals[row.SalesPersonID].TotalWithoutTaxesAfterDiscounts);
                }
                else
                {
                    // Otherwise each document or line is priced against the sales person's
                    // brackets by its own value.
                    totalPercentage = salesPersonPercentage(row.SalesPersonID, row.Total);
                    totalWithoutTaxesPercentage = salesPersonPercentage(row.SalesPersonID, row.TotalWithoutTaxesAfterDiscounts);
                }

                // The commission is the signed value times the percentage divided by 100, with the
                // float percentage cast to decimal. A row with no matching bracket shows 0
                // commission and 0%.
                this.listSalesPersonComissions.Add(new cSalesPersonComission
                {
                    ArticleCode = row.ArticleCode,
                    ArticleDesignation = row.ArticleDesignation,
                    SalesPersonCode = row.SalesPersonCode,
                    SalesPersonName = row.SalesPersonName,
                    DocumentCodeAndNumber = row.DocumentCode + " " + row.DocumentNumber,
                    DocumentDateFormatted = row.DocumentDate.ToShortDateString(),
                    DocumentLiquidatedDateFormatted = row.DocumentLiquidatedDate.ToShortDateString(),
                    ReportOperationType = row.ReportOperationType,
                    Total = row.Total,
                    TotalWithoutTaxesAfterDiscounts = row.TotalWithoutTaxesAfterDiscounts,
                    TotalComission = (row.Total * (decimal)totalPercentage / 100).ToString(this.valueFormat),
                    TotalWithoutTaxesAfterDiscountsComission = (row.TotalWithoutTaxesAfterDiscounts * (decimal)totalWithoutTaxesPercentage / 100).ToString(this.valueFormat),
                    TotalComissionPercentage = totalPercentage.ToString(this.percentageFormat),
                    TotalWithoutTaxesAfterDiscountsComissionPercentage = totalWithoutTaxesPercentage.ToString(this.percentageFormat),
                    DocumentID = row.DocumentHeaderID,
                    DocumentDetailID = row.DocumentDetailID,
                    DocumentDate = row.DocumentDate
                });
            }

            // Loads the custom layout when the custom-report selection has the value 1, and the
            // standard layout otherwise.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, this.CurrentSession.Company.Number, this.report, Convert.ToByte(this.ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The data source is the list that was filled above, so it must be complete before the
            // report runs.
            rpt.DataSource = this.listSalesPersonComissions;
            rpt.Restart();

            // Labels are set after the layout is loaded, since the layout is what defines them.
            ResourceTools.SetResource(this.Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", this.CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", this.valueFormat);
            ReportMethod.SetReportLabelContent(rpt, "lblPercentageFormat", this.percentageFormat);
            // The article columns are shown only when the report is by detail.
            ReportMethod.SetControlVisibility(rpt, "lblArticle", calculationType == eCalculationType.ByDetail);
            ReportMethod.SetControlVisibility(rpt, "txtArticleCode", calculationType == eCalculationType.ByDetail);
            ReportMethod.SetControlVisibility(rpt, "txtArticleDesignation", calculationType == eCalculationType.ByDetail);

            // These lines describe the filters in the report header. They are cleared first
            // because the helper keeps the lines between calls.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportFromDate") + " " + this.txtFromDate.Text + " " + this.Resource.GetString("ReportToDate") + " " + this.txtToDate.Text);
            ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportFromSalesPerson") + " " + this.salesPersonFromCode + " " + this.Resource.GetString("ReportToSalesPerson") + " " + this.salesPersonToCode);
            ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypes.Item1));
            ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportCurrency") + ": " + reportCurrency.CurrencyCode);
            ReportMethod.AddDynamicQuery(this.ddlCalculationType.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(this.ddlDocuments.SelectedItem.Text);

            // Family and article ranges are listed only by detail, where they filter the rows. By
            // document, the calculate-by choice is listed instead.
            if (calculationType == eCalculationType.ByDetail)
            {
                ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportFromFamily") + " " + this.familyFromCode + " " + this.Resource.GetString("ReportToFamily") + " " + this.familyToCode);
                ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportFromArticle") + " " + this.articleFromCode + " " + this.Resource.GetString("ReportToArticle") + " " + this.articleToCode);
            }
            else
            {
                ReportMethod.AddDynamicQuery(this.ddlCalculateBy.SelectedItem.Text);
            }

            // Notes in the header that the data came from the read-only database.
            if (this.IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            ReportMethod.ApplyDynamicQuery(rpt);

            // The report is run here, and ProcessReport then prints or exports the generated
            // document.
            rpt.Run(false);
        }

        /// <summary>
        /// Copies the "from" family into the "to" box, so that picking one family sets a
        /// single-family range and enables the sub-family filter.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            ChangedFamilyFilter();

            this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Checks the family range again whenever the "to" family changes.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
            {
                this.txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// The sub-family boxes are enabled only when both family bounds hold the same code and
        /// that family exists. Any change clears the sub-family and sub-sub-family boxes and
        /// disables the sub-sub-family ones until a single sub-family is chosen.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family family = null;

            // The family code is compared as text, so "5" and "05" do not match the same family.
            if (this.txtFromFamilyCode.Text.Length > 0 && this.txtFromFamilyCode.Text == this.txtToFamilyCode.Text)
            {
                var families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == this.txtFromFamilyCode.Text);

                if (families.Any())
                {
                    family = families.First();
                }
            }

            this.txtFromSubFamilyCode.Enabled = family != null;
            this.wucHelpListFromSubFamilyCode.Visible = family != null;
            this.txtToSubFamilyCode.Enabled = family != null;
            this.wucHelpListToSubFamilyCode.Visible = family != null;
            this.txtFromSubFamilyCode.Text = "";
            this.txtToSubFamilyCode.Text = "";

            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";
            this.txtFromSubSubFamilyCode.Enabled = false;
            this.wucHelpListFromSubSubFamilyCode.Visible = false;
            this.txtToSubSubFamilyCode.Enabled = false;
            this.wucHelpListToSubSubFamilyCode.Visible = false;            
           
            // The help-list query and title are stored in Session so that Page_Load can apply them
            // again on later postbacks through ApplySubFamilyFilter.
            if (family != null)
            {
                Session["SalesPersonComission.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["SalesPersonComission.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = this.Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);
                Session["SalesPersonComission.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["SalesPersonComission.wucHelpListToSubFamilyCode.TitleOrResourceID"] = this.Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);
                
                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Does nothing until ChangedFamilyFilter has stored a query. Once it has, both sub-family
        /// help lists list only the sub-families of that family.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["SalesPersonComission.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
            {
                return;
            }

            this.wucHelpListFromSubFamilyCode.CustomQuery = Session["SalesPersonComission.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["SalesPersonComission.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubFamilyCode.Update();

            this.wucHelpListToSubFamilyCode.CustomQuery = Session["SalesPersonComission.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubFamilyCode.TitleOrResourceID = Session["SalesPersonComission.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies the "from" sub-family into the "to" box, so that picking one sub-family sets a
        /// single-sub-family range.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();

            this.txtToSubFamilyCode.Focus();
        }

        /// <summary>
        /// Checks the sub-family range again whenever the "to" sub-family changes.
        /// </summary>
        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
            {
                this.txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// The sub-sub-family boxes are enabled only when the "from" family exists and both
        /// sub-family bounds name the same sub-family of that family. Any change clears the
        /// sub-sub-family boxes.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family family = null;
            SubFamily subFamily = null;

            // The family is read again from the "from" box, because a sub-family code is looked up
            // only within its family.
            var families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == this.txtFromFamilyCode.Text);

            if (families.Any())
            {
                family = families.First();
            }

            if (family != null && this.txtFromSubFamilyCode.Text.Length > 0 && this.txtFromSubFamilyCode.Text == this.txtToSubFamilyCode.Text)
            {
                var subFamilies = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == this.txtFromSubFamilyCode.Text && sf.FamilyID == family.ID);

                if (subFamilies.Any())
                {
                    subFamily = subFamilies.First();
                }
            }

            this.txtFromSubSubFamilyCode.Enabled = subFamily != null;
            this.wucHelpListFromSubSubFamilyCode.Visible = subFamily != null;
            this.txtToSubSubFamilyCode.Enabled = subFamily != null;
            this.wucHelpListToSubSubFamilyCode.Visible = subFamily != null;
            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";

            // Both names are passed to the help titles, and the query narrows the list to the
            // chosen sub-family. Page_Load applies them again on later requests.
            if (subFamily != null)
            {
                Session["SalesPersonComission.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["SalesPersonComission.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = this.Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
                Session["SalesPersonComission.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["SalesPersonComission.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = this.Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);

                ApplySubSubFamilyFilter();
            }            
        }

        /// <summary>
        /// Does nothing until ChangedSubFamilyFilter has stored a query. Once it has, both help
        /// lists are narrowed to the sub-sub-families of that sub-family.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["SalesPersonComission.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
            {
                return;
            }

            this.wucHelpListFromSubSubFamilyCode.CustomQuery = Session["SalesPersonComission.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["SalesPersonComission.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubSubFamilyCode.Update();

            this.wucHelpListToSubSubFamilyCode.CustomQuery = Session["SalesPersonComission.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["SalesPersonComission.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies the "from" sub-sub-family into the "to" box, so that one choice sets a
        /// single-value range.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
            this.txtToSubSubFamilyCode.Focus();            
        }

        /// <summary>
        /// The family, sub-family, sub-sub-family and article rows are shown only by detail, and
        /// calculate-by only by document. The window is then resized to fit the rows that are
        /// shown.
        /// </summary>
        protected void ddlCalculationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            eCalculationType calculationType = (eCalculationType)Convert.ToByte(this.ddlCalculationType.SelectedValue);

            this.TRFamily.Visible = calculationType == eCalculationType.ByDetail;
            this.TRSubFamily.Visible = calculationType == eCalculationType.ByDetail;
            this.TRSubSubFamily.Visible = calculationType == eCalculationType.ByDetail;
            this.TRArticle.Visible = calculationType == eCalculationType.ByDetail;
            this.TRCalculateBy.Visible = calculationType == eCalculationType.ByDocument;

            ddlSendTo_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Resizes the form window for the current calculation type and send-to choice. The call
        /// also receives the export row and the format list by reference.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte calculationType = Convert.ToByte(this.ddlCalculationType.SelectedValue);

            // The default size is for by document. By detail the window is larger, to fit the four
            // extra filter rows.
            int reportWidth = 460;
            int reportHeight = 320;

            if (calculationType == (byte)eCalculationType.ByDetail)
            {
                reportWidth = 550;
                reportHeight = 400;
            }

            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(reportWidth, reportHeight, this, PathTools.eContentType.ReportsFiles, this.CurrentSession.Company.Number, this.report, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), ref this.exportRow, ref this.ddlDocType, this.ReportMethod, this.panelFormFields);
        }

        /// <summary>
        /// Initial sales person range: empty "from" and "ZZZ" as the "to" bound.
        /// </summary>
        private void BindReport()
        {
            this.txtSalesPersonFromCode.Text = "";
            this.txtSalesPersonToCode.Text = "ZZZ";
        }

        /// <summary>
        /// Stored as byte values in ddlCalculationType: ByDocument is 0 and ByDetail is 1.
        /// </summary>
        public enum eCalculationType
        {
            ByDocument = 0,
            ByDetail
        }

        /// <summary>
        /// Issued filters documents by document date, and Paid filters them by liquidated date.
        /// </summary>
        public enum eDocuments
        {
            Issued = 0,
            Paid
        }

        /// <summary>
        /// Document prices each document by its own value. SalesTotal prices each document by the
        /// sales person's total for the period.
        /// </summary>
        public enum eCalculateBy
        {
            Document = 0,
            SalesTotal
        }
    }
}
