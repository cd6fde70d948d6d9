/*
 * Builds a report of purchase totals per supplier. The page collects date, warehouse, terminal,
 * supplier, user, currency, shipping, payment-condition and document-type filters, and a Confirm
 * click runs the report on a new thread. ProcessReport copies the form values into the page's
 * private fields, picks a database for the period and calls runRpt. runRpt queries closed supplier
 * documents, converts their amounts into the report currency and folds them per supplier code
 * through AddEntityValues into dicTotalsByEntity. The supplier rows are then filtered by the
 * minimum total, sorted by code or by total, bound to an ActiveReports layout and printed or
 * exported, while a progress box shows each stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using DataDynamics.ActiveReports;
using Web.ReportTools;
using static Web.LogTools;
using DorneTia;
using System.Data.Linq;
using System.Data.SqlTypes;
using System.Data;
using Web.WebUserControls;

namespace Web.MReports.Transactions
{
    public partial class PurchasesTotalsBySupplier : WebUIBasePage
    {
        //--------------------------------------------------------------------------------------------------
        private ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Loads the layout, sets labels, collects the filter description and prints or exports.
        /// ProcessReport sets it to null after a run, so a page instance serves one report.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Used to find the layout and any custom version of it, to name the export and to name the
        /// report window.
        /// </summary>
        private string report = "PurchasesTotalsBySupplier";
        //---------------------------------------------------------------------------
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        /// <summary>
        /// Supplier code range. Its open-range values are "0" and "9999999", matching BindReport's
        /// defaults.
        /// </summary>
        private string entityFromCode = "";
        private string entityToCode = "";
        /// <summary>
        /// User codes, compared as strings. An empty From and "ZZZZZZZZZZ" as To mean no user
        /// filter.
        /// </summary>
        private string userFromCode = "";
        private string userToCode = "";
        /// <summary>
        /// Read from ddlOrder in ProcessReport. runRpt uses it to choose the sort and the optional
        /// Top N cut.
        /// </summary>
        private eOrderBy orderBy = eOrderBy.Number;
        //---------------------------------------------------------------------------
        private Dictionary<int, cTotalsByEntity> dicTotalsByEntity = new Dictionary<int, cTotalsByEntity>();

        /// <summary>
        /// Built again on every Page_Load, so it is ready both for first-load setup and for the
        /// Confirm handler, which ASP.NET raises after Page_Load.
        /// </summary>
        private BFReports bfReports;
        /// <summary>
        /// Set by ProcessReport. toDate is the day after the chosen To date and is used as an
        /// exclusive upper bound.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;
        /// <summary>
        /// Local selects the company's local currency. Any other value converts amounts into the
        /// currency typed in txtCurrencyCode.
        /// </summary>
        private eCurrencyToUse currencyToUse;
        /// <summary>
        /// Captured on the request thread before the worker thread starts, so exceptions logged
        /// from ProcessReport can still be formatted with request details.
        /// </summary>
        private System.Web.HttpRequest PageRequest;

        /// <summary>
        /// One row per supplier code, holding accumulated amounts. The filtered list of these rows
        /// is the report's data source.
        /// </summary>
        private class cTotalsByEntity
        {
            public int EntityCode { get; set; }
            public string EntityName { get; set; }
            public string EntityTaxPayerNumber { get; set; }
            /// <summary>
            /// Debit minus credit from the document view, converted from local currency into the
            /// report currency. Only the first document seen for a supplier sets it.
            /// </summary>
            public decimal EntityBalance { get; set; }

            public decimal entityTotalWithoutTaxesAfterDiscounts { get; set; }
            public decimal entityTotalWithoutTaxesBeforeDiscounts { get; set; }
            public decimal entityTotal { get; set; }
            public decimal entityDocumentAverageValues { get; set; }

            /// <summary>
            /// Counts every document folded into the row, including documents whose operation type
            /// neither adds nor subtracts amounts.
            /// </summary>
            public int numberDocuments { get; set; }
        }
        //--------------------------------------------------------------------------------------------------
        #region Properties
        public override string PageOptionID
        {
            get { return "reportTransactionsPurchasesTotalsBySupplier"; }
        }
        #endregion
        //---------------------------------------------------------------------------------------------------------------------------------
        #region Events Handling
        //---------------------------------------------------------------------------
        protected override void OnInit(EventArgs e)
        {
            // Base initialisation runs first, before the page adds its own styles, scripts and
            // handlers.
            base.OnInit(e);

            // The multi-select plugin renders the document type, currency, shipping and payment
            // condition dropdowns, which Page_Load initialises through startup scripts.
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            // Confirm clicks are routed to wucButton_OnCommand, which starts the report. Cancel
            // gets only a client-side close script in Page_Load.
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers the client progress box, tied to the "Confirm" command, which
            // ProcessReport later updates through ProgressBox.SetInfo.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        //---------------------------------------------------------------------------------------------------------------------
        protected void Page_Load(object sender, EventArgs e)
        {
            // Created before the IsPostBack branch because the dropdown scripts at the end of this
            // method need it on every request.
            bfReports = new BFReports(CompanyDatabase, Resource);

            // The form defaults below are set only on the first load. On postbacks the controls
            // keep the values the user entered.
            if (!IsPostBack)
            {
                //---------------------------------------------------------------------------
                BindReport();
                //---------------------------------------------------------------------------

                txtMinimumTotal.Text = Global.GetFormatedValue(0d);
                // "0" means no limit. With Top ordering, runRpt then lists every supplier above
                // the minimum total.
                txtShowTheFirst.Text = "0";

                //---------------------------------------------------------------------------
                wucButtonConfirm.InitButton("Confirm");
                wucButtonCancel.InitButton("Cancel");
                // Cancel closes the window on the client without posting back.
                wucButtonCancel.OnClick = Window.GetCloseScript();
                //---------------------------------------------------------------------------
                // Hide currency selection options
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    // Without the transaction-currencies licence the currency rows are hidden, and
                    // runRpt also leaves the currency lines out of the printed filter description.
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }
                //---------------------------------------------------------------------------
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The Printer destination is not offered in the SaaS working model; Screen and
                // File always are.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                // Screen is the default destination, which the ddlSendTo_SelectedIndexChanged call
                // below uses to size the form.
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();
                //---------------------------------------------------------------------------
                txtFromDate.Focus();

                //---------------------------------------------------------------------------
                ViewState["purchasesTotalsBySupplierWindowID"] = 0;
                //---------------------------------------------------------------------------
                DateTime dtNow = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // The period defaults to 1 January of the current working year through the working
                // date, for example 01/01 to 14/05 of that year.
                txtFromDate.Text = new DateTime(dtNow.Year, 01, 01).ToShortDateString();
                txtToDate.Text = dtNow.ToShortDateString();
                //---------------------------------------------------------------------------
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
                {
                    // Shown only when the company has its own version of the layout. runRpt passes
                    // the dropdown's value to GetFullReportName to pick the custom or standard
                    // file.
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }
                //---------------------------------------------------------------------------
                HtmlImage image = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                // The progress image is optional in the markup, so its source is set only when the
                // control is found.
                if (image != null)
                {
                    image.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }
                //---------------------------------------------------------------------------

                var localCurrencyCode = (from currency in CompanyDatabase.Currencies where currency.ID == generalConfiguration.LocalCurrencyID select currency.CurrencyCode).First();
                // First, in the query above, throws if no currency matches the configured local
                // currency ID. The resulting code is kept in ViewState across postbacks.
                ViewState["CurrencyCode"] = localCurrencyCode;

                // Called directly with null arguments so the window size and export fields match
                // the default Screen destination on first load.
                ddlSendTo_SelectedIndexChanged(null, null);

                // Only supplier document types are offered, matching the supplier-only filter in
                // runRpt's query.
                var entityTypes = new List<eEntityType>() { eEntityType.Supplier };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypes, false, false);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);
            }

            // Help Lists
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Order By
            if (Convert.ToByte(ddlOrder.SelectedValue) == (byte)eOrderBy.Top)
            {
                // This runs on every request, so after each postback the Show-the-first field is
                // enabled only while Top ordering is selected.
                txtShowTheFirst.Enabled = true;
                wucNUDShowTheFirst.Visible = true;
            }
            else
            {
                txtShowTheFirst.Enabled = false;
                wucNUDShowTheFirst.Visible = false;
            }

            // Form Keys
            OverrideFormKeyEscape(Window.GetCloseScript());

            //---------------------------------------------------------------------------------------------------------------------
            var documentTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            // A startup script is emitted only in the response of the request that registers it,
            // so the dropdown initialisation is registered again on every postback.
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", documentTypesDropdownInitScript, true);
            //---------------------------------------------------------------------------
            var currenciesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", currenciesDropdownInitScript, true);
            //---------------------------------------------------------------------------
            var shippingTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", shippingTypesDropdownInitScript, true);
            //---------------------------------------------------------------------------
            var PaymentConditionsDropdownInitScript = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, GetType(), "PaymentConditionsDropdownInitScript", PaymentConditionsDropdownInitScript, true);
            //---------------------------------------------------------------------------------------------------------------------
        }
        //---------------------------------------------------------------------------

        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Clears any message left from an earlier run before the report is built.
            wucMessagePanel1.ClearMessage();

            // Check
            if (string.IsNullOrEmpty(warehouseFromCode))
            {
                // These defaults are the exact strings the filter checks below compare against.
                // Empty fields and fields left at their defaults both skip the filter; for example
                // "0" to "9999" adds no warehouse condition.
                warehouseFromCode = "0";
            }
            if (string.IsNullOrEmpty(warehouseToCode))
            {
                warehouseToCode = "9999";
            }
            // Check
            if (string.IsNullOrEmpty(entityFromCode))
            {
                // Supplier codes default to the widest range, "0" to "9999999".
                entityFromCode = "0";
            }
            if (string.IsNullOrEmpty(entityToCode))
            {
                entityToCode = "9999999";
            }
            // Check
            if (string.IsNullOrEmpty(terminalFromCode))
            {
                // Terminal codes default to "0" to "9999", like warehouses.
                terminalFromCode = "0";
            }
            if (string.IsNullOrEmpty(terminalToCode))
            {
                terminalToCode = "9999";
            }
            // Check
            if (string.IsNullOrEmpty(userToCode))
            {
                // Only the upper user bound needs a default, because an empty From already
                // compares lowest and the user filter treats "" as open.
                userToCode = "ZZZZZZZZZZ";
            }

            //---------------------------------------------------------------------------
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            //---------------------------------------------------------------------------
            var bfCurrency = new Web.BusinessFunctions.BFCurrency(reportCompanyDatabase);
            // Used for the balance conversion, the value format of the report and, when local
            // currency is chosen, as the report currency.
            var localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            //---------------------------------------------------------------------------
            var reportCurrency = currencyToUse == eCurrencyToUse.Local 
                ? localCurrency 
                : bfCurrency.GetCurrencyFromCode(this.txtCurrencyCode.Text);

            // Selects closed, non-deleted supplier documents of the Document transaction type,
            // excluding global orders, dated from fromDate up to but not including toDate. Each
            // amount is converted from the document's currency into the report currency, passing
            // the document's triangulation price. Null supplier fields become 0 or "", so
            // documents without a supplier are grouped under code 0. Distinct drops repeated
            // projected rows.
            var documentQuery = reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                .Where(vrdh => (vrdh.DocumentDate >= this.fromDate) && (vrdh.DocumentDate < this.toDate) && 
                    (vrdh.TransactionType == (int)eTransactionType.Document) && 
                    (vrdh.EntityType == (byte)eEntityType.Supplier) && 
                    (vrdh.IsDeleted == false) && 
                    (vrdh.InternalType != (short)eDocumentInternalType.GlobalOrder) && 
                    (vrdh.IsClosed == true))
                .Select(vrdh => new { vrdh, documentCurrency = bfCurrency.GetCurrencyInfo(vrdh.DocumentCurrencyID) })
                .Select(ds => new
                {
                    DocumentID = ds.vrdh.DocumentHeaderID,
                    DocumentCode = ds.vrdh.DocumentTypeCode,
                    DocumentDate = ds.vrdh.DocumentDate.Date,
                    ds.vrdh.UserCode,
                    ds.vrdh.IsClosed,
                    ds.vrdh.IsDeleted,
                    ds.vrdh.WarehouseSourceCode,
                    ds.vrdh.TerminalCode,
                    EntityID = ds.vrdh.EntityID == default(int?) ? 0 : (int)ds.vrdh.EntityID,
                    EntityCode = ds.vrdh.EntityCode == default(int?) ? 0 : (int)ds.vrdh.EntityCode,
                    EntityName = ds.vrdh.EntityName == null ? "" : ds.vrdh.EntityName,
                    EntityTaxPayerNumber = ds.vrdh.EntityTaxPayerID == null ? "" : ds.vrdh.EntityTaxPayerID,
                    EntityBalance = bfCalculation.ConvertCurrency(localCurrency, (ds.vrdh.EntityTotalDebit == default(decimal?) ? 0 : (decimal)ds.vrdh.EntityTotalDebit) - (ds.vrdh.EntityTotalCredit == default(decimal?) ? 0 : (decimal)ds.vrdh.EntityTotalCredit), reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase),
                    DocumentTransactionType = ds.vrdh.TransactionType,
                    ds.vrdh.EntityType,
                    ds.vrdh.TriangulationCurrencyPrice,
                    Total = bfCalculation.ConvertCurrency(ds.documentCurrency, ds.vrdh.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, ds.vrdh.TriangulationCurrencyPrice, ds.vrdh.TriangulationCurrencyPrice),
                    TotalWithoutTaxesAfterDiscounts = bfCalculation.ConvertCurrency(ds.documentCurrency, ds.vrdh.TotalWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, ds.vrdh.TriangulationCurrencyPrice, ds.vrdh.TriangulationCurrencyPrice),
                    TotalWithoutTaxesBeforeDiscounts = bfCalculation.ConvertCurrency(ds.documentCurrency, ds.vrdh.TotalWithoutTaxesBeforeDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, ds.vrdh.TriangulationCurrencyPrice, ds.vrdh.TriangulationCurrencyPrice),
                    ReportOperationType = ds.vrdh.ReportOperationType,
                    CurrencyCode = ds.vrdh.CurrencyCode,
                    DocumentCurrencyID = ds.vrdh.DocumentCurrencyID,
                    PaymentConditionCode = ds.vrdh.PaymentConditionCode == null ? "" : ds.vrdh.PaymentConditionCode,
                    ShippingTypeCode = ds.vrdh.ShippingTypeCode == null ? "" : ds.vrdh.ShippingTypeCode,
                    TransactionType = ds.vrdh.TransactionType,
                    DocumentTypeID = ds.vrdh.DocumentTypeID,
                    DocumentTypeSAFTCode = ds.vrdh.DocumentTypeSAFTCode,
                    InternalType = ds.vrdh.InternalType
                })
                .Distinct();

            if ((warehouseFromCode != "0") || (warehouseToCode != "9999"))
            {
                // The bounds are inclusive: "10" to "20" keeps warehouses 10 through 20.
                documentQuery = documentQuery.Where(ds => (int?)ds.WarehouseSourceCode >= Convert.ToInt32(warehouseFromCode) && (int?)ds.WarehouseSourceCode <= Convert.ToInt32(warehouseToCode));
            }
            if ((terminalFromCode != "0") || (terminalToCode != "9999"))
            {
                // Inclusive terminal range, added only when the user narrowed it from the
                // defaults.
                documentQuery = documentQuery.Where(ds => ds.TerminalCode >= Convert.ToInt32(terminalFromCode) && ds.TerminalCode <= Convert.ToInt32(terminalToCode));
            }
            if ((entityFromCode != "0") || (entityToCode != "9999999"))
            {
                // Supplier codes are compared as numbers, so "5" to "50" keeps code 12.
                documentQuery = documentQuery.Where(ds => ds.EntityCode >= Convert.ToInt32(entityFromCode) && ds.EntityCode <= Convert.ToInt32(entityToCode));
            }
            var selectedShippingTypes = bfReports.GetSelectedOptions(this.ddlShippingTypes, false);
            // The shipping filter is added only when the second value of the selection result is
            // false. When it is true, every shipping type passes.
            if (selectedShippingTypes.Item2 == false)
            {
                documentQuery = documentQuery.Where(ds => selectedShippingTypes.Item1.Contains(ds.ShippingTypeCode));
            }
            var selectedPaymentConditions = bfReports.GetSelectedOptions(this.ddlPaymentConditions, false);
            if (selectedPaymentConditions.Item2 == false)
            {
                // Keeps documents whose payment condition code is among the selected ones.
                // Documents without a condition carry "" and pass only if "" is in the list.
                documentQuery = documentQuery.Where(ds => selectedPaymentConditions.Item1.Contains(ds.PaymentConditionCode));
            }
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(this.ddlDocumentType, false);
            // The document-type filter is always applied. Confirm refuses to run unless
            // wucButton_OnCommand validates the selection.
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                // Inclusive range compared as strings, so "A" to "C" keeps "B7" and "C" but not
                // "CA".
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(this.ddlCurrencies, false);
            if (selectedCurrencyCodes.Item2 == false)
            {
                // Like the shipping filter, currencies are restricted only when the second value
                // is false.
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }
            // Documents are read in supplier code order. The per-supplier dictionary does not
            // depend on this order.
            documentQuery = documentQuery.OrderBy(ds => ds.EntityCode);

            // Each document is folded into its supplier's row. The operation type decides whether
            // its amounts add or subtract.
            foreach (var documentInfo in documentQuery)
            {
                // Name and tax number are blanked when the document has no linked supplier record,
                // so code 0 prints without a name.
                AddEntityValues(
                    new cTotalsByEntity()
                    {
                        EntityCode = documentInfo.EntityCode,
                        EntityName = (documentInfo.EntityID == 0) ? "" : documentInfo.EntityName,
                        EntityTaxPayerNumber = (documentInfo.EntityID == 0) ? "" : documentInfo.EntityTaxPayerNumber,
                        EntityBalance = documentInfo.EntityBalance,
                        entityTotal = documentInfo.Total,
                        entityTotalWithoutTaxesAfterDiscounts = documentInfo.TotalWithoutTaxesAfterDiscounts,
                        entityTotalWithoutTaxesBeforeDiscounts = documentInfo.TotalWithoutTaxesBeforeDiscounts
                    }, documentInfo.ReportOperationType);
            }
            //---------------------------------------------------------------------------
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (Convert.ToByte(ddlCustomReport.SelectedValue) == 1)));
            rpt.Document.Printer.PrinterName = "";
            // Top with N above zero sorts by total, highest first, keeps totals strictly above the
            // minimum and takes N. With totals 500, 300, 120 and 80, a minimum of 100 and N = 2,
            // the report shows 500 and 300.
            if (orderBy == eOrderBy.Top && Convert.ToInt32(txtShowTheFirst.Text) > 0)
            {
                rpt.DataSource = dicTotalsByEntity.Values
                    .OrderByDescending(e => e.entityTotal)
                    .Where(e => e.entityTotal > Convert.ToDecimal(txtMinimumTotal.Text))
                    .Take(Convert.ToInt32(txtShowTheFirst.Text)).ToList();
            }
            else if (orderBy == eOrderBy.Top && Convert.ToInt32(txtShowTheFirst.Text) == 0)
            {
                // Top with N equal to 0 applies no count limit. The same example shows 500, 300
                // and 120.
                rpt.DataSource = dicTotalsByEntity.Values
                    .OrderByDescending(e => e.entityTotal)
                    .Where(e => e.entityTotal > Convert.ToDecimal(txtMinimumTotal.Text)).ToList();
            }
            else if (orderBy == eOrderBy.Number)
            {
                // Number ordering sorts by supplier code, with the same strict minimum-total test:
                // a supplier totalling exactly the minimum is left out.
                rpt.DataSource = dicTotalsByEntity.Values
                    .OrderBy(e => e.EntityCode)
                    .Where(e => e.entityTotal > Convert.ToDecimal(txtMinimumTotal.Text)).ToList();
            }

            // Grand totals come from the filtered list, so they match the printed rows rather than
            // every supplier found.
            decimal entitiesTotal = ((List<cTotalsByEntity>)rpt.DataSource).Select(t => t.entityTotal).Sum();
            int documentsTotal = ((List<cTotalsByEntity>)rpt.DataSource).Select(t => t.numberDocuments).Sum();
            //---------------------------------------------------------------------------
            rpt.Restart();
            // Localised label texts are applied before the individual labels are set below.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The value format uses the local currency's decimals even when another report
            // currency is chosen.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblPercentageFormat", Global.GetPercentageStringFormat());
            // The grand totals are passed to the layout as label text.
            ReportMethod.SetReportLabelContent(rpt, "lblEntitiesTotal", entitiesTotal.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblDocumentsTotal", documentsTotal.ToString());

            //---------------------------------------------------------------------------
            ReportMethod.ClearDynamicQuery();
            //---------------------------------------------------------------------------
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            //---------------------------------------------------------------------------
            var paymentConditionsString = bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1);
            // Each AddDynamicQuery call adds one line describing a filter, in the order they
            // print. ClearDynamicQuery above empties the previous list first.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + paymentConditionsString);
            //---------------------------------------------------------------------------
            var shippingTypesString = bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + shippingTypesString);
            //---------------------------------------------------------------------------
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            //---------------------------------------------------------------------------
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            //---------------------------------------------------------------------------
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + entityFromCode + " " + Resource.GetString("ReportToSupplier") + " " + entityToCode);
            //---------------------------------------------------------------------------
            var documentTypesString = bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1);
            // Lists the document types actually selected, since this filter always applies.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + documentTypesString);
            //---------------------------------------------------------------------------
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            //---------------------------------------------------------------------------
            // Only add these fields to "DynamicQuery" if there are Currency Selection
            // options to be displayed
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                // Added only under the currency licence, matching the rows Page_Load hides without
                // it.
                var currenciesString = bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + currenciesString);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            //---------------------------------------------------------------------------
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportTotalsByEntityMinimumTotal") + ": " + this.txtMinimumTotal.Text);
            // The description reads ddlOrder directly. Any value other than Number is described as
            // Top with the N entered.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " +
                (Convert.ToInt16(ddlOrder.SelectedValue) == (byte)eOrderBy.Number ? Resource.GetString("TotalsByEntityNumber") : Resource.GetString("TotalsByEntityTop") + ": " + txtShowTheFirst.Text));
            //---------------------------------------------------------------------------

            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                // Notes in the report when the data came from a read-only database rather than the
                // company's live one.
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt, null, 198);
            //---------------------------------------------------------------------------
            // Run
            rpt.Run(false);
        }
        //---------------------------------------------------------------------------
        private void AddEntityValues(cTotalsByEntity documentTotalsByEntity, string ReportOperationType)
        {
            // Merges one document's amounts into the running row for its supplier code, creating
            // the row on first sight.
            cTotalsByEntity totalsbyEntity = null;
            bool insertDictionary = false;

            //---------------------------------------------------------------------------
            dicTotalsByEntity.TryGetValue(documentTotalsByEntity.EntityCode, out totalsbyEntity);
            // A new row takes its name, tax number and balance from this first document. Later
            // documents for the same code change only the amounts and the count.
            if (totalsbyEntity == null)
            {
                insertDictionary = true;
                totalsbyEntity = new cTotalsByEntity()
                {
                    EntityCode = documentTotalsByEntity.EntityCode,
                    EntityName = documentTotalsByEntity.EntityName,
                    EntityTaxPayerNumber = documentTotalsByEntity.EntityTaxPayerNumber,
                    EntityBalance = documentTotalsByEntity.EntityBalance,
                };
            }
            //---------------------------------------------------------------------------
            switch (ReportOperationType)
            {
                // "+" adds and "-" subtracts. An invoice of 1000 and a credit note of 200 of type
                // "-" leave a total of 800.
                case "+":
                    totalsbyEntity.entityTotal += documentTotalsByEntity.entityTotal;
                    totalsbyEntity.entityTotalWithoutTaxesAfterDiscounts += documentTotalsByEntity.entityTotalWithoutTaxesAfterDiscounts;
                    totalsbyEntity.entityTotalWithoutTaxesBeforeDiscounts += documentTotalsByEntity.entityTotalWithoutTaxesBeforeDiscounts;
                    break;
                case "-":
                    totalsbyEntity.entityTotal -= documentTotalsByEntity.entityTotal;
                    totalsbyEntity.entityTotalWithoutTaxesAfterDiscounts -= documentTotalsByEntity.entityTotalWithoutTaxesAfterDiscounts;
                    totalsbyEntity.entityTotalWithoutTaxesBeforeDiscounts -= documentTotalsByEntity.entityTotalWithoutTaxesBeforeDiscounts;
                    break;
            }

            // Counted for every document, whatever its operation type.
            totalsbyEntity.numberDocuments += 1;
            //---------------------------------------------------------------------------
            if (insertDictionary)
            {
                // Existing rows are objects already in the dictionary and are updated in place.
                // Only new rows need adding, and that happens after their first amounts are set.
                this.dicTotalsByEntity.Add(documentTotalsByEntity.EntityCode, totalsbyEntity);
            }
            //---------------------------------------------------------------------------
        }
        //---------------------------------------------------------------------------
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    // All four multi-select choices must pass their validators. If any fails,
                    // nothing starts and the validators show their messages.
                    if (bfReports.SelectionIsValid(this.ddlDocumentType, this.cvDocumentTypes) &&
                        bfReports.SelectionIsValid(this.ddlCurrencies, this.cvCurrencies) &&
                        bfReports.SelectionIsValid(this.ddlShippingTypes, this.cvShippingTypes) &&
                        bfReports.SelectionIsValid(this.ddlPaymentConditions, this.cvPaymentConditions))
                    {
                        // Opens the client progress box before the work begins on the new thread.
                        ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                        // Stored now because the worker thread uses it when logging failures.
                        PageRequest = this.Page.Request;
                        // Building and exporting the report run on a separate thread, while the
                        // progress box is updated through ProgressBox.SetInfo.
                        Global.CallMethodInANewThread(ProcessReport);
                    }
                    break;
            }
        }
        //---------------------------------------------------------------------------
        private void ProcessReport()
        {
            string openReportScript = "";
            // Step 0 of 2. The printing step follows after the report runs, and the box then
            // closes.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            //---------------------------------------------------------------------------
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // One day is added so the query's strict "<" includes the whole To day: a To date of
            // 31/03 gives 01/04 00:00. The fallback is one day short of SqlDateTime.MaxValue, so
            // adding that day stays within the SQL date range.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            //---------------------------------------------------------------------------
            warehouseFromCode = txtWarehouseFromCode.Text;
            // The range fields are copied raw. runRpt fills in defaults for empty values.
            warehouseToCode = txtWarehouseToCode.Text;
            //---------------------------------------------------------------------------
            entityFromCode = txtEntityFromCode.Text;
            // Supplier range text, defaulted in runRpt when empty.
            entityToCode = txtEntityToCode.Text;
            //---------------------------------------------------------------------------
            terminalFromCode = txtTerminalFromCode.Text;
            // Terminal range text, defaulted in runRpt when empty.
            terminalToCode = txtTerminalToCode.Text;
            //---------------------------------------------------------------------------
            userFromCode = txtUserFrom.Text;
            // User range text. An empty To becomes "ZZZZZZZZZZ" in runRpt.
            userToCode = txtUserTo.Text;
            //---------------------------------------------------------------------------
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            //---------------------------------------------------------------------------
            orderBy = (eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);

            //---------------------------------------------------------------------------
            ViewState["purchasesTotalsBySupplierWindowID"] = (int)ViewState["purchasesTotalsBySupplierWindowID"] + 1;

            //---------------------------------------------------------------------------
            DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));
            // The database is chosen for the last selected day, toDate minus one. Any exception
            // from runRpt is stored here instead of escaping, so it can be logged and the progress
            // box moved to the error state.
            Exception e = null;

            try
            {
                // Fills the report from the page fields set above, then runs it.
                runRpt(reportCompanyDatabase);
            }
            catch (Exception ex)
            {
                e = ex;
            }

            //---------------------------------------------------------------------------
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            //---------------------------------------------------------------------------
            if (e == null)
            {
                Exception e2 = null;
                //---------------------------------------------------------------------------
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    // Only the Printer destination goes to the terminal's report printer. Every
                    // other destination is exported.
                    e2 = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // The export is named with the window counter incremented above, so repeated
                    // runs from the same page produce separate outputs.
                    e2 = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)(int)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)(int)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["purchasesTotalsBySupplierWindowID"]);
                    if (e2 == null)
                    {
                        // Built only when the export succeeded. The window name also includes the
                        // counter, so each run opens its own window.
                        openReportScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, ("ViewReport" + report + ViewState["purchasesTotalsBySupplierWindowID"]), "|PurchasesTotalsBySupplierReport", ReportMethod.FullHTTPExportFilename));
                    }
                }
                //---------------------------------------------------------------------------
                rpt.Dispose();
                // The report and ReportMethod are released after a run, so this page instance
                // cannot run another report without a new request.
                rpt = null;
                //---------------------------------------------------------------------------
                ReportMethod = null;
                //---------------------------------------------------------------------------
                if (e2 != null)
                {
                    // Printing and exporting failures are logged as fatal. The message depends on
                    // the destination, and returning early skips the closing step.
                    this.LogTools.Add(eType.FatalError, e2.Message, Global.GetFormatedException(e2, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, ((Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning")), false, false);
                    return;
                }
            }
            else
            {
                // A failure while building the report is logged and shown as a running error, with
                // no print or export attempted.
                this.LogTools.Add(eType.FatalError, e.Message, Global.GetFormatedException(e, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
            //---------------------------------------------------------------------------
            if (!string.IsNullOrEmpty(openReportScript))
            {
                // After a successful export the box runs the script that opens the report window,
                // then closes.
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, openReportScript);
            }
            else
            {
                // Printing leaves no script, so the box simply closes.
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }
        //---------------------------------------------------------------------------
        protected void txtMinimumTotal_TextChanged(object sender, EventArgs e)
        {
            // An invalid entry is left as typed so the validator's message stays visible.
            if (!cvMinimumTotal.IsValid)
            {
                return;
            }
            // An empty box becomes 0, and valid values are rewritten in the application's value
            // format.
            txtMinimumTotal.Text = Global.GetFormatedValue(Convert.ToDecimal(string.IsNullOrEmpty(txtMinimumTotal.Text) ? "0" : txtMinimumTotal.Text));
        }
        //---------------------------------------------------------------------------
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reapplies the form size and the export fields for the chosen destination, passing
            // the report name so its layout can be found.
            ReportMethods.SetReportsFormWindowSize(
                580,
                430,
                this,
                PathTools.eContentType.ReportsTransactions,
                CurrentSession.Company.Number,
                report,
                (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                ref exportRow,
                ref ddlDocType,
                ReportMethod,
                panelFormFields);
        }
        //---------------------------------------------------------------------------
        #endregion
        //--------------------------------------------------------------------------------------------------
        #region Private Methods
        //--------------------------------------------------------------------------------------------------
        //---------------------------------------------------------------------------
        private void BindReport()
        {
            // These defaults are the same strings runRpt treats as no range, so an untouched form
            // adds no warehouse, supplier, terminal or user filter.
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            //---------------------------------------------------------------------------
            txtEntityFromCode.Text = "0";
            txtEntityToCode.Text = "9999999";
            //---------------------------------------------------------------------------
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            //---------------------------------------------------------------------------
            txtUserFrom.Text = "";
            // The top of the user range. runRpt also uses this value as the default for an empty
            // To field.
            txtUserTo.Text = "ZZZZZZZZZZ";
        }
        #endregion
        //--------------------------------------------------------------------------------------------------------------------
    }
}
