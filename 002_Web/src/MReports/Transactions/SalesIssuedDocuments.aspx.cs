/*
 * Builds a report of customer documents issued in a date range and sends it to the screen, a file
 * or a printer. On the first request Page_Load fills the form defaults and the multiselect lists.
 * A postback raised by the document type list refreshes the serial dropdown. The Confirm button
 * validates four multiselects, keeps the request and hands ProcessReport to
 * Global.CallMethodInANewThread. ProcessReport copies the form into the filter fields and calls
 * runRpt, which queries, converts, totals, sorts and runs the layout. ProcessReport then prints or
 * exports the result and moves the progress box through its steps.
 */
using DataDynamics.ActiveReports;
using System.Data.SqlTypes;
using System.Linq;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;
using static Web.LogTools;

namespace Web.MReports.Transactions
{
    public partial class SalesIssuedDocuments : WebUIBasePage
    {
        /// <summary>
        /// Report helper used for loading the layout, setting labels, building the filter summary
        /// and delivering the report; ProcessReport sets it to null once the report is delivered.
        /// </summary>
        private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();
        /// <summary>
        /// Report instance that runRpt loads the layout into, binds and runs, and that
        /// ProcessReport then prints or exports and disposes.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Report name used to find the layout and any custom copy of it, to name the export, and
        /// as part of the report window name.
        /// </summary>
        private string report = "SalesIssuedDocuments";
        /// <summary>
        /// Created on every Page_Load, so RefreshActiveDocumentSerials, the Confirm handler and
        /// runRpt can all use it within the same request.
        /// </summary>
        private BusinessFunctions.BFReports bfReports;
        /// <summary>
        /// Read on every Page_Load. It sets the default date range on the first load, and its date
        /// part is the reference day of the due filter in runRpt.
        /// </summary>
        private DateTime currentWorkingDateTime;

        /// <summary>
        /// Range filter values, copied from the text boxes by ProcessReport. runRpt replaces a
        /// blank bound with the same default that BindReport shows, and a range left at its
        /// defaults adds no condition to the query.
        /// </summary>
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string customerFromCode = "";
        private string customerToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string areaFromCode = "";
        private string areaToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        /// <summary>
        /// Overwritten from the checkbox by ProcessReport before runRpt reads it; it turns on the
        /// customer sort level and the customer group header.
        /// </summary>
        private bool groupedByCustomer = true;
        /// <summary>
        /// Half-open date range: fromDate is included and toDate is excluded, with toDate already
        /// one day past the last chosen day.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;
        private Web.ReportTools.eDocumentSituation documentSituation;
        private Web.ReportTools.eDocumentDueType documentDueType;
        private bool groupByArea;
        private bool groupBySalesPerson;
        private Web.ReportTools.eDocumentShow documentShow;
        private Web.ReportTools.eCurrencyToUse currencyToUse;
        private string currencyCode = "";


        /// <summary>
        /// Request captured on the page's own thread before ProcessReport is handed off, so that
        /// error logging inside ProcessReport can still describe the request.
        /// </summary>
        HttpRequest PageRequest;

        /// <summary>
        /// Values are cast to byte to become the ddlShow item values, and runRpt casts the selected
        /// value back to choose the deleted filter; All adds no condition.
        /// </summary>
        public enum eShowDocuments
        {
            All,
            Deleted,
            ExcludeDeleted
        }

        public override string PageOptionID
        {
            get
            {
                return "reportTransactionsSalesIssuedDocuments";
            }
        }

        /// <summary>
        /// Row type bound as the report's data source. The query fills most properties, and
        /// runRpt's loop converts the amounts and fills the derived ones, such as Paid,
        /// DocumentDueDate, DocumentNumberForOrder and the deleted-by data. Without taxes details
        /// the tax fee properties keep their defaults.
        /// </summary>
        private class cDocumentHeader
        {
            public int DocumentID { get; set; }
            public string DocumentCode { get; set; }
            public string DocumentDesignation { get; set; }
            public string DocumentNumber { get; set; }
            public string DocumentNumberForOrder { get; set; }
            public DateTime DocumentDate { get; set; }
            public string DocumentDueDate { get; set; }
            public string DocumentExpectedPaymentDate { get; set; }
            /// <summary>
            /// Due date, or the document date when the document has none; the due filter compares
            /// this value, and DocumentDueDate is printed from it.
            /// </summary>
            public DateTime DocumentDueDateUsedInWhereCondition { get; set; }
            public DateTime CurrentWorkingDate { get; set; }
            public string UserCode { get; set; }
            public bool IsClosed { get; set; }
            public bool IsDeleted { get; set; }
            public short? WarehouseSourceCode { get; set; }
            public int? TerminalCode { get; set; }
            public int CustomerCode { get; set; }
            public string CustomerName { get; set; }
            public string CustomerZipCode { get; set; }
            public string CustomerLocation { get; set; }
            public string CustomerCountryCode { get; set; }
            public string CustomerCountryDesignation { get; set; }
            public string CustomerPhone { get; set; }
            public string CustomerTaxPayerNumber { get; set; }
            public byte DocumentTransactionType { get; set; }
            public byte? EntityType { get; set; }
            public decimal Total { get; set; }
            public decimal TotalWithoutTaxesBeforeDiscounts { get; set; }
            public decimal TotalWithoutTaxesAfterDiscounts { get; set; }
            public decimal TotalTaxesApplied { get; set; }
            public decimal TotalDiscountsWithoutTaxes { get; set; }
            public decimal TotalHandlingShippingWithoutTaxes { get; set; }
            public decimal TotalLiquidated { get; set; }
            public decimal TotalDocumentDiscountValueWithoutTaxes { get; set; }
            public decimal TotalRetemptionAtSourceWithoutTaxes { get; set; }
            /// <summary>
            /// Retention at source when it is not zero, otherwise the document discount; runRpt
            /// sets it after the currency conversion.
            /// </summary>
            public decimal TotalRetemptionAtSourceOrTotalDocumentDiscountValueWithoutTaxes { get; set; }
            public string ReportOperationType { get; set; }
            public string CurrencyCode { get; set; }
            public int DocumentCurrencyID { get; set; }
            public decimal TriangulationCurrencyPrice { get; set; }
            public string PaymentConditionCode { get; set; }
            public string ShippingTypeCode { get; set; }
            public decimal Paid { get; set; }
            public int DocumentTypeID { get; set; }
            public int DocumentTaxFeeID { get; set; }
            public int DocumentTaxFeeType { get; set; }
            public int DocumentTaxFeeBehavior { get; set; }
            public decimal DocumentTaxFeeFixedAmount { get; set; }
            public string DocumentTaxFeeDesignation { get; set; }
            public float DocumentTaxFeePercentage { get; set; }
            public decimal DocumentTaxFeeTotal { get; set; }
            public decimal DocumentTaxFeeTotalAffected { get; set; }
            public int TaxFeeType { get; set; }
            public string AreaCode { get; set; }
            public string AreaDesignation { get; set; }
            public string SalesPersonCode { get; set; }
            public string SalesPersonName { get; set; }
            public byte TransactionType { get; set; }
            public byte InternalType { get; set; }
            public string DocumentTypeSAFTCode { get; set; }
            public string DocumentHeaderRemarks { get; set; }
            public string DeletedByUserLogin { get; set; }
            public string DeletedDocumentDate { get; set; }
            public DateTime? DeletedDocumentDateTime { get; set; }
            public int DocumentSerialID { get; set; }
            public string RequestCancelReasonDescription { get; set; }
        }

        /// <summary>
        /// Handlers are wired on every request, because they are not kept between requests. The
        /// multiselect CSS and script are added for the dropdowns that Page_Load fills.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request and before the serial refresh, because that refresh needs
            // bfReports.
            currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            bfReports = new BFReports(CompanyDatabase, Resource);

            //se estiver a mudar a série activa apenas refresca a série
            if (IsPostBack && Request[postEventSourceID] == "" && Request[postEventArgumentID] == "onDocumentTypeDdlSelection")
            {
                // The refresh does not end Page_Load; the help lists and the startup scripts below
                // are still registered for this postback.
                RefreshActiveDocumentSerials();
            }

            if (!IsPostBack)
            {
                // Fills the range boxes with the defaults that runRpt treats as no filter.
                BindReport();
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // This visibility also decides whether runRpt adds the sales person range to the
                // printed filter summary.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                // Without the currencies licence the currency rows are hidden, and runRpt leaves
                // the currency lines out of the filter summary.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // Printing to a printer is not offered in the SaaS working model, so only the
                // screen and file targets are listed there.
                if(Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();
                // Counter of report runs on this page. ProcessReport raises it so that each export
                // and report window gets its own name.
                ViewState["salesIssuedDocumentsWindowID"] = 0;

                // The default range runs from the start of the working year to the working day.
                // For a working day of 15 March, the boxes hold 1 January and 15 March of that
                // year, in short date format.
                txtFromDate.Text = new DateTime(currentWorkingDateTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentWorkingDateTime.ToShortDateString();

                //Documents to show dropdown
                ddlShow.Items.Add(new ListItem(Resource.GetString("ReportShowAllDocuments"), ((byte)eShowDocuments.All).ToString()));
                ddlShow.Items.Add(new ListItem(Resource.GetString("ReportShowOnlyDeletedDocuments"), ((byte)eShowDocuments.Deleted).ToString()));
                ddlShow.Items.Add(new ListItem(Resource.GetString("ReportExcludeDeletedDocuments"), ((byte)eShowDocuments.ExcludeDeleted).ToString()));
                // Deleted documents are left out unless the user chooses otherwise.
                ddlShow.SelectedValue = ((byte)eShowDocuments.ExcludeDeleted).ToString();

                // When the company has its own copy of this layout, the choice row is shown with
                // the second item selected; runRpt uses the custom layout when the selected value
                // is 1.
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

                //Orderby order by (Code or Name)
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)ReportTools.eOrderBy.Code).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByName"), ((byte)ReportTools.eOrderBy.Name).ToString()));


                HtmlImage imgProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (imgProgress != null)
                {
                    imgProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Local currency code kept in ViewState, because later loads use it to refill the
                // currency box.
                ViewState["CurrencyCode"] = new Web.BusinessFunctions.BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called with nulls to size the form for the default Screen target selected above.
                ddlSendTo_SelectedIndexChanged(null, null);

                //carregar multiselects
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                // Only document types of customer entities are listed, which matches the customer
                // condition in runRpt's queries.
                List<eEntityType> entityTypesArray = new List<eEntityType> { eEntityType.Customer };
                bfReports.FillDocumentTypesSelectOptions(this.ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypesArray, true, false);
                bfReports.FillCurrencySelectOptions(this.ddlCurrencies);
                bfReports.FillPaymentConditionSelectOptions(this.ddlPaymentConditions);

            }
            // Registered on every request, so each code box keeps its help list after postbacks.
            RegisterTextboxHelp(this.txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(this.txtWarehouseToCode, this.wucWarehouseHelpListToCode);
            RegisterTextboxHelp(this.txtCustomerFromCode, this.wucCustomerHelpListFromCode);
            RegisterTextboxHelp(this.txtCustomerToCode, this.wucCustomerHelpListToCode);
            RegisterTextboxHelp(this.txtUserFrom, this.wucUserHelpListFrom);
            RegisterTextboxHelp(this.txtUserTo, this.wucUserHelpListTo);
            RegisterTextboxHelp(this.txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(this.txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(this.txtAreaFromCode, this.wucAreaHelpListFromCode);
            RegisterTextboxHelp(this.txtAreaToCode, this.wucAreaHelpListToCode);
            RegisterTextboxHelp(this.txtCurrencyCode, this.wucCurrencyHelpListCode);

            // Unless OtherCurrency is chosen, the currency box is locked and reset to the local
            // code on every load, so a typed code only takes effect for OtherCurrency.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)eCurrencyToUse.OtherCurrency)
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

            this.OverrideFormKeyEscape(this.Window.GetCloseScript());

            // The multiselect init scripts are registered on every request, postbacks included, so
            // the client lists are set up again after each render.
            string documentTypesClientScript = bfReports.GetDropdownListClientScript(this.ddlDocumentType);

            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", documentTypesClientScript, true);

            string currenciesClientScript = bfReports.GetDropdownListClientScript(this.ddlCurrencies);

            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", currenciesClientScript, true);

            string shippingTypesClientScript = bfReports.GetDropdownListClientScript(this.ddlShippingTypes);

            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", shippingTypesClientScript, true);

            string paymentConditionsClientScript = bfReports.GetDropdownListClientScript(this.ddlPaymentConditions);

            ScriptManager.RegisterStartupScript(this, GetType(), "PaymentConditionsDropdownInitScript", paymentConditionsClientScript, true);
        }

        /// <summary>
        /// Shows the serial choice only when exactly one document type is selected. Otherwise the
        /// row stays hidden and runRpt treats the serial as all (0).
        /// </summary>
        protected void RefreshActiveDocumentSerials()
        {
            TRDocumentSerial.Visible = false;

            (List<string> selectedOptionCodesList, bool allSelected) optionsInfo = bfReports.GetSelectedOptions(ddlDocumentType, false);

            if (optionsInfo.selectedOptionCodesList.Count == 1)
            {
                TRDocumentSerial.Visible = true;

                ddlDocumentSerial.Items.Clear();
                // Item value 0 means every serial, and runRpt adds no serial condition for it.
                ddlDocumentSerial.Items.Add(new ListItem(Resource.GetString("ReportDocumentSerialAll"), "0"));

                DocumentType docType = null;

                // Looks the type up by its code; if no type matches, the dropdown keeps only the
                // all item.
                var queryResult = CompanyDatabase.DocumentTypes.Where(dt => dt.Code == optionsInfo.selectedOptionCodesList[0]);

                if (queryResult.Any())
                {
                    docType = queryResult.First();
                }

                if (docType != null)
                {
                    // No need to check allowing electronic invoicing
                    // Because user can just preview, not issue documents
                    var bfDocumentType = new BFDocumentType(CompanyDatabase);

                    // Lists the serials of that type that are active on the current working date;
                    // the dropdown is passed by reference so it can be filled.
                    bfDocumentType.FillWithActiveSerials(
                        CurrentSession.ApplicationInfo,
                        ref ddlDocumentSerial,
                        docType.ID,
                        Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));

                }
            }

        }

        /// <summary>
        /// Acts only on the Confirm command. Each multiselect is checked in turn through its
        /// validator; once one check fails, the later ones are skipped and the report is not
        /// started.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if(command== "Confirm")
            {
                Boolean validationOk = true;

                if (!bfReports.SelectionIsValid(this.ddlDocumentType, this.cvDocumentTypes))
                {
                    validationOk = false;
                }

                if (validationOk && !bfReports.SelectionIsValid(this.ddlCurrencies, this.cvCurrencies))
                {
                    validationOk = false;
                }

                if (validationOk && !bfReports.SelectionIsValid(this.ddlShippingTypes, this.cvShippingTypes))
                {
                    validationOk = false;
                }

                if (validationOk && !bfReports.SelectionIsValid(this.ddlPaymentConditions, this.cvPaymentConditions))
                {
                    validationOk = false;
                }

                if (validationOk) {
                    
                    // The progress box is opened on the client before the work starts, and
                    // ProcessReport then moves it through its steps.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    PageRequest = this.Page.Request;

                    // The request is stored first because ProcessReport logs errors with it.
                    Global.CallMethodInANewThread(this.ProcessReport);
                }
            }
        }

        /// <summary>
        /// Reads every filter from the form into the fields, calls runRpt, then delivers the report
        /// and reports the outcome. The progress steps are 0 for preparing, 1 for printing and 2
        /// for closing; an error sets the Error state and returns early.
        /// </summary>
        private void ProcessReport() {

            string script = "";
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // Blank dates widen to the SQL date limits. A typed end date gets one day added, so
            // the query's strict less-than keeps that whole day: an end of 31 May becomes 1 June
            // 00:00, and a document dated 31 May 18:00 is included.
            fromDate = ((string.IsNullOrEmpty(txtFromDate.Text) ? SqlDateTime.MinValue.Value : Convert.ToDateTime(txtFromDate.Text)));
            toDate = ((string.IsNullOrEmpty(txtToDate.Text) ? SqlDateTime.MaxValue.Value : Convert.ToDateTime(txtToDate.Text).AddDays(1)));
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            customerFromCode = txtCustomerFromCode.Text;
            customerToCode = txtCustomerToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            areaFromCode = txtAreaFromCode.Text;
            areaToCode = txtAreaToCode.Text;
            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;
            // Dropdown values are byte enum values, and they are cast back to the enums here.
            documentSituation = (eDocumentSituation)Convert.ToByte(ddlDocumentSituation.SelectedValue);
            documentDueType = (eDocumentDueType)Convert.ToByte(ddlDocumentDueType.SelectedValue);
            groupedByCustomer = cbGroupedByCustomer.Checked;
            groupByArea = cbGroupByArea.Checked;
            groupBySalesPerson = cbGroupBySalesPerson.Checked;
            documentShow = ((eDocumentShow)Convert.ToByte(ddlDocumentShow.SelectedValue));
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;

            // Raised before the run, so the export file and window name of this run differ from
            // those of earlier runs on the same page.
            ViewState["salesIssuedDocumentsWindowID"] = (int)ViewState["salesIssuedDocumentsWindowID"] + 1;
            // Passes the last chosen day, which is toDate minus the day added above, or the SQL
            // maximum minus one day when the end date is blank.
            DorneTiaDataContext readOnlyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            //assegura que não aparecem documentos que estão só no histórico, usa uma DBmemória específica para este report
            Exception exception = null;
            try
            {
                // Any failure while querying or building is caught here, so it can be logged and
                // shown in the progress box.
                runRpt(readOnlyDatabase);
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (exception == null)
            {
                exception = null;
                // Printing goes to the terminal's report printer and produces no window script.
                // Any other target is exported, and exportRpt returns its error, if any, rather
                // than throwing it.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == System.Convert.ToByte(eReportSendTo.Printer))
                    ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                else
                {
                    exception = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue)), (eDocumentFormat)(Convert.ToByte(ddlDocType.SelectedValue)), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["salesIssuedDocumentsWindowID"]);
                    if (exception == null)
                    {
                        // On success the script opens the exported file in a window named after
                        // the report and this run's counter.
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + (ViewState["salesIssuedDocumentsWindowID"]), "|" + "SalesIssuedDocumentsReport", ReportMethod.FullHTTPExportFilename));
                    }
                }
                // The report and the helper are released after delivery, whether the export
                // succeeded or failed.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (exception != null)
                {
                    // Delivery errors are logged as fatal, and the message shown depends on
                    // whether printing was the target.
                    LogTools.Add(eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == System.Convert.ToByte(eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else
            {
                LogTools.Add(eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }
            // Only a successful export produces a script; printing ends by closing the progress
            // box.
            if (!String.IsNullOrEmpty(script))
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        /// <summary>
        /// Builds the report: the customer documents of the chosen dates, types and ranges, one row
        /// a document (or a document's tax rates with the taxes details), in the chosen currency.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Blank bounds take the defaults that BindReport also shows. The from bounds of user,
            // area and sales person stay blank, because the empty string already sorts before any
            // code.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(customerFromCode)) customerFromCode = "0";
            if (string.IsNullOrEmpty(customerToCode)) customerToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(areaToCode)) areaToCode = "ZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // Local uses the local currency; any other choice looks the currency up by the code in
            // the box.
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);
            // Taxes details switch the source to a view with one row for each tax rate, and they
            // also show the detail section.
            bool showTaxesDetails = cbShowTaxesDetails.Checked;
            eShowDocuments showDocuments = (eShowDocuments)Convert.ToByte(ddlShow.SelectedValue);
            DateTime currentWorkingDate = currentWorkingDateTime.Date;

            // Both branches apply the same date, transaction type and customer conditions and
            // project to cDocumentHeader. They differ only in the source view and in whether the
            // tax fee properties are filled.
            IQueryable<cDocumentHeader> documentQuery;
            if (showTaxesDetails)
            {
                // One row a tax rate of the document; a document without taxes keeps one row.
                documentQuery = reportCompanyDatabase.ViewReportDocumentHeaders
                    .Where(vrdh => vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate && vrdh.TransactionType == (byte)eTransactionType.Document && vrdh.EntityType == (byte)eEntityType.Customer)
                    .Select(vrdh => new cDocumentHeader
                    {
                        DocumentID = vrdh.DocumentHeaderID, DocumentCode = vrdh.DocumentTypeCode, DocumentDesignation = vrdh.DocumentTypeDesignation, DocumentNumber = vrdh.DocumentNumber,
                        DocumentDate = vrdh.DocumentDate, DocumentDueDateUsedInWhereCondition = vrdh.DocumentDueDate ?? vrdh.DocumentDate, UserCode = vrdh.UserCode, IsClosed = vrdh.IsClosed, IsDeleted = vrdh.IsDeleted,
                        WarehouseSourceCode = vrdh.WarehouseSourceCode, TerminalCode = vrdh.TerminalCode, CustomerCode = vrdh.EntityCode ?? 0, CustomerName = vrdh.EntityName, CustomerZipCode = vrdh.EntityZipCode,
                        CustomerLocation = vrdh.EntityLocation, CustomerCountryCode = vrdh.EntityCountryCode, CustomerCountryDesignation = vrdh.EntityCountryDesignation, CustomerPhone = vrdh.EntityPhone,
                        CustomerTaxPayerNumber = vrdh.EntityTaxPayerID, DocumentTransactionType = vrdh.TransactionType, EntityType = vrdh.EntityType, Total = vrdh.Total,
                        TotalWithoutTaxesBeforeDiscounts = vrdh.TotalWithoutTaxesBeforeDiscounts, TotalWithoutTaxesAfterDiscounts = vrdh.TotalWithoutTaxesAfterDiscounts, TotalTaxesApplied = vrdh.TotalTaxesApplied,
                        TotalDiscountsWithoutTaxes = vrdh.TotalDiscountsWithoutTaxes, TotalHandlingShippingWithoutTaxes = vrdh.TotalHandlingShippingWithoutTaxes, TotalLiquidated = vrdh.TotalLiquidated,
                        TotalDocumentDiscountValueWithoutTaxes = vrdh.TotalDocumentDiscountValueWithoutTaxes, TotalRetemptionAtSourceWithoutTaxes = vrdh.TotalRetemptionAtSourceWithoutTaxes,
                        ReportOperationType = vrdh.ReportOperationType, CurrencyCode = vrdh.CurrencyCode, DocumentCurrencyID = vrdh.DocumentCurrencyID, TriangulationCurrencyPrice = vrdh.TriangulationCurrencyPrice,
                        PaymentConditionCode = vrdh.PaymentConditionCode ?? "", ShippingTypeCode = vrdh.ShippingTypeCode ?? "", DocumentTypeID = vrdh.DocumentTypeID,
                        DocumentTaxFeeID = vrdh.DocumentTaxFeeID ?? 0, DocumentTaxFeeType = vrdh.DocumentTaxFeeType ?? 0, DocumentTaxFeeBehavior = vrdh.DocumentTaxFeeBehavior ?? 0,
                        DocumentTaxFeeFixedAmount = vrdh.DocumentTaxFeeFixedAmount ?? 0, DocumentTaxFeeDesignation = vrdh.DocumentTaxFeeDesignation, DocumentTaxFeePercentage = vrdh.DocumentTaxFeePercentage ?? 0,
                        DocumentTaxFeeTotal = vrdh.DocumentTaxFeeTotal ?? 0, DocumentTaxFeeTotalAffected = vrdh.DocumentTaxFeeTotalAffected ?? 0, TaxFeeType = vrdh.DocumentTaxFeeType ?? 0,
                        AreaCode = vrdh.AreaCode ?? "", AreaDesignation = vrdh.AreaDesignation, SalesPersonCode = vrdh.SalesPersonCode ?? "", SalesPersonName = vrdh.SalesPersonName,
                        TransactionType = vrdh.TransactionType, InternalType = vrdh.InternalType, DocumentTypeSAFTCode = vrdh.DocumentTypeSAFTCode, DocumentHeaderRemarks = vrdh.DocumentHeaderRemarks,
                        DeletedDocumentDateTime = vrdh.DeletedDate, DocumentSerialID = vrdh.DocumentSerialID, RequestCancelReasonDescription = vrdh.RequestCancelReasonDescription,
                        DocumentExpectedPaymentDate = "", DocumentDueDate = ""
                    });
            }
            else
            {
                // Without taxes details each document has one row, taken from the global view. The
                // tax fee properties keep their defaults, and the designation is empty, so the
                // last sort key is equal for every row.
                documentQuery = reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                    .Where(vrdh => vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate && vrdh.TransactionType == (byte)eTransactionType.Document && vrdh.EntityType == (byte)eEntityType.Customer)
                    .Select(vrdh => new cDocumentHeader
                    {
                        DocumentID = vrdh.DocumentHeaderID, DocumentCode = vrdh.DocumentTypeCode, DocumentDesignation = vrdh.DocumentTypeDesignation, DocumentNumber = vrdh.DocumentNumber,
                        DocumentDate = vrdh.DocumentDate, DocumentDueDateUsedInWhereCondition = vrdh.DocumentDueDate ?? vrdh.DocumentDate, UserCode = vrdh.UserCode, IsClosed = vrdh.IsClosed, IsDeleted = vrdh.IsDeleted,
                        WarehouseSourceCode = vrdh.WarehouseSourceCode, TerminalCode = vrdh.TerminalCode, CustomerCode = vrdh.EntityCode ?? 0, CustomerName = vrdh.EntityName, CustomerZipCode = vrdh.EntityZipCode,
                        CustomerLocation = vrdh.EntityLocation, CustomerCountryCode = vrdh.EntityCountryCode, CustomerCountryDesignation = vrdh.EntityCountryDesignation, CustomerPhone = vrdh.EntityPhone,
                        CustomerTaxPayerNumber = vrdh.EntityTaxPayerID, DocumentTransactionType = vrdh.TransactionType, EntityType = vrdh.EntityType, Total = vrdh.Total,
                        TotalWithoutTaxesBeforeDiscounts = vrdh.TotalWithoutTaxesBeforeDiscounts, TotalWithoutTaxesAfterDiscounts = vrdh.TotalWithoutTaxesAfterDiscounts, TotalTaxesApplied = vrdh.TotalTaxesApplied,
                        TotalDiscountsWithoutTaxes = vrdh.TotalDiscountsWithoutTaxes, TotalHandlingShippingWithoutTaxes = vrdh.TotalHandlingShippingWithoutTaxes, TotalLiquidated = vrdh.TotalLiquidated,
                        TotalDocumentDiscountValueWithoutTaxes = vrdh.TotalDocumentDiscountValueWithoutTaxes, TotalRetemptionAtSourceWithoutTaxes = vrdh.TotalRetemptionAtSourceWithoutTaxes,
                        ReportOperationType = vrdh.ReportOperationType, CurrencyCode = vrdh.CurrencyCode, DocumentCurrencyID = vrdh.DocumentCurrencyID, TriangulationCurrencyPrice = vrdh.TriangulationCurrencyPrice,
                        PaymentConditionCode = vrdh.PaymentConditionCode ?? "", ShippingTypeCode = vrdh.ShippingTypeCode ?? "", DocumentTypeID = vrdh.DocumentTypeID,
                        AreaCode = vrdh.AreaCode ?? "", AreaDesignation = vrdh.AreaDesignation, SalesPersonCode = vrdh.SalesPersonCode ?? "", SalesPersonName = vrdh.SalesPersonName,
                        TransactionType = vrdh.TransactionType, InternalType = vrdh.InternalType, DocumentTypeSAFTCode = vrdh.DocumentTypeSAFTCode, DocumentHeaderRemarks = vrdh.DocumentHeaderRemarks,
                        DeletedDocumentDateTime = vrdh.DeletedDate, DocumentSerialID = vrdh.DocumentSerialID, RequestCancelReasonDescription = vrdh.RequestCancelReasonDescription,
                        DocumentExpectedPaymentDate = "", DocumentDueDate = "", DocumentTaxFeeDesignation = ""
                    });
            }

            // Numeric ranges are added only when a bound differs from its default. A null code
            // fails the comparison, so once a warehouse or terminal range is set, documents
            // without that code drop out, while the default range keeps them. Text that is not
            // numeric makes Convert.ToInt32 throw, and ProcessReport catches that and shows it as
            // an error.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                int warehouseFrom = Convert.ToInt32(warehouseFromCode), warehouseTo = Convert.ToInt32(warehouseToCode);
                documentQuery = documentQuery.Where(ds => ds.WarehouseSourceCode >= warehouseFrom && ds.WarehouseSourceCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                documentQuery = documentQuery.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
            }
            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                int customerFrom = Convert.ToInt32(customerFromCode), customerTo = Convert.ToInt32(customerToCode);
                documentQuery = documentQuery.Where(ds => ds.CustomerCode >= customerFrom && ds.CustomerCode <= customerTo);
            }
            // Text ranges are inclusive string comparisons: a range from A to C keeps A, B and C
            // but not CA, which sorts after C.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            if (areaFromCode != "" || areaToCode != "ZZZ")
            {
                // AreaCode was projected as empty when null, so documents without an area pass
                // only while the from bound is empty.
                documentQuery = documentQuery.Where(ds => string.Compare(ds.AreaCode, areaFromCode) >= 0 && string.Compare(ds.AreaCode, areaToCode) <= 0);
            }
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.SalesPersonCode, salesPersonFromCode) >= 0 && string.Compare(ds.SalesPersonCode, salesPersonToCode) <= 0);
            }
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // Unlike the other multiselects, the document type condition is applied even when
            // every type is selected.
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));
            // A series is chosen only when one document type is; 0 stands for all its series.
            int documentSerialID = TRDocumentSerial.Visible ? Convert.ToInt32(string.IsNullOrEmpty(ddlDocumentSerial.SelectedValue) ? "0" : ddlDocumentSerial.SelectedValue) : 0;
            if (documentSerialID != 0)
            {
                documentQuery = documentQuery.Where(ds => ds.DocumentSerialID == documentSerialID);
            }
            var selectedPaymentConditions = bfReports.GetSelectedOptions(ddlPaymentConditions, false);
            // Item2 reports that all options are selected. In that case no condition is added, and
            // documents with any payment condition, or none, are kept.
            if (!selectedPaymentConditions.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedPaymentConditions.Item1.Contains(ds.PaymentConditionCode));
            }
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedShippingTypes.Item1.Contains(ds.ShippingTypeCode));
            }
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }
            // All adds no condition.
            switch (showDocuments)
            {
                case eShowDocuments.Deleted:
                    documentQuery = documentQuery.Where(ds => ds.IsDeleted == true);
                    break;
                case eShowDocuments.ExcludeDeleted:
                    documentQuery = documentQuery.Where(ds => ds.IsDeleted == false);
                    break;
            }
            // The situation compares amounts that are still in the document currency, because
            // conversion happens after the query runs. A total of 100 with 100 liquidated is Paid;
            // with 60 liquidated it is ToPay.
            switch (documentSituation)
            {
                case eDocumentSituation.Paid:
                    documentQuery = documentQuery.Where(ds => ds.TotalLiquidated >= ds.Total);
                    break;
                case eDocumentSituation.ToPay:
                    documentQuery = documentQuery.Where(ds => ds.TotalLiquidated < ds.Total);
                    break;
            }
            // Due means before the working day and NotDue means from the working day on. With a
            // working day of the 11th, a due date of the 10th is Due and a due date of the 11th is
            // NotDue; documents without a due date use their own date.
            switch (documentDueType)
            {
                case eDocumentDueType.Due:
                    documentQuery = documentQuery.Where(ds => ds.DocumentDueDateUsedInWhereCondition < currentWorkingDate);
                    break;
                case eDocumentDueType.NotDue:
                    documentQuery = documentQuery.Where(ds => ds.DocumentDueDateUsedInWhereCondition >= currentWorkingDate);
                    break;
            }

            bool orderByName = Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Name;
            // The query runs here; from this point on the work is done in memory on the list.
            List<cDocumentHeader> documents = documentQuery.ToList();
            // All user logins are loaded once to name the user who deleted each deleted document.
            Dictionary<int, string> userLogins = reportCompanyDatabase.UserAccounts.ToDictionary(ua => ua.ID, ua => ua.UserLogin);
            // Deleted headers are read only when at least one row is deleted.
            Dictionary<int, int?> deletedBy = documents.Any(d => d.IsDeleted)
                ? reportCompanyDatabase.DocumentHeaders.Where(dh => dh.IsDeleted).ToDictionary(dh => dh.ID, dh => dh.DeletedByUserAccountID)
                : new Dictionary<int, int?>();
            decimal totalWithoutTaxes = 0, totalTaxes = 0, total = 0, totalPaid = 0;
            HashSet<int> counted = new HashSet<int>();
            foreach (cDocumentHeader document in documents)
            {
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID);
                // Converts an amount from the document currency to the report currency with
                // document rounding and sale prices, passing the document's triangulation price
                // for both rate arguments.
                Func<decimal, decimal> convert = value => bfCalculation.ConvertCurrency(documentCurrency, value, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);

                document.Total = convert(document.Total);
                document.TotalWithoutTaxesBeforeDiscounts = convert(document.TotalWithoutTaxesBeforeDiscounts);
                document.TotalWithoutTaxesAfterDiscounts = convert(document.TotalWithoutTaxesAfterDiscounts);
                document.TotalTaxesApplied = convert(document.TotalTaxesApplied);
                document.TotalDiscountsWithoutTaxes = convert(document.TotalDiscountsWithoutTaxes);
                document.TotalHandlingShippingWithoutTaxes = convert(document.TotalHandlingShippingWithoutTaxes);
                document.TotalLiquidated = convert(document.TotalLiquidated);
                document.TotalDocumentDiscountValueWithoutTaxes = convert(document.TotalDocumentDiscountValueWithoutTaxes);
                document.TotalRetemptionAtSourceWithoutTaxes = convert(document.TotalRetemptionAtSourceWithoutTaxes);
                // With a retention of 0 and a document discount of 5, the value is 5; with a
                // retention of 3, it is 3.
                document.TotalRetemptionAtSourceOrTotalDocumentDiscountValueWithoutTaxes = document.TotalRetemptionAtSourceWithoutTaxes != 0 ? document.TotalRetemptionAtSourceWithoutTaxes : document.TotalDocumentDiscountValueWithoutTaxes;
                document.DocumentTaxFeeTotal = convert(document.DocumentTaxFeeTotal);
                document.DocumentTaxFeeTotalAffected = convert(document.DocumentTaxFeeTotalAffected);
                // Paid is the converted liquidated amount.
                document.Paid = document.TotalLiquidated;
                document.CurrencyCode = reportCurrency.CurrencyCode;
                document.CurrentWorkingDate = currentWorkingDate;
                // Replaces the empty DocumentDueDate from the query with the due date, or the
                // document date, as short date text.
                document.DocumentDueDate = document.DocumentDueDateUsedInWhereCondition.ToShortDateString();
                // Sort key for documents on the same date: code A and number 12 give A 12.
                document.DocumentNumberForOrder = document.DocumentCode + " " + document.DocumentNumber;
                // When the report is not grouped by area or sales person, those values become
                // empty. This hides them and makes those sort levels equal for every row.
                document.AreaCode = groupByArea ? document.AreaCode : "";
                document.SalesPersonCode = groupBySalesPerson ? document.SalesPersonCode : "";
                if (document.IsDeleted)
                {
                    int? deletedByUserID;
                    string deletedByLogin;
                    // The login stays blank when no deleted header, no deleting user or no
                    // matching user account is found.
                    document.DeletedByUserLogin = deletedBy.TryGetValue(document.DocumentID, out deletedByUserID) && deletedByUserID.HasValue && userLogins.TryGetValue(deletedByUserID.Value, out deletedByLogin) ? deletedByLogin : "";
                    document.DeletedDocumentDate = document.DeletedDocumentDateTime.HasValue ? document.DeletedDocumentDateTime.Value.ToString() : "";
                }

                // A document with several tax rates is counted once in the totals.
                if (counted.Add(document.DocumentID))
                {
                    // Subtract operations count negatively: a document of 100 and one of 30 marked
                    // Subtract give a total of 70.
                    decimal sign = document.ReportOperationType == eReportOperationType.Subtract ? -1 : 1;
                    totalWithoutTaxes += sign * document.TotalWithoutTaxesAfterDiscounts;
                    totalTaxes += sign * document.TotalTaxesApplied;
                    total += sign * document.Total;
                    totalPaid += sign * document.Paid;
                }
            }

            // Groups print outermost first: area, salesperson, customer; then the documents.
            IOrderedEnumerable<cDocumentHeader> ordered = documents.OrderBy(d => d.AreaCode).ThenBy(d => d.SalesPersonCode);
            if (groupedByCustomer)
            {
                ordered = orderByName ? ordered.ThenBy(d => d.CustomerName).ThenBy(d => d.CustomerCode) : ordered.ThenBy(d => d.CustomerCode);
            }
            // DocumentID keeps the tax rows of one document together, and the designation orders
            // those rows within it.
            documents = ordered.ThenBy(d => d.DocumentDate).ThenBy(d => d.DocumentNumberForOrder).ThenBy(d => d.DocumentID).ThenBy(d => d.DocumentTaxFeeDesignation).ToList();

            // Uses the custom layout when the selected custom choice value is 1.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            // The printer name is cleared before the rows are bound and the report is restarted.
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = documents;
            rpt.Restart();

            // The group headers follow the grouping options. The document header shows only when
            // documents are shown, and the tax detail rows also need taxes details.
            rpt.Sections["ghArea"].Visible = groupByArea;
            rpt.Sections["ghSalesPerson"].Visible = groupBySalesPerson;
            rpt.Sections["ghCustomer"].Visible = groupedByCustomer;
            rpt.Sections["ghDocument"].Visible = documentShow == eDocumentShow.Documents;
            rpt.Sections["Detail"].Visible = showTaxesDetails && documentShow == eDocumentShow.Documents;

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // Format string built from the report currency's document decimals; it is passed to
            // the layout and used for the totals below.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));
            // Counts distinct documents rather than rows, so tax detail rows do not raise the
            // number.
            ReportMethod.SetReportLabelContent(rpt, "lblNumberOfDocuments", counted.Count.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblTotalWithoutTaxes", totalWithoutTaxes.ToString(Global.GetValueStringFormat(reportCurrency.DocumentDecimals)));
            ReportMethod.SetReportLabelContent(rpt, "lblTotalTaxes", totalTaxes.ToString(Global.GetValueStringFormat(reportCurrency.DocumentDecimals)));
            ReportMethod.SetReportLabelContent(rpt, "lblTotal", total.ToString(Global.GetValueStringFormat(reportCurrency.DocumentDecimals)));
            ReportMethod.SetReportLabelContent(rpt, "lblTotalPaid", totalPaid.ToString(Global.GetValueStringFormat(reportCurrency.DocumentDecimals)));

            // Filter summary printed on the report; it shows the typed dates and the ranges after
            // the defaults were filled in.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            if (documentSerialID != 0)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentSerial") + ": " + ddlDocumentSerial.SelectedItem.Text);
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + customerFromCode + " " + Resource.GetString("ReportToCustomer") + " " + customerToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArea") + " " + areaFromCode + " " + Resource.GetString("ReportToArea") + " " + areaToCode);
            if (TRSalesPerson.Visible)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentSituation") + ": " + ddlDocumentSituation.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentDueType") + ": " + ddlDocumentDueType.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShow") + ": " + ddlShow.SelectedItem.Text);
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // Notes on the report when its data was read from the read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Generates the report pages so that ProcessReport can deliver them right after this
            // call.
            rpt.Run(false);
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Sizes the form for the chosen target and gives the helper the export row and the
            // format dropdown to adjust.
            ReportMethods.SetReportsFormWindowSize(580, 590, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, ((eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue))), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// The default bounds here match the values runRpt checks, so a range the user leaves
        /// untouched adds no condition.
        /// </summary>
        private void BindReport()
        {
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtCustomerFromCode.Text = "0";
            txtCustomerToCode.Text = "9999999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
            txtAreaFromCode.Text = "";
            txtAreaToCode.Text = "ZZZ";
            txtSalesPersonFromCode.Text = "";
            txtSalesPersonToCode.Text = "ZZZ";
            txtSalesPersonFromCode.Text = "";
            txtSalesPersonToCode.Text = "ZZZ";
        }
    }
}
