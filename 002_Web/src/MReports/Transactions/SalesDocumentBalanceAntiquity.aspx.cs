/*
 * Builds a customer balance aging report from the filters a user enters on this page, then prints
 * it or exports it to a file or screen window. Page_Load runs on every request and loads the aging
 * day thresholds, the working date and the report helper that later steps rely on. The Confirm
 * handler validates the multi-select filters and starts ProcessReport on a new thread.
 * ProcessReport copies the control values into the private fields, and runRpt reads those fields
 * to query closed customer document headers, convert amounts to the report currency and narrow the
 * rows. AddEntityValues then folds each document's open amount into one aggregate per customer in
 * dicBalanceAntiquity, split into six age buckets, and that collection becomes the report's data
 * source.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.ReportTools;
using DorneTia;
using Web.WebUserControls;
#endregion

namespace Web.MReports.Transactions
{
    public partial class SalesDocumentBalanceAntiquity : WebUIBasePage
    {
        #region Fields

        /// <summary>
        /// Report instance that runRpt loads with a layout, fills and runs. ProcessReport disposes
        /// it and sets it to null once output is done.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        private ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Report name used to find the layout file, to check for a company-specific custom layout,
        /// and to name the export and its viewer window.
        /// </summary>
        private string report = "SalesDocumentBalanceAntiquity";
        private BusinessFunctions.BFReports bfReports;

        /// <summary>
        /// Range bounds are copied from the text boxes in ProcessReport. runRpt replaces empty ones
        /// with the same defaults BindReport puts in the boxes, and a bound still equal to its
        /// default adds no filter.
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
        /// fromDate is an inclusive lower bound. toDate is exclusive, because ProcessReport sets it
        /// to one day after the entered end date.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;

        /// <summary>
        /// Chooses whether a document's age is measured from its document date or from its due
        /// date. The date range filter always uses the document date.
        /// </summary>
        private eDateToUse dateToUse = eDateToUse.DocumentDate;

        private eCurrencyToUse currencyToUse = eCurrencyToUse.Local;

        private string currencyCode = "";

        private bool showZeroBalance = true;

        private bool showCreditLimit = true;

        /// <summary>
        /// Working date that every document's age is measured against. It is refreshed on every
        /// Page_Load.
        /// </summary>
        private DateTime todayDate;

        /// <summary>
        /// Day thresholds for the age buckets, which the bucket tests and labels treat as
        /// increasing. For example, thresholds 30, 60, 90, 120 and 180 give the buckets 0-29,
        /// 30-59, 60-89, 90-119, 120-179 and 180 or more.
        /// </summary>
        private int balanceAntiquityDays0;

        private int balanceAntiquityDays1;

        private int balanceAntiquityDays2;

        private int balanceAntiquityDays3;

        private int balanceAntiquityDays4;

        /// <summary>
        /// Request captured on the request thread so that the background ProcessReport can pass it
        /// to Global.GetFormatedException when it logs a failure.
        /// </summary>
        private HttpRequest PageRequest;

        /// <summary>
        /// Aggregates keyed by entity code, one per customer. AddEntityValues fills it and runRpt
        /// binds its values to the report.
        /// </summary>
        Dictionary<int, cBalanceAntiquity> dicBalanceAntiquity = new Dictionary<int, cBalanceAntiquity>();
        #endregion

        #region Page Base
        public override string PageOptionID { get { return "reportTransactionsSalesBalanceAntiquity"; } }

        /// <summary>
        /// Wires the Confirm button to wucButton_OnCommand on every request, so the click event is
        /// raised on postback. It also registers the progress box script that the background run
        /// updates.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Runs on every request and loads the thresholds, helper and working date that the report
        /// run needs. Defaults and option lists are filled only on the first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            balanceAntiquityDays0 = generalConfiguration.BalanceAntiquity0;
            balanceAntiquityDays1 = generalConfiguration.BalanceAntiquity1;
            balanceAntiquityDays2 = generalConfiguration.BalanceAntiquity2;
            balanceAntiquityDays3 = generalConfiguration.BalanceAntiquity3;
            balanceAntiquityDays4 = generalConfiguration.BalanceAntiquity4;

            bfReports = new BusinessFunctions.BFReports(CompanyDatabase, Resource);

            todayDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            // First request only: defaults, dropdown contents and visibility are set here and then
            // kept in view state across postbacks.
            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without the transaction currencies license, the currency rows are hidden. runRpt
                // likewise leaves the currency filters out of the header summary in that case.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(
                    cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The printer destination is offered only when the application is not running in
                // the SaaS model.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();

                cbShowZeroBalance.Checked = true;

                cbShowCreditLimit.Checked = true;

                // Per-page run counter, incremented by each ProcessReport. Its value is appended
                // to the export and window names so each run opens its own viewer window.
                ViewState["salesDocumentBalanceAntiquityWindowID"] = 0;

                // Default date range runs from 1 January of the working date's year to the working
                // date.
                txtFromDate.Text = new DateTime(todayDate.Year, 1, 1).ToShortDateString();
                txtToDate.Text = todayDate.ToShortDateString();

                // The layout choice row is shown only when a custom report file exists. runRpt
                // picks the custom layout when the dropdown's selected value is 1.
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

                HtmlImage hi = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (hi != null)
                    hi.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // Local currency code cached in view state. On later requests it is written back
                // into the currency box whenever the currency choice is not Other.
                ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called with null arguments to apply the window size and export options that
                // match the Screen default.
                ddlSendTo_SelectedIndexChanged(null, null);

                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);

                // Document type options are limited to those for customer entities.
                List<eEntityType> list = new List<eEntityType> { eEntityType.Customer };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType,
                    CurrentSession.CompanyCertificationCountry, list, true, false);

                bfReports.FillCurrencySelectOptions(ddlCurrencies);

                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);

            }

            // Help lists are registered on every request, postbacks included, so the lookups keep
            // working after a round trip.
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);

            RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);

            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);


            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);
            // The currency code box can be edited only when the currency choice is Other.
            // Otherwise it is reset to the local code on every request, so runRpt and the header
            // summary see the local code.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)eCurrencyToUse.Other)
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

            // Registo da Ação onEscape
            OverrideFormKeyEscape(Window.GetCloseScript());

            // The client scripts that turn the four dropdowns into multi-selects are registered on
            // every request, including partial postbacks.
            string documentTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", documentTypesDropdownInitScript, true);

            string currenciesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", currenciesDropdownInitScript, true);

            string shippingTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", shippingTypesDropdownInitScript, true);

            string paymentConditionsDropdownInitScript = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, GetType(), "PaymentConditionsDropdownInitScript", paymentConditionsDropdownInitScript, true);

        }
        #endregion

        #region Run Report

        /// <summary>
        /// Called from ProcessReport after the filter fields are set. It works against the database
        /// passed in, fills dicBalanceAntiquity, configures the report labels and header summary,
        /// and finally runs the report.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            wucMessagePanel1.ClearMessage();

            // These defaults match the BindReport values and the later comparisons, so an empty
            // box behaves like an untouched one and adds no filter.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";

            if (string.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";

            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";

            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            
            // The local currency is the source for entity balance and credit limit conversion, and
            // its decimal count sets the value format. reportCurrency is the target of every
            // conversion, and it comes from the typed code when the choice is Other.
            var bfCurrency = new BFCurrency(reportCompanyDatabase);
            var localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            Currency reportCurrency;
            if (currencyToUse == eCurrencyToUse.Local)
                reportCurrency = localCurrency;
            else
                reportCurrency = bfCurrency.GetCurrencyFromCode(txtCurrencyCode.Text);

            var bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);

            // Base rows are document headers dated in [fromDate, toDate) that match the fixed
            // transaction and internal type values, belong to customers, are not deleted and are
            // closed. Each row's document currency is looked up so its totals can be converted.
            var documentHeaders = (from vrdh in reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                                  where vrdh.DocumentDate >= fromDate
                                  && vrdh.DocumentDate < toDate
                                    && vrdh.TransactionType == 0 
                                    && vrdh.EntityType == (int)eEntityType.Customer
                                    && vrdh.IsDeleted == false
                                    && vrdh.InternalType != 1 
                                    && vrdh.IsClosed == true
                                  select new { vrdh, documentCurrency = bfCurrency.GetCurrencyInfo(vrdh.DocumentCurrencyID) } into ds
                                  select new
                                  {
                                      // In due-date mode a header with no due date falls back to
                                      // its document date. Amounts are converted to the report
                                      // currency. For example, an entity debit of 500 and credit
                                      // of 200 give an EntityBalance of 300 before conversion.
                                      // Distinct removes rows whose projected values are
                                      // identical.
                                      DocumentID = ds.vrdh.DocumentHeaderID,
                                      DocumentCode = ds.vrdh.DocumentTypeCode,
                                      DocumentDate = dateToUse == eDateToUse.DocumentDate ? ds.vrdh.DocumentDate :
                                          (ds.vrdh.DocumentDueDate == null ? ds.vrdh.DocumentDate : (DateTime)ds.vrdh.DocumentDueDate),
                                      ds.vrdh.UserCode,
                                      ds.vrdh.IsClosed,
                                      ds.vrdh.IsDeleted,
                                      ds.vrdh.WarehouseSourceCode,
                                      ds.vrdh.TerminalCode,
                                      EntityCode = ds.vrdh.EntityCode ?? 0,
                                      EntityName = ds.vrdh.EntityName ?? "",
                                      EntityZipCode = ds.vrdh.EntityZipCode ?? "",
                                      EntityLocation = ds.vrdh.EntityLocation ?? "",
                                      EntityCountryCode = ds.vrdh.EntityCountryCode ?? "",
                                      EntityCountryDesignation = ds.vrdh.EntityCountryDesignation ?? "",
                                      EntityPhone = ds.vrdh.EntityPhone != null ? Encryption.GenericDecryptWithKey(ds.vrdh.EntityPhone) : "",
                                      EntityTaxPayerNumber = ds.vrdh.EntityTaxPayerID ?? "",
                                      DocumentTransactionType = ds.vrdh.TransactionType,
                                      EntityType = ds.vrdh.EntityType,
                                      EntityBalance = bfCalculation.ConvertCurrency(localCurrency, (ds.vrdh.EntityTotalDebit ?? 0m) - (ds.vrdh.EntityTotalCredit ?? 0m), reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale),
                                      Total = bfCalculation.ConvertCurrency(ds.documentCurrency, ds.vrdh.Total, reportCurrency, eCurrencyRoundType.Document,
                                      eCurrencyPriceType.Sale, ds.vrdh.TriangulationCurrencyPrice, ds.vrdh.TriangulationCurrencyPrice),
                                      TotalLiquidated = bfCalculation.ConvertCurrency(ds.documentCurrency, ds.vrdh.TotalLiquidated, reportCurrency, eCurrencyRoundType.Document,
                                      eCurrencyPriceType.Sale, ds.vrdh.TriangulationCurrencyPrice, ds.vrdh.TriangulationCurrencyPrice),
                                      ReportOperationType = ds.vrdh.ReportOperationType,
                                      CurrencyCode = ds.vrdh.CurrencyCode ?? "",
                                      DocumentCurrencyID = ds.vrdh.DocumentCurrencyID,
                                      TriangulationCurrencyPrice = ds.vrdh.TriangulationCurrencyPrice ,
                                      PaymentConditionCode = ds.vrdh.PaymentConditionCode ?? "",
                                      ShippingTypeCode = ds.vrdh.ShippingTypeCode ?? "",
                                      ds.vrdh.DocumentTypeID,
                                      ds.vrdh.TransactionType,
                                      ds.vrdh.InternalType,
                                      ds.vrdh.DocumentTypeSAFTCode,
                                      EntityCreditLimit = bfCalculation.ConvertCurrency(localCurrency, ds.vrdh.EntityCreditLimit ?? 0, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale)
                                  }).Distinct();

            (List<string>, bool) selectedPaymentConditions = bfReports.GetSelectedOptions(ddlPaymentConditions, false);
            // GetSelectedOptions returns the selected codes and a flag. When the flag is false,
            // only rows whose code is in the list are kept; when it is true, no filter is applied.
            // The same pattern is used for shipping types and currencies.
            if (!selectedPaymentConditions.Item2)
            {
                documentHeaders = documentHeaders.Where(ds => selectedPaymentConditions.Item1.Contains(ds.PaymentConditionCode));
            }

            // Bounds are parsed with Convert.ToInt32, which throws on non-numeric text. That
            // exception reaches ProcessReport's catch and is reported as a run error. Both bounds
            // are inclusive.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                documentHeaders = documentHeaders.Where(ds => ds.WarehouseSourceCode >= Convert.ToInt32(warehouseFromCode) && ds.WarehouseSourceCode <= Convert.ToInt32(warehouseToCode));
            }

            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                documentHeaders = documentHeaders.Where(ds => ds.TerminalCode >= Convert.ToInt32(terminalFromCode) && ds.TerminalCode <= Convert.ToInt32(terminalToCode));
            }

            if (entityFromCode != "0" || entityToCode != "9999999")
            {
                documentHeaders = documentHeaders.Where(ds => ds.EntityCode >= Convert.ToInt32(entityFromCode) && ds.EntityCode <= Convert.ToInt32(entityToCode));
            }

            (List<string>, bool) selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.Item2)
            {
                documentHeaders = documentHeaders.Where(ds => selectedShippingTypes.Item1.Contains(ds.ShippingTypeCode));
            }

            (List<string>, bool) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // The document type filter is applied whatever the flag says. The Confirm handler has
            // already checked this selection with SelectionIsValid.
            documentHeaders = documentHeaders.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));

            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                // Inclusive user code range, compared with string.Compare, which uses the current
                // culture's ordering.
                documentHeaders = documentHeaders.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }

            (List<string>, bool) selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                documentHeaders = documentHeaders.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // Enumerating the query is what executes it. Each resulting row is passed to
            // AddEntityValues as a single-document carrier together with its operation sign and
            // its aging date.
            foreach (var k in documentHeaders)
            {
                AddEntityValues(new cBalanceAntiquity
                {
                    EntityCode = k.EntityCode,
                    EntityName = k.EntityName,
                    EntityTaxPayerNumber = k.EntityTaxPayerNumber,
                    EntityBalance = k.EntityBalance,
                    EntityCreditLimit = k.EntityCreditLimit,
                    EntityPhone = k.EntityPhone,
                    documentTotal = k.Total,
                    documentTotalLiquidated = k.TotalLiquidated
                }, k.ReportOperationType, k.DocumentDate);
            }

            // Loads the custom layout when the layout dropdown value is 1, otherwise the standard
            // one.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report,
                Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            // Clears the printer name on the report document before the data is bound.
            rpt.Document.Printer.PrinterName = "";

            // Rows are ordered by entity code. When zero balances are hidden, the test uses
            // EntityBalance from the header's entity totals, not the sum of the age buckets.
            if (showZeroBalance == true)
                rpt.DataSource = dicBalanceAntiquity.Values.OrderBy(e => e.EntityCode).ToList();
            else
                rpt.DataSource = dicBalanceAntiquity.Values.OrderBy(e => e.EntityCode).Where(e => e.EntityBalance != 0).ToList();
            // Restart is called after the data source is replaced, before labels and the run.
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);

            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // Bucket captions are built from the thresholds. With thresholds 30 and 60, the first
            // two read "0 - 29" and "30 - 59", and the last reads as the fifth threshold followed
            // by "+".
            ReportMethod.SetReportLabelContent(rpt, "lblBalanceAntiquity0", "0 - " + (balanceAntiquityDays0 - 1).ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblBalanceAntiquity1", balanceAntiquityDays0.ToString() + " - " + (balanceAntiquityDays1 - 1).ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblBalanceAntiquity2", balanceAntiquityDays1.ToString() + " - " + (balanceAntiquityDays2 - 1).ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblBalanceAntiquity3", balanceAntiquityDays2.ToString() + " - " + (balanceAntiquityDays3 - 1).ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblBalanceAntiquity4", balanceAntiquityDays3.ToString() + " - " + (balanceAntiquityDays4 - 1).ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblBalanceAntiquity5", balanceAntiquityDays4.ToString() + "+");
            // Number format label derived from the local currency's document decimal count.
            // lblShowCreditLimit carries the option as the text True or False.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblShowCreditLimit", showCreditLimit.ToString());
            // The header summary is cleared, then given one line per filter, and ApplyDynamicQuery
            // writes it to the report before Run.
            ReportMethod.ClearDynamicQuery();


            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + @" " + txtFromDate.Text + @" " + Resource.GetString("ReportToDate") + @" " + txtToDate.Text);
            // Selection strings are built from the code lists returned by GetSelectedOptions, the
            // same lists the filters used.
            var selectedPaymentCondition = bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + selectedPaymentCondition);
            var selectedShippingType = bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + selectedShippingType);

            // Shows the effective bounds, which means the defaults when the boxes were left empty.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + entityFromCode + " " + Resource.GetString("ReportToCustomer") + " " + entityToCode);
            var selectedDocumentTypes = bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + selectedDocumentTypes);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);

            // Currency lines appear only under the same license check that hides the currency rows
            // in Page_Load.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                var selectedCurrencies = bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + selectedCurrencies);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " +
                     (currencyToUse == eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShowZeroBalance") + ": " + (showZeroBalance ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDateToUse") + ": " + (dateToUse == eDateToUse.DocumentDate ?
                Resource.GetString("DocumentBalanceAntiquityDocumentDate") : Resource.GetString("DocumentBalanceAntiquityDueDate")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShowCreditLimit") + ": " + (showCreditLimit ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));

            // Adds a note when the database passed in is a read-only copy.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            ReportMethod.ApplyDynamicQuery(rpt);
            rpt.Run();
        }

        /// <summary>
        /// Merges one document into the aggregate for its customer. Entity name, phone, tax number,
        /// balance and credit limit are taken from the first document seen for that code, and later
        /// documents change only the buckets. The open amount is the document total minus the
        /// liquidated amount, added for "+" and subtracted for "-".
        /// </summary>
        private void AddEntityValues(cBalanceAntiquity documentBalanceAntiquity, string ReportOperationType, DateTime documentDate)
        {
            cBalanceAntiquity currentBalanceAntiquity = null;
            bool itemIsNew = false;
            // TryGetValue leaves the out value null when the code is absent, and that null is what
            // marks a new customer.
            dicBalanceAntiquity.TryGetValue(documentBalanceAntiquity.EntityCode, out currentBalanceAntiquity);

            if (currentBalanceAntiquity == null)
            {
                itemIsNew = true;
                currentBalanceAntiquity = new cBalanceAntiquity
                {
                    EntityCode = documentBalanceAntiquity.EntityCode,
                    EntityName = documentBalanceAntiquity.EntityName,
                    EntityTaxPayerNumber = documentBalanceAntiquity.EntityTaxPayerNumber,
                    EntityBalance = documentBalanceAntiquity.EntityBalance,
                    EntityCreditLimit = documentBalanceAntiquity.EntityCreditLimit,
                    EntityPhone = documentBalanceAntiquity.EntityPhone
                };
            }

            // Age in days, fractions included. For example, with a working date of 10 March and a
            // document date of 1 February the age is 37, which falls in bucket 1 when the
            // thresholds begin at 30 and 60.
            double numberOfDays = (todayDate - documentDate).TotalDays;

            // Each range is half-open, so with increasing thresholds at most one bucket matches. A
            // negative age, such as a due date after the working date, matches none, and the
            // document leaves only the entity entry behind.
            if (ReportOperationType == "+")
            {
                if (numberOfDays >= 0 && numberOfDays < balanceAntiquityDays0)
                {
                    // For example, a total of 1000 with 400 liquidated adds 600 to this bucket.
                    currentBalanceAntiquity.BalanceAntiquity0 += documentBalanceAntiquity.documentTotal
                        - documentBalanceAntiquity.documentTotalLiquidated;
                }
                if (numberOfDays >= balanceAntiquityDays0 && numberOfDays < balanceAntiquityDays1)
                {
                    currentBalanceAntiquity.BalanceAntiquity1 += documentBalanceAntiquity.documentTotal
                        - documentBalanceAntiquity.documentTotalLiquidated;
                }
                if (numberOfDays >= balanceAntiquityDays1 && numberOfDays < balanceAntiquityDays2)
                {
                    currentBalanceAntiquity.BalanceAntiquity2 += documentBalanceAntiquity.documentTotal
                        - documentBalanceAntiquity.documentTotalLiquidated;
                }
                if (numberOfDays >= balanceAntiquityDays2 && numberOfDays < balanceAntiquityDays3)
                {
                    currentBalanceAntiquity.BalanceAntiquity3 += documentBalanceAntiquity.documentTotal
                        - documentBalanceAntiquity.documentTotalLiquidated;
                }
                if (numberOfDays >= balanceAntiquityDays3 && numberOfDays < balanceAntiquityDays4)
                {
                    currentBalanceAntiquity.BalanceAntiquity4 += documentBalanceAntiquity.documentTotal
                        - documentBalanceAntiquity.documentTotalLiquidated;
                }
                if (numberOfDays >= balanceAntiquityDays4)
                {
                    currentBalanceAntiquity.BalanceAntiquity5 += documentBalanceAntiquity.documentTotal
                        - documentBalanceAntiquity.documentTotalLiquidated;
                }
            }
            else if (ReportOperationType == "-")
            {
                if (numberOfDays >= 0 && numberOfDays < balanceAntiquityDays0)
                {
                    currentBalanceAntiquity.BalanceAntiquity0 -= documentBalanceAntiquity.documentTotal
                        - documentBalanceAntiquity.documentTotalLiquidated;
                }
                if (numberOfDays >= balanceAntiquityDays0 && numberOfDays < balanceAntiquityDays1)
                {
                    currentBalanceAntiquity.BalanceAntiquity1 -= documentBalanceAntiquity.documentTotal
                        - documentBalanceAntiquity.documentTotalLiquidated;
                }
                if (numberOfDays >= balanceAntiquityDays1 && numberOfDays < balanceAntiquityDays2)
                {
                    currentBalanceAntiquity.BalanceAntiquity2 -= documentBalanceAntiquity.documentTotal
                        - documentBalanceAntiquity.documentTotalLiquidated;
                }
                if (numberOfDays >= balanceAntiquityDays2 && numberOfDays < balanceAntiquityDays3)
                {
                    currentBalanceAntiquity.BalanceAntiquity3 -= documentBalanceAntiquity.documentTotal
                        - documentBalanceAntiquity.documentTotalLiquidated;
                }
                if (numberOfDays >= balanceAntiquityDays3 && numberOfDays < balanceAntiquityDays4)
                {
                    currentBalanceAntiquity.BalanceAntiquity4 -= documentBalanceAntiquity.documentTotal
                        - documentBalanceAntiquity.documentTotalLiquidated;
                }
                if (numberOfDays >= balanceAntiquityDays4)
                {
                    currentBalanceAntiquity.BalanceAntiquity5 -= documentBalanceAntiquity.documentTotal
                        - documentBalanceAntiquity.documentTotalLiquidated;
                }
            }

            // The aggregate is a reference type, so an existing entry is updated in place and only
            // a new one has to be inserted. A new entry is added even when the operation type
            // matched neither sign.
            if (itemIsNew)
            {
                dicBalanceAntiquity.Add(documentBalanceAntiquity.EntityCode, currentBalanceAntiquity);
            }

        }

        #endregion

        #region Buttons
        /// <summary>
        /// Handles only the Confirm command. Each multi-select must pass SelectionIsValid, which is
        /// given its paired validator, otherwise the run does not start. The progress box script is
        /// registered and the request is captured before the report work moves to a new thread.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command != "Confirm") return;
            if (!bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes)) return;
            if (!bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies)) return;
            if (!bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes)) return;
            if (!bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions)) return;

            ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", 
                string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
            PageRequest = Page.Request;
            Global.CallMethodInANewThread(() => ProcessReport());
        }

        /// <summary>
        /// Resizes the form window and updates the export row and format dropdown to suit the
        /// chosen destination.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(580, 440, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number,
            report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// Default range values. runRpt treats exactly these values as no filter, so they must
        /// change together.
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

        /// <summary>
        /// Runs on the background thread in two progress steps, preparing and then printing or
        /// exporting. It copies the controls into the fields runRpt reads, runs the report, and
        /// reports failure or success through the progress box.
        /// </summary>
        private void ProcessReport()
        {
            string outputScript = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // An empty or unparsed start date becomes the SqlDateTime minimum. The end fallback is
            // one day short of the SqlDateTime maximum, so adding a day to make the bound
            // exclusive stays in range. For example, an end of 31 December gives a bound of 1
            // January, and the whole last day is included.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;

            entityFromCode = txtEntityFromCode.Text;
            entityToCode = txtEntityToCode.Text;

            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;

            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            
             // The currency choice and code are read here. In Page_Load the code box was already
             // forced to the local code unless the choice is Other.
             currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
             currencyCode = txtCurrencyCode.Text;

            dateToUse = (eDateToUse)Convert.ToByte(ddlDateToUse.SelectedValue);

            showZeroBalance = cbShowZeroBalance.Checked;

            showCreditLimit = cbShowCreditLimit.Checked;

            // Bumps the run counter so this run's export file and viewer window get a new name.
            ViewState["salesDocumentBalanceAntiquityWindowID"] = (int)ViewState["salesDocumentBalanceAntiquityWindowID"] + 1;

            // Asks for a read-only database using the last included day, which is the day before
            // the exclusive bound.
            DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));
            Exception cachedException = null;

            // Any exception from the query or the report run is caught here, so it can be logged
            // and shown in the progress box rather than being lost on the background thread.
            try
            {
                runRpt(reportCompanyDatabase);
            }
            catch (Exception e)
            {
                cachedException = e;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (cachedException == null)
            {
                Exception returnException = null;

                // The printer path has no viewer script. Every other destination is exported, and
                // on success it produces a script that opens the viewer window.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    returnException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    returnException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), 
                        CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["salesDocumentBalanceAntiquityWindowID"]);

                    if (returnException == null)
                    {                        
                        // The window name combines the report name with the run counter, so each
                        // run opens a separate viewer.
                        outputScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["salesDocumentBalanceAntiquityWindowID"], "|SalesDocumentBalanceAntiquityReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                // The report and helper are released once output is done and before the outcome is
                // reported. They are not touched again on the error path that follows.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (returnException != null)
                {
                    // Logs the output failure with request details and shows a message that
                    // depends on whether printing or exporting failed.
                    LogTools.Add(LogTools.eType.FatalError, returnException.Message, Global.GetFormatedException(returnException, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ?
                        Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                // A failure inside runRpt is logged the same way and always shown as a run error.
                LogTools.Add(LogTools.eType.FatalError, cachedException.Message, Global.GetFormatedException(cachedException, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // On success the progress box closes, running the viewer script first when the export
            // produced one.
            if (!string.IsNullOrEmpty(outputScript))
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, outputScript);
            else
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }
        #endregion 

        /// <summary>
        /// Serves two roles. runRpt uses it to carry one document's entity data and amounts, and
        /// AddEntityValues uses it as the per-customer aggregate. documentTotal and
        /// documentTotalLiquidated are read only from the carrier, and BalanceAntiquity0 to
        /// BalanceAntiquity5 are the six age buckets, youngest first.
        /// </summary>
        private class cBalanceAntiquity
        {
            public int EntityCode { get; set; }
            public string EntityName { get; set; }
            public string EntityPhone { get; set; }
            public string EntityTaxPayerNumber { get; set; }
            public decimal EntityBalance { get; set; }
            public decimal EntityCreditLimit { get; set; }
            public decimal BalanceAntiquity0 { get; set; }
            public decimal BalanceAntiquity1 { get; set; }
            public decimal BalanceAntiquity2 { get; set; }
            public decimal BalanceAntiquity3 { get; set; }
            public decimal BalanceAntiquity4 { get; set; }
            public decimal BalanceAntiquity5 { get; set; }
            public decimal documentTotal { get; set; }
            public decimal documentTotalLiquidated { get; set; }
        }
    }
}
