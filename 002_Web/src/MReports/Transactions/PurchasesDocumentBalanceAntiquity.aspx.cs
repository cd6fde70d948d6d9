/*
 * Builds a supplier balance-ageing report: it reads filters from the form, loads closed,
 * non-deleted supplier documents, adds each document's unpaid amount to one of six age buckets per
 * supplier, and then prints the report, shows it on screen or exports it to a file. On the first
 * load, Page_Load fills the filter controls and their defaults. On every request it re-creates the
 * business helpers and re-registers the client scripts. Confirm validates the four multi-select
 * lists and then starts ProcessReport on a new thread. ProcessReport copies the control values
 * into fields, calls runRpt to query the data and fill the report, and then prints or exports the
 * result. runRpt passes each document to AddEntityValues, which groups the amounts per supplier in
 * a shared dictionary that becomes the report's data source.
 */
using Web.ReportTools;
namespace Web.MReports.Transactions
{
    using DorneTia;
    using System;
    using System.Collections.Generic;
    using System.Data.Linq;
    using System.Linq;
    using System.Threading;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Web.BusinessFunctions;
    using Web.WebUserControls;
    using System.Text;

    /// <summary>
    /// Report form page. Its fields hold both the filter values and the report objects for a single
    /// run, so the filter fields are only meaningful after ProcessReport has copied them from the
    /// controls.
    /// </summary>
    public class PurchasesDocumentBalanceAntiquity : WebUIBasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdateProgress UpdateProgress1;
        protected Panel panelFormFields;
        protected UpdatePanel UpdatePanel1;
        protected Label lblFromDate;
        protected TextBox txtFromDate;
        protected wucCalendar wucCalendar1;
        protected CompareValidator CompareValidator1;//Check if txtFromDate is a valid date
        protected Label lblToDate;
        protected TextBox txtToDate;
        protected wucCalendar wucCalendar2;
        protected CompareValidator CompareValidator2;//Check if txtToDate is a valid date
        protected Label lblWarehouseFromCode;
        protected TextBox txtWarehouseFromCode;
        protected wucHelpList wucWarehouseHelpListFromCode;
        protected RangeValidator rvWarehouseFromCode;
        protected Label lblTo;
        protected TextBox txtWarehouseToCode;
        protected wucHelpList wucWarehouseHelpListToCode;
        protected RangeValidator rvWarehouseToCode;
        protected Label lblFromEntityCode;
        protected TextBox txtEntityFromCode;
        protected wucHelpList wucEntityHelpListFromCode;
        protected RangeValidator rvEntityFromCode;
        protected Label lblToEntityCode;
        protected TextBox txtEntityToCode;
        protected wucHelpList wucEntityHelpListToCode;
        protected RangeValidator rvEntityToCode;
        protected Label lblDocumentTypes;
        protected HtmlSelect ddlDocumentType;
        protected CustomValidator cvDocumentTypes;
        protected Label lblTerminalFromCode;
        protected TextBox txtTerminalFromCode;
        protected wucNumericUpDown wucNUDTerminalFromCode;
        protected RangeValidator rvTerminalFromCode;
        protected Label lblTerminalToCode;
        protected TextBox txtTerminalToCode;
        protected wucNumericUpDown wucNUDTerminalToCode;
        protected RangeValidator rvTerminalToCode;
        protected Label lblUserFrom;
        protected TextBox txtUserFrom;
        protected wucHelpList wucUserHelpListFrom;
        protected Label lblUserTo;
        protected TextBox txtUserTo;
        protected wucHelpList wucUserHelpListTo;
        protected Label paymentConditionsLabel;
        protected HtmlSelect ddlPaymentConditions;
        protected CustomValidator cvPaymentConditions;
        protected Label shippingTypesLabel;
        protected HtmlSelect ddlShippingTypes;
        protected CustomValidator cvShippingTypes;
        protected HtmlTableRow TRCurrencyCode;
        protected Label CurrenciesLabels;
        protected HtmlSelect ddlCurrencies;
        protected CustomValidator cvCurrencies;
        protected HtmlTableRow TRCurrencyToUse;
        protected Label lblCurrencyToUse;
        protected DropDownList ddlCurrencyToUse;
        protected HtmlTableRow TRCurrency;
        protected Label lblCurrency;
        protected TextBox txtCurrencyCode;
        protected wucHelpList wucCurrencyHelpListCode;
        protected Label lblShowZeroBalance;
        protected CheckBox cbShowZeroBalance;
        protected Label lblDateToUse;
        protected DropDownList ddlDateToUse;
        protected Label lblShowCreditLimit;
        protected CheckBox cbShowCreditLimit;
        protected Label lblOrderBy;
        protected DropDownList ddlOrder;
        protected Label lblSendTo;
        protected DropDownList ddlSendTo;
        protected HtmlTableRow exportRow;
        protected Label lblDocType;
        protected DropDownList ddlDocType;
        protected HtmlTableRow customReportRow;
        protected Label lblCustomReport;
        protected DropDownList ddlCustomReport;
        protected UpdatePanel UpdatePanel2;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;
        /// <summary>
        /// Report engine instance that runRpt fills and runs. ProcessReport disposes it after
        /// output and sets it to null, so it serves exactly one run per page instance.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Helper that loads layouts, sets labels, keeps the filter description and exports or
        /// prints. ProcessReport clears it after output, like rpt.
        /// </summary>
        private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();
        /// <summary>
        /// Report name. It picks the layout file, decides whether a custom layout exists, and forms
        /// part of the export window name.
        /// </summary>
        private string report = "PurchasesDocumentBalanceAntiquity";
        /// <summary>
        /// The code filters keep the raw textbox text. runRpt replaces empty values with the same
        /// wide defaults that BindReport puts in the textboxes, so an empty box and an untouched
        /// default both skip the range filter.
        /// </summary>
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string entityFromCode = "";
        private string entityToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string currencyToCode = "";
        /// <summary>
        /// Created again in every Page_Load, because page fields do not survive from one request to
        /// the next.
        /// </summary>
        private Web.BusinessFunctions.BFReports bfReports;
        /// <summary>
        /// fromDate is inclusive. toDate is set one day past the chosen end date and is used as an
        /// exclusive bound, so documents dated on the end date are still included.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;
        /// <summary>
        /// Both enums start at their first choice here, but ProcessReport always overwrites them
        /// from the dropdowns before runRpt reads them.
        /// </summary>
        private Web.ReportTools.eCurrencyToUse currencyToUse = Web.ReportTools.eCurrencyToUse.localCurrency;
        private Web.ReportTools.eDateToUse dateToUse = Web.ReportTools.eDateToUse.DocumentDate;
        private string currencyCode = "";
        private bool showZeroBalance = true;
        private bool showCreditLimit = true;
        /// <summary>
        /// Ageing thresholds in days, loaded from the general configuration on each request. Bucket
        /// n covers days from threshold n-1 up to, but not including, threshold n. The last bucket
        /// is open-ended. The buckets only split cleanly when the five values are in ascending
        /// order.
        /// </summary>
        private int balanceAntiquityDays0;
        private int balanceAntiquityDays1;
        private int balanceAntiquityDays2;
        private int balanceAntiquityDays3;
        private int balanceAntiquityDays4;
        /// <summary>
        /// Per-supplier totals keyed by entity code. AddEntityValues fills it once per document,
        /// and runRpt binds its values to the report. It starts empty with each page instance.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, cBalanceAntiquity> dicBalanceAntiquity = new Dictionary<int, cBalanceAntiquity>();
        /// <summary>
        /// Request captured on the request thread so that the worker thread in ProcessReport can
        /// add its details when formatting logged exceptions.
        /// </summary>
        private HttpRequest PageRequest;
        /// <summary>
        /// Current working date used as "today" when computing each document's age in
        /// AddEntityValues. It is also the source of the default date range.
        /// </summary>
        private DateTime todayDate;

        /// <summary>
        /// Page property to get Option ID
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "reportTransactionsPurchasesBalanceAntiquity";
            }
        }

        /// <summary>
        /// OnInit Page Event
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //Call base OnInit
            base.OnInit(e);

            // Loads the multi-select plugin assets that the dropdown scripts registered at the end
            // of Page_Load depend on.
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect, null);

            //Register OnButtonClick event
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers the client function behind the progress box, which ProcessReport later
            // updates through ProgressBox.SetInfo.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        #region Load Page method
        /// <summary>
        /// Page Load Event
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Thresholds are read on every request, including the postback that runs the report,
            // so a configuration change takes effect on the next run.
            balanceAntiquityDays0 = generalConfiguration.BalanceAntiquity0;
            balanceAntiquityDays1 = generalConfiguration.BalanceAntiquity1;
            balanceAntiquityDays2 = generalConfiguration.BalanceAntiquity2;
            balanceAntiquityDays3 = generalConfiguration.BalanceAntiquity3;
            balanceAntiquityDays4 = generalConfiguration.BalanceAntiquity4;

            // Both are rebuilt on each request because the worker thread started by Confirm uses
            // them.
            bfReports = new BFReports(CompanyDatabase, Resource);
            todayDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            // The defaults and the dropdown items below are set only on the first load. After
            // that, view state keeps the user's choices.
            if (!IsPostBack)
            {
                //Load report filters
                BindReport();

                //Activate "wucButton" events
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Check if it's necessary to hide currencies related controls
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionCurrencies }))
                {
                    // Without the transaction currencies license option, the currency filter, the
                    // currency-to-use choice and the currency code rows are hidden. runRpt also
                    // leaves the currency lines out of the filter description in that case.
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // Each option's value is the numeric eReportSendTo value, which ProcessReport
                // converts back with Convert.ToByte. Printing is offered only when the application
                // is not running as SaaS.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                // Starts on Screen, and the call to ddlSendTo_SelectedIndexChanged further down
                // sizes the window for that choice.
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();
                cbShowZeroBalance.Checked = true;
                cbShowCreditLimit.Checked = true;


                // Counter increased on every run in ProcessReport. It gives each export its own
                // window name and export argument, so repeated runs do not reuse the same result
                // window.
                this.ViewState["purchasesDocumentBalanceAntiquityWindowID"] = 0;

                //Load "from and to date"
                txtFromDate.Text = new DateTime(todayDate.Year, 1, 1).ToShortDateString();
                // The default range runs from January 1 of the working date's year to the working
                // date itself.
                txtToDate.Text = todayDate.ToShortDateString();

                // The custom report row is shown only when the company has its own version of this
                // report file, and that version is then preselected. runRpt picks the custom
                // layout when the selected value is 1.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // Option values are the numeric eOrderBy values, compared in runRpt to choose the
                // sort key.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)eOrderBy.Code).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByName"), ((byte)eOrderBy.Name).ToString()));

                // The progress image is optional. When the UpdateProgress template does not
                // contain it, nothing changes.
                HtmlImage AjaxImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxImage != null)
                    AjaxImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // The local currency code is stored in view state so that later postbacks can
                // refill txtCurrencyCode without another lookup.
                ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called directly with null arguments to apply the window size and export row
                // settings for the initial Screen selection.
                ddlSendTo_SelectedIndexChanged(null, null);

                // Only supplier document types are offered, which matches the supplier filter in
                // runRpt's query.
                var availableDocumentTypes = new List<eEntityType>() { eEntityType.Supplier };

                // The four multi-select lists are filled only on the first load. Their selections
                // come back through postback and are read with GetSelectedOptions.
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, availableDocumentTypes, false, true);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);
            }

            // Help lists are re-attached to their textboxes on every request, postbacks included.
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // When the currency-to-use value is 1, the user may type or pick a currency code. Any
            // other value locks the box to the local currency code saved in view state. runRpt
            // later reads txtCurrencyCode.Text as the target currency whenever the local currency
            // is not chosen.
            if (System.Convert.ToByte(ddlCurrencyToUse.SelectedValue) == 1)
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

            // The Escape key closes the window, using the same script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Each multi-select gets its own startup script key, so that all four initialisation
            // scripts are registered and none of them replaces another.
            string dropdownListClientScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", dropdownListClientScript, true);

            dropdownListClientScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", dropdownListClientScript, true);

            dropdownListClientScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", dropdownListClientScript, true);

            dropdownListClientScript = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, GetType(), "PaymentConditionsDropdownInitScript", dropdownListClientScript, true);
        }
        #endregion

        #region Run Report
        /// <summary>
        /// This method runs the report with all filters active
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Runs on the worker thread. It applies default ranges, builds and filters the
            // document query, groups it per supplier, loads the layout, binds the data, sets the
            // labels and the filter description, and runs the report. Exceptions are left to the
            // caller, ProcessReport.
            wucMessagePanel1.ClearMessage();

            //validating variable values
            if (String.IsNullOrEmpty(warehouseFromCode))
                warehouseFromCode = "0";
            // Empty bounds get the same wide defaults that BindReport writes. The range filters
            // below compare against these exact strings, so the defaults here and the checks there
            // must stay the same. An empty userFromCode needs no default, because string.Compare
            // ranks any non-null code at or above the empty string.
            if (string.IsNullOrEmpty(warehouseToCode))
                warehouseToCode = "9999";
            if (string.IsNullOrEmpty(entityFromCode))
                entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode))
                entityToCode = "9999999";
            if (String.IsNullOrEmpty(terminalFromCode))
                terminalFromCode = "0";
            if (String.IsNullOrEmpty(terminalToCode))
                terminalToCode = "9999";
            if (String.IsNullOrEmpty(userToCode))
                userToCode = "ZZZZZZZZZZ";
            if (String.IsNullOrEmpty(currencyToCode))
                currencyToCode = "ZZZ";

            // Amounts are converted to reportCurrency: the local currency, or the currency whose
            // code is in txtCurrencyCode.
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            Currency reportCurrency;
            if (currencyToUse == Web.ReportTools.eCurrencyToUse.localCurrency)
            {
                reportCurrency = localCurrency;
            }
            else
            {
                reportCurrency = bfCurrency.GetCurrencyFromCode(txtCurrencyCode.Text);
            }
            // Does every currency conversion in the projection below.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);

            // Base query: documents dated from fromDate up to but not including toDate, with
            // transaction type 0, entity type Supplier, closed, not deleted, and internal type
            // other than 1. The projection converts totals and liquidated amounts from the
            // document currency, and the entity balance and credit limit from the local currency,
            // into reportCurrency. When due dates are chosen, DocumentDate becomes the due date,
            // falling back to the document date if none is set. Distinct collapses identical
            // projected rows so that each one is aged only once.
            var documentDetailsInfo = reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                .Where(vrdh => 
                    vrdh.DocumentDate >= fromDate && 
                    vrdh.DocumentDate < toDate && 
                    vrdh.TransactionType == 0 &&
                    vrdh.EntityType == (byte)eEntityType.Supplier &&
                    vrdh.IsClosed == true && 
                    vrdh.IsDeleted == false &&
                    vrdh.InternalType != 1)
                .Select(vrdh => new { vrdh, documentCurrency = bfCurrency.GetCurrencyInfo(vrdh.DocumentCurrencyID) })
                .Select(ds => new
                {
                    DocumentID = ds.vrdh.DocumentHeaderID,
                    DocumentCode = ds.vrdh.DocumentTypeCode != null ? ds.vrdh.DocumentTypeCode : "",
                    DocumentDate = dateToUse == Web.ReportTools.eDateToUse.DocumentDate ? ds.vrdh.DocumentDate : (ds.vrdh.DocumentDueDate == null ? ds.vrdh.DocumentDate : (DateTime)ds.vrdh.DocumentDueDate),
                    UserCode = ds.vrdh.UserCode,
                    IsClosed = ds.vrdh.IsClosed,
                    IsDeleted = ds.vrdh.IsDeleted,
                    WarehouseSourceCode = ds.vrdh.WarehouseSourceCode,
                    TerminalCode = ds.vrdh.TerminalCode,
                    EntityCode = ds.vrdh.EntityCode != null ? (int)ds.vrdh.EntityCode : 0,
                    EntityName = ds.vrdh.EntityName != null ? ds.vrdh.EntityName : "",
                    EntityTaxPayerNumber = ds.vrdh.EntityTaxPayerID != null ? ds.vrdh.EntityTaxPayerID : "",
                    EntityBalance = bfCalculation.ConvertCurrency(localCurrency, 
                        (ds.vrdh.EntityTotalDebit != null ? (decimal)ds.vrdh.EntityTotalDebit : 0) - 
                        (ds.vrdh.EntityTotalCredit != null ? (decimal)ds.vrdh.EntityTotalCredit : 0), 
                        reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase),
                    EntityPhone = ds.vrdh.EntityPhone != null ? Encryption.GenericDecryptWithKey(ds.vrdh.EntityPhone) : "",
                    DocumentTransactionType = ds.vrdh.TransactionType,
                    EntityType = ds.vrdh.EntityType,
                    TriangulationCurrencyPrice = ds.vrdh.TriangulationCurrencyPrice,
                    Total = bfCalculation.ConvertCurrency(ds.documentCurrency, 
                        ds.vrdh.Total, 
                        reportCurrency, 
                        eCurrencyRoundType.Document, 
                        eCurrencyPriceType.Purchase, 
                        ds.vrdh.TriangulationCurrencyPrice, 
                        ds.vrdh.TriangulationCurrencyPrice),
                    TotalLiquidated = bfCalculation.ConvertCurrency(ds.documentCurrency, 
                        ds.vrdh.TotalLiquidated, 
                        reportCurrency, 
                        eCurrencyRoundType.Document, 
                        eCurrencyPriceType.Purchase, 
                        ds.vrdh.TriangulationCurrencyPrice, 
                        ds.vrdh.TriangulationCurrencyPrice),
                    ReportOperationType = ds.vrdh.ReportOperationType,
                    CurrencyCode = ds.vrdh.CurrencyCode,
                    DocumentCurrencyID = ds.vrdh.DocumentCurrencyID,
                    PaymentConditionCode = ds.vrdh.PaymentConditionCode != null ? ds.vrdh.PaymentConditionCode : "",
                    ShippingTypeCode = ds.vrdh.ShippingTypeCode != null ? ds.vrdh.ShippingTypeCode : "",
                    DocumentTypeID = ds.vrdh.DocumentTypeID,
                    TransactionType = ds.vrdh.TransactionType,
                    InternalType = ds.vrdh.InternalType,
                    DocumentTypeSAFTCode = ds.vrdh.DocumentTypeSAFTCode,
                    EntityCreditLimit = bfCalculation.ConvertCurrency(localCurrency, ds.vrdh.EntityCreditLimit != null ? (decimal)ds.vrdh.EntityCreditLimit : 0,
                        reportCurrency, 
                        eCurrencyRoundType.Document, 
                        eCurrencyPriceType.Purchase)
                })
                .Distinct();

          
            // In GetSelectedOptions results, Item1 is the list of selected codes. When Item2 is
            // true the filter is skipped. Otherwise only rows whose code is in Item1 are kept.
            var selectedPaymentConditions = bfReports.GetSelectedOptions(ddlPaymentConditions, false);
            if (!selectedPaymentConditions.Item2)
                documentDetailsInfo = documentDetailsInfo.Where(ds => selectedPaymentConditions.Item1.Contains(ds.PaymentConditionCode));

            // Numeric range filters are added only when a bound differs from its default. The text
            // codes are converted to int inside each predicate, so a non-numeric code throws when
            // the query runs, and runRpt's caller logs it.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                documentDetailsInfo = documentDetailsInfo.Where(ds => ds.WarehouseSourceCode >= Convert.ToInt32(warehouseFromCode) && ds.WarehouseSourceCode <= Convert.ToInt32(warehouseToCode));
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                documentDetailsInfo = documentDetailsInfo.Where(ds => ds.TerminalCode >= Convert.ToInt32(terminalFromCode) && ds.TerminalCode <= Convert.ToInt32(terminalToCode));
            }
            // Documents without an entity code were projected to 0, so they fall inside any range
            // that starts at 0.
            if (entityFromCode != "0" || entityToCode != "9999999")
            {
                documentDetailsInfo = documentDetailsInfo.Where(ds => ds.EntityCode >= Convert.ToInt32(entityFromCode) && ds.EntityCode <= Convert.ToInt32(entityToCode));
            }
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.Item2)
                documentDetailsInfo = documentDetailsInfo.Where(ds => selectedShippingTypes.Item1.Contains(ds.ShippingTypeCode));

            // Unlike the other lists, the document-type filter is applied whatever Item2 is, so
            // only selected document type codes are kept.
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            documentDetailsInfo = documentDetailsInfo.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));

            // User codes are filtered as an inclusive string range. Codes that sort after the
            // default upper bound pass only if the user widens that bound.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                documentDetailsInfo = documentDetailsInfo.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }

            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
                documentDetailsInfo = documentDetailsInfo.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            
            // The query executes here. Each row passes its amounts and operation sign to
            // AddEntityValues, together with the date chosen by dateToUse, which decides the age
            // bucket.
            foreach (var documentInfo in documentDetailsInfo)
            {
                AddEntityValues(new cBalanceAntiquity()
                {
                    EntityCode = documentInfo.EntityCode,
                    EntityName = documentInfo.EntityName,
                    EntityTaxPayerNumber = documentInfo.EntityTaxPayerNumber,
                    EntityBalance = documentInfo.EntityBalance,
                    EntityCreditLimit = documentInfo.EntityCreditLimit,
                    EntityPhone = documentInfo.EntityPhone,
                    documentTotal = documentInfo.Total,
                    documentTotalLiquidated = documentInfo.TotalLiquidated,
                }, documentInfo.ReportOperationType, documentInfo.DocumentDate);
            }

            // The custom layout is loaded when the custom report dropdown value is 1. Otherwise
            // the standard layout is used.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));

            // The printer name is cleared before binding, and printing later goes to the
            // terminal's report printer given in ProcessReport.
            rpt.Document.Printer.PrinterName = "";

            // Sorts the suppliers by code or by name. When zero balances are hidden, suppliers
            // whose EntityBalance is exactly 0 are dropped, whatever their bucket totals are.
            if (showZeroBalance)
            {
                if (System.Convert.ToByte(ddlOrder.SelectedValue) == (int)eOrderBy.Code)
                {
                    rpt.DataSource = dicBalanceAntiquity.Values.OrderBy(e => e.EntityCode).ToList();
                }
                else if (System.Convert.ToByte(ddlOrder.SelectedValue) == (int)eOrderBy.Name)
                {
                    rpt.DataSource = dicBalanceAntiquity.Values.OrderBy(e => e.EntityName).ToList();
                }
            }
            else
            {
                if (System.Convert.ToByte(ddlOrder.SelectedValue) == (int)eOrderBy.Code)
                {
                    rpt.DataSource = dicBalanceAntiquity.Values.OrderBy(e => e.EntityCode).Where(e => e.EntityBalance != 0).ToList();
                }
                else if (System.Convert.ToByte(ddlOrder.SelectedValue) == (int)eOrderBy.Name)
                {
                    rpt.DataSource = dicBalanceAntiquity.Values.OrderBy(e => e.EntityName).Where(e => e.EntityBalance != 0).ToList();
                }
            }

            // The report restarts after its data source has been replaced, before its labels are
            // set and it runs.
            rpt.Restart();
            
            // Applies the translated resource strings to the layout's controls.
            ResourceTools.SetResource(Resource, rpt);
            
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblShowCreditLimit", showCreditLimit.ToString());
            // Column headers follow the same boundaries as AddEntityValues. With thresholds 30,
            // 60, 90, 120 and 150 they read "0 - 29", "30 - 59", "60 - 89", "90 - 119", "120 -
            // 149" and "150+".
            ReportMethod.SetReportLabelContent(rpt, "lblBalanceAntiquity0", "0 - " + (balanceAntiquityDays0 - 1).ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblBalanceAntiquity1", balanceAntiquityDays0.ToString() + " - " + (balanceAntiquityDays1 - 1).ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblBalanceAntiquity2", (balanceAntiquityDays1).ToString() + " - " + (balanceAntiquityDays2 - 1).ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblBalanceAntiquity3", (balanceAntiquityDays2).ToString() + " - " + (balanceAntiquityDays3 - 1).ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblBalanceAntiquity4", (balanceAntiquityDays3).ToString() + " - " + (balanceAntiquityDays4 - 1).ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblBalanceAntiquity5", (balanceAntiquityDays4).ToString() + "+");
            
            // Rebuilds the filter description printed on the report, one line per filter, from the
            // values after defaults were applied. Currency lines appear only under the transaction
            // currencies license option, the same condition that hides their rows in Page_Load.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            string paymentConditions = bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + paymentConditions);
            string shippingTypes = bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + shippingTypes);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + entityFromCode + " " + Resource.GetString("ReportToSupplier") + " " + entityToCode);
            string documentTypes = bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + documentTypes);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionCurrencies }))
            {
                string selectedCurrencies = bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + selectedCurrencies);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == Web.ReportTools.eCurrencyToUse.localCurrency ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShowZeroBalance") + ": " + (showZeroBalance ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDateToUse") + ": " + (dateToUse == Web.ReportTools.eDateToUse.DocumentDate ? Resource.GetString("DocumentBalanceAntiquityDocumentDate") : Resource.GetString("DocumentBalanceAntiquityDueDate")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShowCreditLimit") + ": " + (showCreditLimit ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + (System.Convert.ToByte(ddlOrder.SelectedValue) == (int)eOrderBy.Code ? Resource.GetString("ReportOrderByCode") : Resource.GetString("ReportOrderByName")));
            // Adds a note when the data came from the read-only database picked in ProcessReport.
            if (IsReadOnlyDatabase(reportCompanyDatabase)) { ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase")); }
            ReportMethod.ApplyDynamicQuery(rpt, null, null);

            // Renders the report so that ProcessReport can then print or export it.
            rpt.Run(false);
        }

        /// <summary>
        /// Merges one document into its supplier's totals. The first document seen for a supplier
        /// sets the name, tax number, phone, balance and credit limit, and later documents only
        /// change the age buckets. The unpaid amount is the document total minus its liquidated
        /// part. A "+" document adds it and a "-" document subtracts it. Any other sign leaves the
        /// buckets unchanged, but the supplier is still added with its first values.
        /// </summary>
        private void AddEntityValues(cBalanceAntiquity documentBalanceAntiquity, string ReportOperationType, DateTime documentDate)
        {
            cBalanceAntiquity balanceAntiquity = null;
            bool addNew = false;

            // A supplier missing from the dictionary gets a fresh row with every bucket at zero.
            // It is added only at the end, after its first bucket update.
            dicBalanceAntiquity.TryGetValue(documentBalanceAntiquity.EntityCode, out balanceAntiquity);
            if (balanceAntiquity == null)
            {
                addNew = true;
                balanceAntiquity = new cBalanceAntiquity()
                {
                    EntityCode = documentBalanceAntiquity.EntityCode,
                    EntityName = documentBalanceAntiquity.EntityName,
                    EntityTaxPayerNumber = documentBalanceAntiquity.EntityTaxPayerNumber,
                    EntityBalance = documentBalanceAntiquity.EntityBalance,
                    EntityCreditLimit = documentBalanceAntiquity.EntityCreditLimit,
                    EntityPhone = documentBalanceAntiquity.EntityPhone
                };
            }

            // Age in days, which may be fractional if the dates carry a time. A date after today
            // gives a negative age, and with positive thresholds it matches no bucket.
            var days = (todayDate - documentDate).TotalDays;
            // Example with thresholds 30, 60, 90, 120 and 150: a "+" document with total 500 and
            // 200 liquidated, dated 45 days before today, meets 45 >= 30 and 45 < 60, so
            // BalanceAntiquity1 grows by 300. With ascending thresholds, at most one condition
            // holds.
            if (ReportOperationType == "+")
            {
                if (days >= 0 && days < balanceAntiquityDays0) { balanceAntiquity.BalanceAntiquity0 += documentBalanceAntiquity.documentTotal - documentBalanceAntiquity.documentTotalLiquidated; }
                if (days >= balanceAntiquityDays0 && days < balanceAntiquityDays1) { balanceAntiquity.BalanceAntiquity1 += documentBalanceAntiquity.documentTotal - documentBalanceAntiquity.documentTotalLiquidated; }
                if (days >= balanceAntiquityDays1 && days < balanceAntiquityDays2) { balanceAntiquity.BalanceAntiquity2 += documentBalanceAntiquity.documentTotal - documentBalanceAntiquity.documentTotalLiquidated; }
                if (days >= balanceAntiquityDays2 && days < balanceAntiquityDays3) { balanceAntiquity.BalanceAntiquity3 += documentBalanceAntiquity.documentTotal - documentBalanceAntiquity.documentTotalLiquidated; }
                if (days >= balanceAntiquityDays3 && days < balanceAntiquityDays4) { balanceAntiquity.BalanceAntiquity4 += documentBalanceAntiquity.documentTotal - documentBalanceAntiquity.documentTotalLiquidated; }
                if (days >= balanceAntiquityDays4) { balanceAntiquity.BalanceAntiquity5 += documentBalanceAntiquity.documentTotal - documentBalanceAntiquity.documentTotalLiquidated; }
            }
            else if (ReportOperationType == "-")
            {
                // Same buckets with the sign reversed. Example: a "-" document of 100 with nothing
                // liquidated, dated 10 days ago, lowers BalanceAntiquity0 by 100.
                if (days >= 0 && days < balanceAntiquityDays0) { balanceAntiquity.BalanceAntiquity0 -= documentBalanceAntiquity.documentTotal - documentBalanceAntiquity.documentTotalLiquidated; }
                if (days >= balanceAntiquityDays0 && days < balanceAntiquityDays1) { balanceAntiquity.BalanceAntiquity1 -= documentBalanceAntiquity.documentTotal - documentBalanceAntiquity.documentTotalLiquidated; }
                if (days >= balanceAntiquityDays1 && days < balanceAntiquityDays2) { balanceAntiquity.BalanceAntiquity2 -= documentBalanceAntiquity.documentTotal - documentBalanceAntiquity.documentTotalLiquidated; }
                if (days >= balanceAntiquityDays2 && days < balanceAntiquityDays3) { balanceAntiquity.BalanceAntiquity3 -= documentBalanceAntiquity.documentTotal - documentBalanceAntiquity.documentTotalLiquidated; }
                if (days >= balanceAntiquityDays3 && days < balanceAntiquityDays4) { balanceAntiquity.BalanceAntiquity4 -= documentBalanceAntiquity.documentTotal - documentBalanceAntiquity.documentTotalLiquidated; }
                if (days >= balanceAntiquityDays4) { balanceAntiquity.BalanceAntiquity5 -= documentBalanceAntiquity.documentTotal - documentBalanceAntiquity.documentTotalLiquidated; }
            }

            // New supplier rows are stored only here, so the dictionary holds one row per entity
            // code, with all bucket changes already applied.
            if (addNew)
            {
                dicBalanceAntiquity.Add((documentBalanceAntiquity.EntityCode), balanceAntiquity);
            }
        }
        #endregion

        #region Event methods

        /// <summary>
        /// Initializates wucButton control
        /// </summary>
        /// <param name="command">Confirm or Cancel</param>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Conditions are checked left to right and stop at the first invalid multi-select, so
            // later lists are not checked in that click. The report starts only after all four
            // pass.
            if (command == "Confirm" && 
                bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && 
                bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) &&
                bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes) &&
                bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions))
            {
                // Shows the progress box in the browser, and the worker thread then updates it
                // through ProgressBox.SetInfo.
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                // Saved before the thread starts, so that ProcessReport and its error logging use
                // this request's details.
                PageRequest = Page.Request;
                // The report runs off the request thread, and ProcessReport reports its progress,
                // errors and closing through the progress box.
                Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
            }
        }

        /// <summary>
        /// Worker that runs the report in two progress steps (preparing, then printing or
        /// exporting). It copies every filter control into fields, runs runRpt against a read-only
        /// database chosen by the end date, and then prints or exports. It logs any failure and
        /// tells the progress box to close, to show an error, or to run the script that opens the
        /// result window.
        /// </summary>
        private void ProcessReport()
        {
            string OpenWindowScript = "";

            // Step 0 of 2: preparing. The progress box stays open while runRpt works.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            //get the dates, warehouses, suppliers, terminals, users and currency chosen by the user
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, System.Data.SqlTypes.SqlDateTime.MinValue.Value).Value;
            // The fallback for the end date is one day before SqlDateTime's maximum, so adding one
            // day stays in range. Example: an end date of 31 March gives toDate 1 April 00:00, so
            // runRpt keeps documents dated before 1 April.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, System.Data.SqlTypes.SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            entityFromCode = txtEntityFromCode.Text;
            entityToCode = txtEntityToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            // The dropdown values are cast straight to the enums, so each option value must be a
            // valid numeric value of its enum.
            currencyToUse = (Web.ReportTools.eCurrencyToUse)System.Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            dateToUse = (Web.ReportTools.eDateToUse)System.Convert.ToByte(ddlDateToUse.SelectedValue);
            showZeroBalance = cbShowZeroBalance.Checked;
            showCreditLimit = cbShowCreditLimit.Checked;

            // Increases the run counter used by the export window name and the export call below.
            this.ViewState["purchasesDocumentBalanceAntiquityWindowID"] = (int)this.ViewState["purchasesDocumentBalanceAntiquityWindowID"] + 1;
            
            //Run the report
            DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));
            // A failure from runRpt is stored, not thrown, so the progress box can be switched to
            // an error state and the exception logged.
            Exception runRptException = null;
            try { runRpt(reportCompanyDatabase); }
            catch (Exception e)
            {
                runRptException = e;
            }

            // Step 1 of 2: printing or exporting.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (runRptException == null)
            {
                Exception exportException = null;
                // The Printer choice prints to the terminal's report printer. Every other choice
                // exports in the selected format, which also sets the file name used for the
                // result window.
                if (System.Convert.ToByte(ddlSendTo.SelectedValue) == (int)eReportSendTo.Printer)
                {
                    exportException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exportException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)System.Convert.ToByte(ddlSendTo.SelectedValue), (Web.ReportTools.eDocumentFormat)System.Convert.ToByte(ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["purchasesDocumentBalanceAntiquityWindowID"]);
                    if (exportException == null)
                    {
                        // Builds the script that opens the exported file in a window named from
                        // the report name and the run counter, so each run gets its own window.
                        OpenWindowScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, $"ViewReport{report}{this.ViewState["purchasesDocumentBalanceAntiquityWindowID"]}", $"|{nameof(PurchasesDocumentBalanceAntiquity)}Report", ReportMethod.FullHTTPExportFilename, false, null));
                    }
                }

                // clean resources
                rpt.Dispose();
                // From here on, rpt and ReportMethod are null, so nothing later in this method may
                // use them.
                rpt = null;
                ReportMethod = null;

                // A failed export or print is logged, and the progress box shows a printer error
                // or a running error depending on the send-to choice.
                if (exportException != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, exportException.Message, Global.GetFormatedException(exportException, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, ((System.Convert.ToByte(ddlSendTo.SelectedValue) == (int)eReportSendTo.Printer) ?
                        Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning")), false, false);
                    return;
                }
            }
            else
            {
                // Failures while building or running the report are logged with the request
                // captured at Confirm, and shown as a running error.
                LogTools.Add(LogTools.eType.FatalError, runRptException.Message, Global.GetFormatedException(runRptException, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // When an export produced a window script, the progress box runs it and closes.
            // Printing leaves the script empty, so the box just closes.
            if (!string.IsNullOrEmpty(OpenWindowScript))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, OpenWindowScript);
                return;
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resizes the form window and updates the export row and document-type dropdown to
            // match the send-to choice.
            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(580, 450, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)System.Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        #endregion

        #region Load methods

        /// <summary>
        /// Sets the textbox defaults that runRpt uses as "no filter": 0–9999 for warehouses and
        /// terminals, 0–9999999 for entities, and empty to ZZZZZZZZZZ for users.
        /// </summary>
        private void BindReport()
        {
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
        /// <summary>
        /// Row bound to the report. One instance carries a single document's data into
        /// AddEntityValues, and another holds a supplier's totals in dicBalanceAntiquity.
        /// BalanceAntiquity0 to BalanceAntiquity5 follow the same order as the column labels set in
        /// runRpt.
        /// </summary>
        private class cBalanceAntiquity
        {
            public int EntityCode { get; set; }
            public string EntityName { get; set; }
            public string EntityPhone { get; set; }
            public String EntityTaxPayerNumber { get; set; }
            public Decimal EntityBalance { get; set; }
            public Decimal EntityCreditLimit { get; set; }
            public Decimal BalanceAntiquity0 { get; set; }
            public Decimal BalanceAntiquity1 { get; set; }
            public Decimal BalanceAntiquity2 { get; set; }
            public Decimal BalanceAntiquity3 { get; set; }
            public Decimal BalanceAntiquity4 { get; set; }
            public Decimal BalanceAntiquity5 { get; set; }
            /// <summary>
            /// These two carry one document's converted total and liquidated amount into
            /// AddEntityValues. Supplier rows never set them, so they stay zero in the report data.
            /// </summary>
            public Decimal documentTotal { get; set; }
            public Decimal documentTotalLiquidated { get; set; }
        }
    }
}
