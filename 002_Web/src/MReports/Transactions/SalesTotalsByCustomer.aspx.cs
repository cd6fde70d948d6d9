/*
 * Builds and delivers a report of sales totals per customer over a date range. On first load
 * Page_Load fills the filter controls with defaults, hides rows the license does not allow and
 * lists the send-to choices; on every load it re-registers help lists and client scripts and
 * enables or disables the currency and top-N inputs. Clicking Confirm checks the four multi-select
 * lists and starts ProcessReport on a new thread. ProcessReport copies the textboxes into the form
 * fields, picks a database and calls runRpt, which queries customer sales documents, narrows them
 * by the filters and folds each one into dicTotalsByEntity through AddEntityValues. The sorted
 * list is then printed or exported, and progress or errors are reported through the progress box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DorneTia;
using Web.WebUserControls;
using Web.ReportTools;
using Web.BusinessFunctions;

namespace Web.MReports.Transactions
{
    public partial class SalesTotalsByCustomer : WebUIBasePage
    {
        /// <summary>
        /// Overrides the base page's option identifier with a constant string for this report.
        /// </summary>
        public override string PageOptionID
        {
            get { return "reportTransactionsSalesTotalsByCustomer"; }
        }

        /// <summary>
        /// Filled by runRpt and then printed or exported by ProcessReport, which disposes it and
        /// sets it to null once output is done.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Helper that loads the layout, sets labels, collects the dynamic query lines and holds
        /// the export file name; ddlSendTo_SelectedIndexChanged also passes it to the window sizing
        /// call.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Base report name used for the layout lookup, the custom-version check, the export and
        /// the report window name.
        /// </summary>
        private string report = "SalesTotalsByCustomer";
        /// <summary>
        /// Created in every Page_Load, before the IsPostBack check, so button handlers, runRpt and
        /// script registration can all use it.
        /// </summary>
        private BFReports bfReports;

        #region Form Elements

        /// <summary>
        /// Set in ProcessReport. toDate is the day after the chosen end date, so the query's strict
        /// "&lt;" still takes in every document of the last day.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;
        /// <summary>
        /// The range fields hold raw textbox text copied by ProcessReport; runRpt replaces empty
        /// ones with the default limits, and a filter is only added when a range differs from those
        /// limits.
        /// </summary>
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string entityFromCode = "";
        private string entityToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        /// <summary>
        /// LocalCurrency converts amounts to the configured local currency; any other value
        /// converts them to the currency typed in txtCurrencyCode.
        /// </summary>
        private eCurrencyToUse currencyToUse;
        /// <summary>
        /// Number lists customers by ascending entity code; Top lists them by descending total,
        /// optionally limited to the first N.
        /// </summary>
        private eOrderBy orderBy = eOrderBy.Number;

        #endregion

        /// <summary>
        /// Captured on the request thread before ProcessReport starts, so the worker thread can
        /// still format logged exceptions with request details.
        /// </summary>
        private HttpRequest PageRequest;

        protected override void OnInit(EventArgs e)
        {
            // Base initialisation runs first, before the page adds its own styles, scripts and
            // handlers.
            base.OnInit(e);

            this.AddCSS(CurrentSession.Style.jQueryMultiSelect);
            this.AddJS(CurrentSession.Script.JQueryMultiSelect);

            // Attached on every request, postbacks included, so a Confirm click reaches
            // wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            // Registers the client progress box function. The startup script that
            // wucButton_OnCommand registers on Confirm builds on it.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Built on every load, postbacks included, because the handlers and the script
            // registration further down need it.
            bfReports = new Web.BusinessFunctions.BFReports(CompanyDatabase, Resource);
            if (!IsPostBack)
            {
                // Puts the same default limits into the range textboxes that runRpt treats as "no
                // filter".
                BindReport();

                // A minimum of zero still drops customers whose net total is zero or negative,
                // because runRpt keeps only totals strictly greater than the minimum.
                txtMinimumTotal.Text = Global.GetFormatedValue(0d);
                // Under Top ordering, "0" means no limit on the number of customers.
                txtShowTheFirst.Text = "0";

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The sales person and currency rows are shown only when the matching license
                // option exists; runRpt checks the same options before adding their lines to the
                // report header.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // The values 0, 1 and 2 are cast to eReportSendTo in ProcessReport. The printer
                // choice is offered only when the working model is not SaaS.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), "0"));

                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), "1"));
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), "2"));
                ddlSendTo.SelectedValue = "0";

                txtFromDate.Focus();
                // Counter for report windows. ProcessReport increments it on each run so every
                // export gets its own window name.
                ViewState["salesTotalsByCustomerWindowID"] = 0;

                // The default range runs from the first of January of the current working year to
                // the current working date.
                var currentTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = new DateTime(currentTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentTime.ToShortDateString();

                // When a custom layout exists, the row is shown and index 1 is selected; runRpt
                // treats a selected value of 1 as "use the custom layout".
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

                // FindControl may return null, so the image source is set only when the progress
                // image exists.
                var updateProgressImg = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (updateProgressImg != null)
                {
                    updateProgressImg.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // First() throws if no currency row has the configured local currency ID.
                var defaultCurrency = (from currency in CompanyDatabase.Currencies where currency.ID == generalConfiguration.LocalCurrencyID select currency.CurrencyCode).First();
                // Kept in ViewState so later postbacks can restore txtCurrencyCode whenever the
                // local currency is chosen.
                ViewState["CurrencyCode"] = defaultCurrency;
                // Called directly, with null sender and args, to size the window and the
                // export-format row for the initial "screen" choice.
                ddlSendTo_SelectedIndexChanged(null, null);

                this.bfReports.FillShippingTypesSelectOptions(this.ddlShippingTypes);

                // Only customer document types are offered, which matches the customer-only filter
                // in runRpt.
                var documentTypes = new List<eEntityType> { eEntityType.Customer };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, documentTypes);

                bfReports.FillCurrencySelectOptions(this.ddlCurrencies);
                bfReports.FillPaymentConditionSelectOptions(this.ddlPaymentConditions);
            }

            // Help lists are registered on every load, because postbacks need them too.
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // The code box is editable only for the document-currency option. Otherwise it is
            // reset to the stored local code; runRpt then uses the local currency directly and
            // never reads the box.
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

            // The show-the-first input is usable only when ordering by Top, the only case where
            // runRpt reads it for a limit.
            if (Convert.ToByte(ddlOrder.SelectedValue) == (byte)eOrderBy.Top)
            {
                txtShowTheFirst.Enabled = true;
                wucNUDShowTheFirst.Visible = true;
            }
            else
            {
                txtShowTheFirst.Enabled = false;
                wucNUDShowTheFirst.Visible = false;
            }

            // Escape runs the same close script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Each multi-select list gets its own startup script key, so one registration does not
            // replace another. They are registered again on every load.
            string createdDropdownListDocumentTypesScript = this.bfReports.GetDropdownListClientScript(this.ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", createdDropdownListDocumentTypesScript, true);
            string createdDropdownListCurrenciesesScript = this.bfReports.GetDropdownListClientScript(this.ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", createdDropdownListCurrenciesesScript, true);
            string createdDropdownListShippingTypesScript = this.bfReports.GetDropdownListClientScript(this.ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", createdDropdownListShippingTypesScript, true);
            string createdDropdownListPaymentConditionsScript = this.bfReports.GetDropdownListClientScript(this.ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", createdDropdownListPaymentConditionsScript, true);

        }

        /// <summary>
        /// Customer totals keyed by entity code. Documents with no entity get code 0 and share one
        /// entry. Only AddEntityValues fills it, and it lives on the page instance.
        /// </summary>
        private Dictionary<int, cTotalsByEntity> dicTotalsByEntity = new Dictionary<int, cTotalsByEntity>();

        /// <summary>
        /// Carries the values of a single document into AddEntityValues and also serves as the
        /// per-customer total; the report's data source is a list of these.
        /// </summary>
        private class cTotalsByEntity
        {
            public int EntityCode { get; set; }
            public string EntityName { get; set; }
            public string EntityTaxPayerNumber { get; set; }
            public decimal EntityBalance { get; set; }
            public decimal entityTotalWithoutTaxesAfterDiscounts { get; set; }
            public decimal entityTotalWithoutTaxesBeforeDiscounts { get; set; }
            public decimal entityTotal { get; set; }
            public decimal entityDocumentAverageValues { get; set; }
            /// <summary>
            /// Counts every document folded into the entry, whatever its operation type.
            /// </summary>
            public int numberDocuments { get; set; }
        }

        /// <summary>
        /// Builds and runs the report from the current form fields. It throws on bad input, such as
        /// non-numeric codes, and ProcessReport catches that.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            this.wucMessagePanel1.ClearMessage();

            #region Form data validate

            // Empty bounds get the limits that the filter conditions below compare against, so a
            // blank box means no filter. The header text then shows these limits rather than
            // blanks.
            if (string.IsNullOrEmpty(warehouseFromCode))
            {
                warehouseFromCode = "0";
            }
            if (string.IsNullOrEmpty(warehouseToCode))
            {
                warehouseToCode = "9999";
            }
            if (string.IsNullOrEmpty(entityFromCode))
            {
                entityFromCode = "0";
            }
            if (string.IsNullOrEmpty(entityToCode))
            {
                entityToCode = "9999999";
            }

            if (string.IsNullOrEmpty(terminalFromCode))
            {
                terminalFromCode = "0";
            }
            if (string.IsNullOrEmpty(terminalToCode))
            {
                terminalToCode = "9999";
            }

            // The user and sales person lower bounds stay empty when blank, since an empty string
            // compares at or below any code.
            if (string.IsNullOrEmpty(userToCode))
            {
                userToCode = "ZZZZZZZZZZ";
            }

            if (string.IsNullOrEmpty(salesPersonToCode))
            {
                salesPersonToCode = "ZZZ";
            }

            #endregion

            var bfCurrency = new Web.BusinessFunctions.BFCurrency(reportCompanyDatabase);
            var localCurrency = bfCurrency.GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
            Currency reportCurrency;
            // The report currency is the local currency for LocalCurrency; otherwise it is looked
            // up from the code in txtCurrencyCode.
            if (this.currencyToUse == eCurrencyToUse.LocalCurrency)
            {
                reportCurrency = localCurrency;
            }
            else
            {
                reportCurrency = bfCurrency.GetCurrencyFromCode(this.txtCurrencyCode.Text);
            }

            var bfCalculation = new Web.BusinessFunctions.BFCalculation(reportCompanyDatabase, this.generalConfiguration);

            // Selects closed, non-deleted customer documents with transaction type 0 dated from
            // fromDate inclusive up to toDate exclusive. Amounts are converted from each
            // document's currency to the report currency. Distinct removes rows that are equal in
            // every projected field, so such rows are counted and summed once.
            var totals = (from rDocumentHeader in reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                          where rDocumentHeader.DocumentDate >= fromDate
                          && rDocumentHeader.DocumentDate < toDate
                          && rDocumentHeader.TransactionType == 0
                          && rDocumentHeader.EntityType == (int)eEntityType.Customer
                          && rDocumentHeader.IsDeleted == false
                          && rDocumentHeader.IsClosed == true
                          let documentCurrency = bfCurrency.GetCurrencyInfo(rDocumentHeader.DocumentCurrencyID)
                          select new
                          {
                              // Null entity IDs and codes become 0, so documents without a
                              // customer group under code 0 and get the default name later. The
                              // balance is debit minus credit converted from local currency: for
                              // example, debit 500 and credit 200 give 300 before conversion.
                              DocumentID = rDocumentHeader.DocumentHeaderID,
                              DocumentCode = rDocumentHeader.DocumentTypeCode,
                              DocumentDate = rDocumentHeader.DocumentDate.Date,
                              rDocumentHeader.UserCode,
                              rDocumentHeader.IsClosed,
                              rDocumentHeader.IsDeleted,
                              rDocumentHeader.WarehouseSourceCode,
                              rDocumentHeader.TerminalCode,
                              EntityID = (rDocumentHeader.EntityID == null) ? 0 : (int)rDocumentHeader.EntityID,
                              EntityCode = (rDocumentHeader.EntityCode == null) ? 0 : (int)rDocumentHeader.EntityCode,
                              EntityName = (rDocumentHeader.EntityName == null) ? "" : rDocumentHeader.EntityName,
                              EntityTaxPayerNumber = (rDocumentHeader.EntityTaxPayerID == null) ? "" : rDocumentHeader.EntityTaxPayerID,
                              EntityBalance = bfCalculation.ConvertCurrency(localCurrency,
                                              ((rDocumentHeader.EntityTotalDebit == null) ? 0 : (decimal)rDocumentHeader.EntityTotalDebit) - ((rDocumentHeader.EntityTotalCredit == null) ? 0 : (decimal)rDocumentHeader.EntityTotalCredit),
                                              reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale),
                              DocumentTransactionType = rDocumentHeader.TransactionType,
                              rDocumentHeader.EntityType,
                              rDocumentHeader.TriangulationCurrencyPrice,
                              Total = bfCalculation.ConvertCurrency(documentCurrency, rDocumentHeader.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, rDocumentHeader.TriangulationCurrencyPrice, rDocumentHeader.TriangulationCurrencyPrice),
                              TotalWithoutTaxesAfterDiscounts = bfCalculation.ConvertCurrency(documentCurrency, rDocumentHeader.TotalWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, rDocumentHeader.TriangulationCurrencyPrice, rDocumentHeader.TriangulationCurrencyPrice),
                              TotalWithoutTaxesBeforeDiscounts = bfCalculation.ConvertCurrency(documentCurrency, rDocumentHeader.TotalWithoutTaxesBeforeDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, rDocumentHeader.TriangulationCurrencyPrice, rDocumentHeader.TriangulationCurrencyPrice),
                              rDocumentHeader.ReportOperationType,
                              rDocumentHeader.CurrencyCode,
                              rDocumentHeader.DocumentCurrencyID,
                              PaymentConditionCode = (rDocumentHeader.PaymentConditionCode == null) ? "" : rDocumentHeader.PaymentConditionCode,
                              ShippingTypeCode = (rDocumentHeader.ShippingTypeCode == null) ? "" : rDocumentHeader.ShippingTypeCode,
                              rDocumentHeader.TransactionType,
                              rDocumentHeader.DocumentTypeID,
                              rDocumentHeader.DocumentTypeSAFTCode,
                              rDocumentHeader.InternalType,
                              SalesPersonCode = (rDocumentHeader.SalesPersonCode == null) ? "" : rDocumentHeader.SalesPersonCode,
                              SalesPersonName = (rDocumentHeader.SalesPersonCode == null) ? Resource.GetString("ReportIssuedDocumentsNoSalesPersonDefined") : rDocumentHeader.SalesPersonName
                          }).Distinct();

            //Armazéns.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                // Added only when the range differs from the defaults. Convert.ToInt32 throws on
                // non-numeric text, which ends the run with the running error.
                totals = totals.Where(ds => ds.WarehouseSourceCode >= Convert.ToInt32(warehouseFromCode) && ds.WarehouseSourceCode <= Convert.ToInt32(warehouseToCode));
            }

            //Terminais.
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                // Same rule as the warehouse range: skipped at the defaults, inclusive at both
                // ends.
                totals = totals.Where(ds => ds.TerminalCode >= Convert.ToInt32(terminalFromCode) && ds.TerminalCode <= Convert.ToInt32(terminalToCode));
            }

            //Entidades.
            if (entityFromCode != "0" || entityToCode != "9999999")
            {
                // Compares against the entity code projected above, where a null code is 0, so
                // documents without a customer pass only when 0 is inside the range.
                totals = totals.Where(ds => ds.EntityCode >= Convert.ToInt32(entityFromCode) && ds.EntityCode <= Convert.ToInt32(entityToCode));
            }

            //Métodos de Expedição
            var selectedShippingTypes = this.bfReports.GetSelectedOptions(this.ddlShippingTypes, false);
            // When Item2 is true no shipping filter is added; otherwise only documents whose code
            // is in Item1 remain. A null shipping type was mapped to "", so it matches only if ""
            // is in that list.
            if (!selectedShippingTypes.Item2)
            {
                totals = totals.Where(ds => selectedShippingTypes.Item1.Contains(ds.ShippingTypeCode));
            }

            //Condições de pagamento
            var selectedPaymentConditions = this.bfReports.GetSelectedOptions(this.ddlPaymentConditions, false);
            if (!selectedPaymentConditions.Item2)
            {
                // Same pattern for payment conditions, with null conditions mapped to "".
                totals = totals.Where(ds => selectedPaymentConditions.Item1.Contains(ds.PaymentConditionCode));
            }

            //Tipos de Documentos.
            var selectedDocumentTypeCodes = this.bfReports.GetSelectedOptions(this.ddlDocumentType, false);
            // Unlike the other lists, this filter is applied whatever Item2 says, so a document
            // must always match a selected type.
            totals = totals.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));

            //Utilizadores.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                // Inclusive string range on the user code, added only when the bounds differ from
                // "" and the default upper limit.
                totals = totals.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }

            //Vendedores.
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                // Documents with no sales person carry "" here, so they pass only while the lower
                // bound is empty.
                totals = totals.Where(ds => string.Compare(ds.SalesPersonCode, salesPersonFromCode) >= 0 && string.Compare(ds.SalesPersonCode, salesPersonToCode) <= 0);
            }


            //Moedas.
            var selectedCurrencyCodes = this.bfReports.GetSelectedOptions(this.ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                // Filters on each document's own currency code, not on the report currency.
                totals = totals.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // Orders by entity code before enumeration. Totals do not depend on this order because
            // AddEntityValues merges by key.
            totals = totals.OrderBy(ds => ds.EntityCode);
            // Enumerating runs the query, and each row is folded into dicTotalsByEntity one
            // document at a time.
            foreach (var dt in totals)
            {
                var reportOperationType = dt.ReportOperationType;
                // Documents without an entity (ID 0) get the default entity name from resources
                // and a blank tax number.
                var documentTotalsByEntity = new cTotalsByEntity
                {
                    EntityCode = dt.EntityCode,
                    EntityName = dt.EntityID == 0 ? Resource.GetString("DocumentIssueEntityDefaultName") : dt.EntityName,
                    EntityTaxPayerNumber = dt.EntityID == 0 ? "" : dt.EntityTaxPayerNumber,
                    EntityBalance = dt.EntityBalance,
                    entityTotal = dt.Total,
                    entityTotalWithoutTaxesAfterDiscounts = dt.TotalWithoutTaxesAfterDiscounts,
                    entityTotalWithoutTaxesBeforeDiscounts = dt.TotalWithoutTaxesBeforeDiscounts
                };

                // The document's operation type decides whether its amounts are added to or
                // subtracted from the customer's totals.
                AddEntityValues(documentTotalsByEntity, reportOperationType);
            }
            #region Report creation

            // Loads the custom layout when ddlCustomReport's value is 1, otherwise the standard
            // one.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";

            // The minimum is applied after sorting and before Take, so N counts only customers
            // above it. For example, totals 900, 400 and 50 with minimum 100 and N = 1 leave only
            // the 900 customer.
            if (orderBy == eOrderBy.Top && Convert.ToInt32(txtShowTheFirst.Text) > 0)
            {
                rpt.DataSource = dicTotalsByEntity.Values.OrderByDescending(e => e.entityTotal).Where(e => e.entityTotal > Convert.ToDecimal(txtMinimumTotal.Text)).Take(Convert.ToInt32(txtShowTheFirst.Text)).ToList();
            }
            else if (orderBy == eOrderBy.Top && Convert.ToInt32(txtShowTheFirst.Text) == 0)
            {
                // Top with N = 0 lists every customer above the minimum, largest total first.
                rpt.DataSource = dicTotalsByEntity.Values.OrderByDescending(e => e.entityTotal).Where(e => e.entityTotal > Convert.ToDecimal(txtMinimumTotal.Text)).ToList();
            }
            else if (orderBy == eOrderBy.Number)
            {
                // Number ordering lists customers above the minimum by ascending entity code.
                rpt.DataSource = dicTotalsByEntity.Values.OrderBy(e => e.EntityCode).Where(e => e.entityTotal > Convert.ToDecimal(txtMinimumTotal.Text)).ToList();
            }


            // Both footer totals are summed from the filtered list, so they cover only the
            // customers shown.
            var entitiesTotal = ((List<cTotalsByEntity>)rpt.DataSource).Select(t => t.entityTotal).Sum();
            var documentsTotal = ((List<cTotalsByEntity>)rpt.DataSource).Select(t => t.numberDocuments).Sum();
            // Restarts the report before resources, labels and the query text are set and Run is
            // called.
            rpt.Restart();
            ResourceTools.SetResource(Resource, rpt);

            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The value format uses the local currency's document decimals, including when amounts
            // were converted to another currency.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblPercentageFormat", Global.GetPercentageStringFormat());
            ReportMethod.SetReportLabelContent(rpt, "lblEntitiesTotal", entitiesTotal.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblDocumentsTotal", documentsTotal.ToString());

            #endregion

            #region Dynamic Query

            // Clears the query lines so only this run's filters appear in the report header.
            ReportMethod.ClearDynamicQuery();
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);

            var paymentConditionString = this.bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + paymentConditionString);
            var shippingTtypesString = this.bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + shippingTtypesString);

			// Shows the ranges after defaulting, so blank inputs appear as their limits.
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + entityFromCode + " " + Resource.GetString("ReportToCustomer") + " " + entityToCode);
            var documentTypesString = this.bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + documentTypesString);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            // The sales person line is added under the same license check that shows its row in
            // Page_Load.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }

            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                var currencies = this.bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + currencies);
                // Shows "local" or the report currency's code, depending on currencyToUse.
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == eCurrencyToUse.LocalCurrency ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportTotalsByEntityMinimumTotal") + ": " + txtMinimumTotal.Text);

            // Reads ddlOrder directly. The Top text includes the show-the-first count.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + (Convert.ToByte(ddlOrder.SelectedValue) == (byte)(eOrderBy.Number) ? Resource.GetString("TotalsByEntityNumber") : Resource.GetString("TotalsByEntityTop") + ": " + txtShowTheFirst.Text));

            // Adds a note to the header when the chosen database is read-only.
            if (this.IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            ReportMethod.ApplyDynamicQuery(rpt, null, 208);

            #endregion
            // Runs the report so that ProcessReport can print or export the resulting document.
            rpt.Run(false);
        }

        /// <summary>
        /// Merges one document into its customer's entry. For example, an invoice of 100 ("+") and
        /// a credit note of 30 ("-") for customer 12 give a total of 70 with numberDocuments 2. Any
        /// other operation type leaves the amounts unchanged but still counts the document. Name,
        /// tax number and balance come from the first document seen for that code and are not
        /// updated afterwards.
        /// </summary>
        private void AddEntityValues(cTotalsByEntity documentTotalsByEntity, string ReportOperationType)
        {
            cTotalsByEntity entityValues = null;
            bool addRecord = false;

            // TryGetValue leaves entityValues null when the code is not yet present, which
            // triggers creation below.
            this.dicTotalsByEntity.TryGetValue(documentTotalsByEntity.EntityCode, out entityValues);

            if (entityValues == null)
            {
                addRecord = true;
                entityValues = new cTotalsByEntity
                {
                    EntityCode = documentTotalsByEntity.EntityCode,
                    EntityName = documentTotalsByEntity.EntityName,
                    EntityTaxPayerNumber = documentTotalsByEntity.EntityTaxPayerNumber,
                    EntityBalance = documentTotalsByEntity.EntityBalance
                };
            }

            if (ReportOperationType == "+")
            {
                entityValues.entityTotal += documentTotalsByEntity.entityTotal;
                entityValues.entityTotalWithoutTaxesAfterDiscounts += documentTotalsByEntity.entityTotalWithoutTaxesAfterDiscounts;
                entityValues.entityTotalWithoutTaxesBeforeDiscounts += documentTotalsByEntity.entityTotalWithoutTaxesBeforeDiscounts;
            }
            else if (ReportOperationType == "-")
            {
                entityValues.entityTotal -= documentTotalsByEntity.entityTotal;
                entityValues.entityTotalWithoutTaxesAfterDiscounts -= documentTotalsByEntity.entityTotalWithoutTaxesAfterDiscounts;
                entityValues.entityTotalWithoutTaxesBeforeDiscounts -= documentTotalsByEntity.entityTotalWithoutTaxesBeforeDiscounts;
            }

            // Counted once per call, so credit documents raise the count just as sales do.
            entityValues.numberDocuments += 1;

            // Stored only on first sight; later calls change the same object in place.
            if (addRecord)
            {
                this.dicTotalsByEntity.Add(documentTotalsByEntity.EntityCode, entityValues);
            }
        }
        
        #region Page Buttons Event Code

        private void wucButton_OnCommand(string command, string argument)
        {
            // A run starts only for the Confirm command and only when all four list selections
            // pass their validators.
            if (command == "Confirm" && this.bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && this.bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) && this.bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes) && this.bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions))
            {
                // Shows the client progress box, filled with the command name, before the work
                // begins.
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                // The request is saved before the thread starts so error logging in ProcessReport
                // can still use it.
                PageRequest = this.Page.Request;
                // The handler returns without waiting; ProcessReport reports its state through
                // ProgressBox.SetInfo.
                Global.CallMethodInANewThread(ProcessReport);
            }
        }

        #endregion

        #region Business Code

        /// <summary>
        /// Runs on the worker thread: it reads the form, runs the report, sends it to the chosen
        /// output and moves the progress box through steps 0 to 2 of 2, or to an error state.
        /// </summary>
        private void ProcessReport()
        {
            var rptStatusStr = "";

            // Step 0 of 2: preparing.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // The fallback date is SqlDateTime.MinValue, the lowest date a SQL datetime accepts.
            this.fromDate = ConvertToDateTime(txtFromDate.Text, (DateTime)System.Data.SqlTypes.SqlDateTime.MinValue).Value;
            // The end date is moved one day later to form the exclusive upper bound: an end date
            // of day D becomes midnight of D+1. The fallback is the SQL maximum less one day, so
            // adding the day stays inside SQL datetime range.
            this.toDate = ConvertToDateTime(txtToDate.Text, ((DateTime)System.Data.SqlTypes.SqlDateTime.MaxValue).AddDays(-1)).Value.AddDays(1);
            // Textbox values are copied into fields here because runRpt reads the fields and
            // replaces blanks with defaults.
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            entityFromCode = txtEntityFromCode.Text;
            entityToCode = txtEntityToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;
            this.currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            this.orderBy = (eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);

            // Bumps the window counter so this run's export window name differs from the previous
            // one.
            ViewState["salesTotalsByCustomerWindowID"] = (int)ViewState["salesTotalsByCustomerWindowID"] + 1;

            // The database is chosen using the last included day, which is toDate minus the added
            // day.
            var reportCompanyDatabase = GetReadOnlyDatabase(this.toDate.AddDays(-1));
            Exception exception = null;

            // Exceptions from runRpt are captured rather than left to escape the worker thread, so
            // they can be logged and shown in the progress box.
            try
            {
                runRpt(reportCompanyDatabase);
            }
            catch (Exception e)
            {
                exception = e;
            }

            // Step 1 of 2: printing or exporting.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (exception == null)
            {
                Exception ex = null;
                 
                // A printer choice goes to the terminal's report printer. Every other choice is
                // exported, using the selected format and the window counter.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    ex = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    ex = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["salesTotalsByCustomerWindowID"]);

                    if (ex == null)
                    {
                        // After a successful export, builds the script that opens the exported
                        // file in a window named after the report and the run number.
                        rptStatusStr = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["salesTotalsByCustomerWindowID"], "|SalesTotalsByCustomerReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                // The report and helper are released after output, whether it succeeded or not.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // A print or export error is logged with request details, and the progress box
                // shows a printing or running message to match the chosen output.
                if (ex != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1,
                        Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ?
                        Resource.GetString("ReportErrorPrinting") :
                        Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // Only a successful export sets a script, so the progress box runs it and closes;
            // printing just closes the box.
            if (!string.IsNullOrEmpty(rptStatusStr))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, rptStatusStr);
                return;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        #endregion

        #region Textbox Events

        /// <summary>
        /// Reformats the minimum total as a value. An empty box becomes 0, and nothing changes
        /// while the validator reports it invalid.
        /// </summary>
        protected void txtMinimumTotal_TextChanged(object sender, EventArgs e)
        {
            //Se os campos não são válidos não puxa o valor currency
            if (!this.cvMinimumTotal.IsValid)
            {
                return;
            }

            string AmountToString = string.IsNullOrEmpty(txtMinimumTotal.Text) ? "0" : txtMinimumTotal.Text;
            decimal Amount = Convert.ToDecimal(AmountToString);

            this.txtMinimumTotal.Text = Global.GetFormatedValue(Amount);
        }

        #endregion

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resizes the form window and shows or hides the export-format row for the chosen
            // output, using a base size of 580 by 450.
            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(580, 450, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// Sets the range textboxes to the default limits that runRpt treats as "no filter", with
        /// empty lower bounds for user and sales person.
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
            txtSalesPersonFromCode.Text = "";
            txtSalesPersonToCode.Text = "ZZZ";
        }
    }
}
