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
        private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();
        private ActiveReport rpt = new ActiveReport();
        private string report = "SalesIssuedDocuments";
        private BusinessFunctions.BFReports bfReports;
        private DateTime currentWorkingDateTime;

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
        private bool groupedByCustomer = true;
        private DateTime fromDate;
        private DateTime toDate;
        private Web.ReportTools.eDocumentSituation documentSituation;
        private Web.ReportTools.eDocumentDueType documentDueType;
        private bool groupByArea;
        private bool groupBySalesPerson;
        private Web.ReportTools.eDocumentShow documentShow;
        private Web.ReportTools.eCurrencyToUse currencyToUse;
        private string currencyCode = "";


        HttpRequest PageRequest;

        /// <summary>
        /// Byte values of these members are the values of the ddlShow items; the first load selects
        /// ExcludeDeleted by default.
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
        /// Holds one document header row for the report, with totals, customer, tax fee, area and
        /// salesperson data, and deletion details.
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
            /// Kept as a DateTime next to the string due date so it can be used in date comparisons
            /// when filtering.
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
            currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            bfReports = new BFReports(CompanyDatabase, Resource);

            //se estiver a mudar a série activa apenas refresca a série
            if (IsPostBack && Request[postEventSourceID] == "" && Request[postEventArgumentID] == "onDocumentTypeDdlSelection")
            {
                RefreshActiveDocumentSerials();
            }

            if (!IsPostBack)
            {
                BindReport();
                this.wucButtonConfirm.InitButton("Confirm", "", 0, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", 0, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                // Both currency rows are hidden unless the currencies license option is present.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The printer option is left out in the SaaS working model; only screen and file
                // remain there.
                if(Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();
                // The window ID counter starts at zero on the first load and is carried in
                // ViewState across postbacks.
                ViewState["salesIssuedDocumentsWindowID"] = 0;

                // The date range defaults to January 1 of the current working year up to the
                // current working date.
                txtFromDate.Text = new DateTime(currentWorkingDateTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentWorkingDateTime.ToShortDateString();

                //Documents to show dropdown
                ddlShow.Items.Add(new ListItem(Resource.GetString("ReportShowAllDocuments"), ((byte)eShowDocuments.All).ToString()));
                ddlShow.Items.Add(new ListItem(Resource.GetString("ReportShowOnlyDeletedDocuments"), ((byte)eShowDocuments.Deleted).ToString()));
                ddlShow.Items.Add(new ListItem(Resource.GetString("ReportExcludeDeletedDocuments"), ((byte)eShowDocuments.ExcludeDeleted).ToString()));
                ddlShow.SelectedValue = ((byte)eShowDocuments.ExcludeDeleted).ToString();

                // When the company has a custom layout for this report, its row is shown and the
                // custom entry is selected by default.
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

                ViewState["CurrencyCode"] = new Web.BusinessFunctions.BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called by hand so the window size and export row match the default Screen choice
                // before any user change.
                ddlSendTo_SelectedIndexChanged(null, null);

                //carregar multiselects
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                // Only document types for the Customer entity type are offered, as this is a sales
                // report.
                List<eEntityType> entityTypesArray = new List<eEntityType> { eEntityType.Customer };
                bfReports.FillDocumentTypesSelectOptions(this.ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypesArray, true, false);
                bfReports.FillCurrencySelectOptions(this.ddlCurrencies);
                bfReports.FillPaymentConditionSelectOptions(this.ddlPaymentConditions);

            }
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

            // On every request, any currency choice except another currency resets the code box to
            // the local currency saved on first load, so a typed code is thrown away.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)eCurrencyToUse.OtherCurrency)
            {
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                // ViewState["CurrencyCode"] is set only on the first load, so this line needs that
                // branch to have run earlier in the page's life.
                txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            this.OverrideFormKeyEscape(this.Window.GetCloseScript());

            // The multiselect client scripts are registered on every request, including partial
            // postbacks, so the widgets are rebuilt each time the page is rendered.
            string documentTypesClientScript = bfReports.GetDropdownListClientScript(this.ddlDocumentType);

            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", documentTypesClientScript, true);

            string currenciesClientScript = bfReports.GetDropdownListClientScript(this.ddlCurrencies);

            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", currenciesClientScript, true);

            string shippingTypesClientScript = bfReports.GetDropdownListClientScript(this.ddlShippingTypes);

            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", shippingTypesClientScript, true);

            string paymentConditionsClientScript = bfReports.GetDropdownListClientScript(this.ddlPaymentConditions);

            ScriptManager.RegisterStartupScript(this, GetType(), "PaymentConditionsDropdownInitScript", paymentConditionsClientScript, true);
        }

        protected void RefreshActiveDocumentSerials()
        {
            TRDocumentSerial.Visible = false;

            (List<string> selectedOptionCodesList, bool allSelected) optionsInfo = bfReports.GetSelectedOptions(ddlDocumentType, false);

            // The series dropdown is shown only when exactly one document type is selected; with
            // none or several, the row stays hidden and no series is offered.
            if (optionsInfo.selectedOptionCodesList.Count == 1)
            {
                TRDocumentSerial.Visible = true;

                ddlDocumentSerial.Items.Clear();
                // Value 0 stands for all series and is always the first item, before the active
                // series are appended.
                ddlDocumentSerial.Items.Add(new ListItem(Resource.GetString("ReportDocumentSerialAll"), "0"));

                DocumentType docType = null;

                var queryResult = CompanyDatabase.DocumentTypes.Where(dt => dt.Code == optionsInfo.selectedOptionCodesList[0]);

                // If no document type has the selected code, docType stays null and the list keeps
                // only the all-series item.
                if (queryResult.Any())
                {
                    docType = queryResult.First();
                }

                if (docType != null)
                {
                    // No need to check allowing electronic invoicing
                    // Because user can just preview, not issue documents
                    var bfDocumentType = new BFDocumentType(CompanyDatabase);

                    bfDocumentType.FillWithActiveSerials(
                        CurrentSession.ApplicationInfo,
                        ref ddlDocumentSerial,
                        docType.ID,
                        Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company));

                }
            }

        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if(command== "Confirm")
            {
                Boolean validationOk = true;

                // Each multiselect is checked only while the ones before it passed, so at most one
                // validator is flagged per click.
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
                    
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    // The request is kept in a field because ProcessReport runs on another thread
                    // and uses it for error logging after the click handler returns.
                    PageRequest = this.Page.Request;

                    // The report is built off the request thread, and progress is reported through
                    // the progress box, which is opened by the startup script registered just
                    // before this.
                    Global.CallMethodInANewThread(this.ProcessReport);
                }
            }
        }

        private void ProcessReport() {

            string script = "";
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // An empty From date falls back to the smallest value SQL Server datetime accepts, so
            // the lower bound never rejects a stored date.
            fromDate = ((string.IsNullOrEmpty(txtFromDate.Text) ? SqlDateTime.MinValue.Value : Convert.ToDateTime(txtFromDate.Text)));
            // An empty To date falls back to the SQL maximum; otherwise one day is added so the
            // range is exclusive at the top and includes every time on the chosen day, e.g. 31/12
            // becomes 01/01 00:00 of the next year.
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
            documentSituation = (eDocumentSituation)Convert.ToByte(ddlDocumentSituation.SelectedValue);
            documentDueType = (eDocumentDueType)Convert.ToByte(ddlDocumentDueType.SelectedValue);
            groupedByCustomer = cbGroupedByCustomer.Checked;
            groupByArea = cbGroupByArea.Checked;
            groupBySalesPerson = cbGroupBySalesPerson.Checked;
            documentShow = ((eDocumentShow)Convert.ToByte(ddlDocumentShow.SelectedValue));
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;

            // The window ID goes up on every run, so each report opens under its own window name
            // and file, and a new run does not reuse an open viewer.
            ViewState["salesIssuedDocumentsWindowID"] = (int)ViewState["salesIssuedDocumentsWindowID"] + 1;
            // The one day added to toDate is taken back here, so the read-only database is chosen
            // by the last day the user actually asked for.
            DorneTiaDataContext readOnlyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            //assegura que não aparecem documentos que estão só no histórico, usa uma DBmemória específica para este report
            Exception exception = null;
            try
            {
                runRpt(readOnlyDatabase);
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            // runRpt failed if exception is set; the print or export step is then skipped and only
            // that error is logged.
            if (exception == null)
            {
                exception = null;
                // Printing returns no error object, so only the export path can set exception
                // again and show the error message.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == System.Convert.ToByte(eReportSendTo.Printer))
                    ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                else
                {
                    exception = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue)), (eDocumentFormat)(Convert.ToByte(ddlDocType.SelectedValue)), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["salesIssuedDocumentsWindowID"]);
                    if (exception == null)
                    {
                        // A script to open the exported file is built only when the export
                        // succeeded; an empty script makes the progress box just close.
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + (ViewState["salesIssuedDocumentsWindowID"]), "|" + "SalesIssuedDocumentsReport", ReportMethod.FullHTTPExportFilename));
                    }
                }
                // The report and ReportMethod are released after one use, so this page instance
                // cannot run a second report without being recreated.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (exception != null)
                {
                    LogTools.Add(eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                    // The error message depends on the destination: a printing error for the
                    // printer, a running error for screen or file.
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
            if (!String.IsNullOrEmpty(script))
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // 580 and 590 are the form window size passed to the shared sizing helper, which also
            // shows or hides the export format row for the chosen destination.
            ReportMethods.SetReportsFormWindowSize(580, 590, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, ((eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue))), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// Fills the range boxes with wide default bounds so that, unless edited, the ranges cover
        /// all codes, e.g. customers 0 to 9999999 and users from empty to ten Z characters.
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
