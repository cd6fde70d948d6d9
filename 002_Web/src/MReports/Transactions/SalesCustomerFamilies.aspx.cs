/*
 * Produces a per-customer, per-article-family sales report from closed, non-deleted customer
 * document lines. On the first request, Page_Load fills the filter form with defaults and options.
 * A confirm click sends ProcessReport to a new thread. ProcessReport copies every control value
 * into the page fields and then calls runRpt, which queries the lines, narrows them by each range
 * and folds each line (or, for compositions, each component, recursively) into
 * listTopSalesByFamily, keyed by family and customer. That list feeds the ActiveReports layout,
 * which is shown, printed or exported while the progress box reports each stage. runRpt and its
 * helpers read only the fields set in ProcessReport, so those fields must be filled first.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Xml.Schema;
using System.Linq;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using System.Data;
using System.Threading;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web;
using Web.BusinessFunctions;
using static Web.LogTools;
using Web.ReportTools;
using Web.WebUserControls;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Export.Xls;
using DorneTia;

namespace Web.MReports.Transactions
{
    public partial class SalesCustomerFamilies : WebUIBasePage
    {
        /// <summary>
        /// Fixed identifier this page returns through the overridden base property.
        /// </summary>
        public override string PageOptionID { get { return "reportTransactionsSalesCustomerFamilies"; } }

        #region Declarations

        /// <summary>
        /// Single report instance for the run: runRpt loads its layout and data, and ProcessReport
        /// prints or exports it and then disposes it.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Collects the criteria lines shown in the report header and, after an export, supplies
        /// FullHTTPExportFilename for the script that opens the viewer window.
        /// </summary>
        Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();
        /// <summary>
        /// Base name used to find the standard or custom layout, to name the exported file and to
        /// prefix the viewer window name.
        /// </summary>
        string report = "SalesCustomerFamilies";
        /// <summary>
        /// Created again in every Page_Load; it fills, reads and validates the document type and
        /// currency multi-select dropdowns.
        /// </summary>
        BFReports bfReports;
        /// <summary>
        /// Set at the start of runRpt so that the recursive AddFamilyValuesFromComponent can query
        /// compositions without the context being passed to it.
        /// </summary>
        DorneTiaDataContext runReportDatabase;

        /// <summary>
        /// Inclusive lower bound for the document date.
        /// </summary>
        DateTime fromDate;
        /// <summary>
        /// Exclusive upper bound: ProcessReport sets it one day after the entered end date.
        /// </summary>
        DateTime toDate;
        /// <summary>
        /// The range bounds are plain strings copied from the textboxes in ProcessReport; runRpt
        /// replaces empty ones with the BindReport defaults before it tests them.
        /// </summary>
        string familyFromCode = "";
        string familyToCode = "";
        string articleFromCode = "";
        string articleToCode = "";
        string warehouseFromCode = "";
        string warehouseToCode = "";
        string terminalFromCode = "";
        string terminalToCode = "";
        string customerFromCode = "";
        string customerToCode = "";
        string userFromCode = "";
        string userToCode = "";
        string salesPersonFromCode = "";
        string salesPersonToCode = "";
        /// <summary>
        /// Currency code typed by the user, used to resolve the report currency ID and printed in
        /// the criteria when a non-local currency is chosen.
        /// </summary>
        string currencyCode = "";

        /// <summary>
        /// Captured on the request thread before the worker starts, so that errors logged by the
        /// worker can be formatted with the originating request.
        /// </summary>
        HttpRequest PageRequest;

        /// <summary>
        /// Parsed from ddlCurrencyToUse in ProcessReport; LocalCurrency makes the report use the
        /// configured local currency.
        /// </summary>
        eCurrencyToUse currencyToUse;

        /// <summary>
        /// Parsed from ddlArticlesShow; ArticlesAndComponents makes runRpt replace composition
        /// lines with their components.
        /// </summary>
        eArticlesShow articlesShow;

        /// <summary>
        /// Parsed from ddlArticlesOfTypeMenu; decides whether the menu line or its component lines
        /// are dropped.
        /// </summary>
        eArticlesOfTypeMenu articlesOfTypeMenu;

        /// <summary>
        /// Accumulator behind the report data source: AddFamilyValues keeps at most one entry per
        /// family and customer pair, and runRpt sorts the entries by customer and then by family.
        /// </summary>
        List<cTopSalesByFamily> listTopSalesByFamily = new List<cTopSalesByFamily>();

        #endregion

        #region Events

        /// <summary>
        /// Runs on every request, so the confirm button handler is wired again before postback
        /// events fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Adds the multi-select stylesheet and script needed by the client-side init scripts
            // registered in Page_Load.
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers the client function behind the progress box that wucButton_OnCommand later
            // opens.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// On the first request, sets up defaults, options, visibility and the window counter. On
        /// every request, registers the help lists, syncs the currency textbox with the currency
        /// choice and re-emits the multi-select init scripts.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Built on every request, because the button handler and the startup scripts below
            // both need it.
            bfReports = new BFReports(CompanyDatabase, Resource);

            //Preenche o modelo
            if (!IsPostBack)
            {
                //Preenche
                BindReport();

                //Inicia os butões do fundo
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // The cancel button only runs the client-side close script, with no server round
                // trip.
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The sales person and composition rows are shown only under the matching license
                // options; runRpt checks the same options before adding criteria lines.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);

                // Without the currency license, all three currency rows are hidden together.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // Each value is the enum's GetHashCode, which for an enum is its underlying
                // integer, so Convert.ToByte(SelectedValue) maps straight back to eReportSendTo.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), eReportSendTo.Screen.GetHashCode().ToString()));
                // The printer destination is offered only outside the SaaS working model.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), eReportSendTo.Printer.GetHashCode().ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), eReportSendTo.File.GetHashCode().ToString()));
                ddlSendTo.SelectedValue = eReportSendTo.Screen.GetHashCode().ToString();

                // Menu content options use the same GetHashCode encoding; the initial choice comes
                // from the general configuration.
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowMenu"), eArticlesOfTypeMenu.Menus.GetHashCode().ToString()));
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowComponents"), eArticlesOfTypeMenu.Components.GetHashCode().ToString()));
                Global.SetSafeDropdownValue(ref ddlArticlesOfTypeMenu, (int)generalConfiguration.ReportPrintArticleMenuContent);

                txtFromDate.Focus();

                // Window counter starts at zero; ProcessReport increments it before each run, so
                // every export gets its own file id and viewer window name.
                ViewState["salesCustomerFamiliesWindowsID"] = 0;

                // Default period runs from 1 January of the current working date's year to the
                // working date itself.
                var currentDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = new DateTime(currentDate.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentDate.ToShortDateString();

                // When a custom layout exists for this company, the selector is shown and index 1
                // is preselected; otherwise it stays hidden at index 0. runRpt compares the
                // selected value with eReportSource.Custom to pick the layout.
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

                // Points the update-progress image at the style's image path when that control is
                // present.
                HtmlImage MyImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (MyImage != null)
                {
                    // Builds the spinner path from the current style's image folder.
                    MyImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Stores the local currency code so that later requests can refill the locked
                // currency textbox without another lookup.
                ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                //Esconder/Mostrar o choose report to select
                ddlSendTo_SelectedIndexChanged(null, null);

                // Only document types for customer entities are offered, matching the entity
                // filter in runRpt.
                var listDocumentEntities = new List<eEntityType>() { eEntityType.Customer };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, listDocumentEntities, true, false);

                // Fills the multi-select of document currencies used by the currency filter.
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
            }

            // Help lists are registered on every request, including postbacks.
            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);
            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtCustomerFromCode, wucCustomerHelpListFromCode);
            RegisterTextboxHelp(txtCustomerToCode, wucCustomerHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // With EntitledCurrency the code can be typed and picked from the help list. Any other
            // choice resets the textbox to the local currency code stored on the first request and
            // locks it.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)eCurrencyToUse.EntitledCurrency)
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

            // Escape closes the window, the same as the cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Both scripts are registered on every request under distinct keys, so each
            // multi-select is initialised after every round trip.
            string Script = bfReports.GetDropdownListClientScript(this.ddlDocumentType);
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", Script, true);

            // Init script for the currency multi-select, under its own key.
            string Script2 = bfReports.GetDropdownListClientScript(this.ddlCurrencies);
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", Script2, true);
        }

        #endregion

        #region Private Methods

        #region runRpt

        /// <summary>
        /// Responsável por executar o relatório
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            #region Valida Campos

            // Clears earlier messages before the run.
            wucMessagePanel1.ClearMessage();
            // Stored for the recursive composition walk in AddFamilyValuesFromComponent.
            runReportDatabase = reportCompanyDatabase;

            // Empty bounds become the same values BindReport writes. Each filter below is added
            // only when a bound differs from those values, so untouched ranges cost no extra
            // condition. Empty "from" codes for articles, users and sales persons stay empty, and
            // string.Compare puts any non-null code at or after the empty string.
            if (String.IsNullOrEmpty(familyFromCode)) familyFromCode = "0";
            if (String.IsNullOrEmpty(familyToCode)) familyToCode = "999999";
            if (String.IsNullOrEmpty(articleToCode)) articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            if (String.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (String.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (String.IsNullOrEmpty(customerFromCode)) customerFromCode = "0";
            if (String.IsNullOrEmpty(customerToCode)) customerToCode = "9999999";
            if (String.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (String.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (String.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (String.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // Local currency uses the configured ID; otherwise the ID is resolved from the typed
            // code.
            int reportCurrencyID;
            if (currencyToUse == eCurrencyToUse.LocalCurrency)
            {
                reportCurrencyID = generalConfiguration.LocalCurrencyID;
            }
            else
            {
                reportCurrencyID = new BFCurrency(reportCompanyDatabase).GetCurrencyFromCode(currencyCode).ID;
            }

            #endregion

            // Provides the currency conversion applied to each line total.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);

            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            // The local currency also supplies the decimal count for the value format label.
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            Currency reportCurrency;
            // Target currency for every converted line total: the local currency, or the one whose
            // code is in the currency textbox.
            if (currencyToUse == eCurrencyToUse.LocalCurrency)
            {
                reportCurrency = localCurrency;
            }
            else
            {
                reportCurrency = bfCurrency.GetCurrencyFromCode(txtCurrencyCode.Text);
            }

            // Lazy query over sale document lines (transaction type 0) for customers, not deleted
            // and closed, dated within [fromDate, toDate). Quantity is scaled by the unit absolute
            // value, and the total without taxes is converted from the document currency into the
            // report currency. A null entity code becomes customer 0 with an empty name, so all
            // such lines accumulate under one customer entry.
            var documentDetailsList = reportCompanyDatabase.ViewReportDocumentDetails
                .Where(vrdd =>
                    vrdd.DocumentDate >= fromDate &&
                    vrdd.DocumentDate < toDate &&
                    vrdd.TransactionType == 0 &&
                    vrdd.EntityType == (int)eEntityType.Customer &&
                    vrdd.IsDeleted == false &&
                    vrdd.IsClosed == true)
                .Select(vrdd => new
                {
                    vrdd,
                    documentCurrency = bfCurrency.GetCurrencyInfo(vrdd.DocumentCurrencyID)
                })
                .Select(ds => new
                {
                    ds.vrdd.DocumentHeaderID,
                    ds.vrdd.DocumentTypeCode,
                    DocumentDate = ds.vrdd.DocumentDate.Date,
                    UserAccountLogin = ds.vrdd.UserLogin,
                    ds.vrdd.IsDeleted,
                    ds.vrdd.IsClosed,
                    ds.vrdd.WarehouseSourceCode,
                    ds.vrdd.TerminalCode,
                    CustomerCode = ds.vrdd.EntityCode == null ? 0 : Convert.ToInt32(ds.vrdd.EntityCode), //se for nulo ind. não registado
                    CustomerName = ds.vrdd.EntityName == null ? "" : ds.vrdd.EntityName, //se for nulo ind. não registado
                    DocumentTransactionType = ds.vrdd.TransactionType,
                    ds.vrdd.EntityType,
                    ds.vrdd.ReportOperationType,
                    DocumentIsTare = ds.vrdd.IsTare,
                    CurrencyCode = ds.vrdd.CurrencyCode,
                    ds.vrdd.ArticleID,
                    ds.vrdd.ArticleCode,
                    ds.vrdd.ArticleDesignation,
                    ArticleType = (eArticleType)ds.vrdd.ArticleType,
                    FamilyCode = ds.vrdd.FamilyCode,
                    FamilyDesignation = ds.vrdd.FamilyDesignation,
                    Quantity = ds.vrdd.Quantity * ds.vrdd.UnitAbsoluteValue,
                    Total = bfCalculation.ConvertCurrency(ds.documentCurrency, ds.vrdd.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, ds.vrdd.TriangulationCurrencyPrice, ds.vrdd.TriangulationCurrencyPrice),
                    SalesPersonCode = ds.vrdd.SalesPersonCode == null ? "" : ds.vrdd.SalesPersonCode,
                    ds.vrdd.TransactionType,
                    ds.vrdd.DocumentTypeSAFTCode,
                    ds.vrdd.DocumentDetailID,
                    InternalType = (eDocumentDetailInternalType)ds.vrdd.DocumentDetailInternalType,
                })
                .Distinct(); // E necessario utilizar o distinct

            #region Validar Filtros

            //Valida se selecionou um intervalo de armazéns
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                // Warehouse codes are compared as integers, not strings, so a range from 2 to 10
                // keeps warehouse "9", which a string comparison would drop.
                documentDetailsList = documentDetailsList.Where(ds => Convert.ToInt32(ds.WarehouseSourceCode) >= Convert.ToInt32(warehouseFromCode) && Convert.ToInt32(ds.WarehouseSourceCode) <= Convert.ToInt32(warehouseToCode));
            }

            //Valida se selecionou um intervalo de terminais
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                // Terminal range, compared as integers in the same way.
                documentDetailsList = documentDetailsList.Where(ds => Convert.ToInt32(ds.TerminalCode) >= Convert.ToInt32(terminalFromCode) && Convert.ToInt32(ds.TerminalCode) <= Convert.ToInt32(terminalToCode));
            }

            //Valida se selecionou um intervalo de códigos de cliente
            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                // Customer range, compared as integers; lines mapped to customer 0 stay only while
                // the range starts at 0.
                documentDetailsList = documentDetailsList.Where(ds => Convert.ToInt32(ds.CustomerCode) >= Convert.ToInt32(customerFromCode) && Convert.ToInt32(ds.CustomerCode) <= Convert.ToInt32(customerToCode));
            }

            //Valida se selecionou um intervalo de vendedores
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                // Lines with no sales person carry "", which sorts before any non-empty code, so a
                // non-empty "from" code removes them.
                documentDetailsList = documentDetailsList.Where(ds => string.Compare(ds.SalesPersonCode, salesPersonFromCode) >= 0 && string.Compare(ds.SalesPersonCode, salesPersonToCode) <= 0);
            }

            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType);
            // Document types are always filtered: only codes in the selected list pass.
            documentDetailsList = documentDetailsList.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentTypeCode));

            //Valida se selecionou um intervalo de utilizadores
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                // User login range, compared as strings in the same way as sales persons.
                documentDetailsList = documentDetailsList.Where(ds => string.Compare(ds.UserAccountLogin, userFromCode) >= 0 && string.Compare(ds.UserAccountLogin, userToCode) <= 0);
            }

            // When Item2 is true, no currency condition is added; otherwise a line's currency code
            // must be among the selected ones.
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies);
            if (!selectedCurrencyCodes.Item2)
            {
                documentDetailsList = documentDetailsList.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            //intervalo de Artigos
            if (articlesShow == eArticlesShow.Articles)
            {
                // In Articles mode, the article and family ranges apply directly to every line,
                // compositions included.
                if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                {
                    documentDetailsList = documentDetailsList.Where(ds => string.Compare(ds.ArticleCode, articleFromCode) >= 0 && string.Compare(ds.ArticleCode, articleToCode) <= 0);
                }

                //intervalo de Familias
                if (familyFromCode != "0" || familyToCode != "999999")
                {
                    documentDetailsList = documentDetailsList.Where(ds => ds.FamilyCode >= Convert.ToInt32(familyFromCode) && ds.FamilyCode <= Convert.ToInt32(familyToCode));
                }
            }
            else
            {
                //intervalo de Artigos
                if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                {
                    // In components mode, composition lines always pass, because their components
                    // are range-checked one by one in the loop below.
                    documentDetailsList = documentDetailsList.Where(dsc => dsc.ArticleType == eArticleType.Composition || string.Compare(dsc.ArticleCode, articleFromCode) >= 0 && string.Compare(dsc.ArticleCode, articleToCode) <= 0);
                }

                //intervalo de Familias
                if (familyFromCode != "0" || familyToCode != "999999")
                {
                    // Family range with the same pass-through for compositions.
                    documentDetailsList = documentDetailsList.Where(dsc => dsc.ArticleType == eArticleType.Composition || dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode));
                }
            }

            // Menus drops the component lines of menus and keeps the menu line; the other choice
            // drops the menu line and keeps its components, so a menu is never counted twice.
            if (articlesOfTypeMenu == eArticlesOfTypeMenu.Menus)
            {
                documentDetailsList = documentDetailsList.Where(ds => ds.InternalType != eDocumentDetailInternalType.MenuComponent);
            }
            else
            {
                documentDetailsList = documentDetailsList.Where(ds => ds.InternalType != eDocumentDetailInternalType.MenuArticle);
            }

            #endregion

            // Enumerating here runs the query. Each line, or each of its components, is then
            // folded into listTopSalesByFamily.
            foreach (var record in documentDetailsList)
            {
                // On tare documents the sign is inverted: "+" becomes "-" and any other value
                // becomes "+". A tare line marked "+" is therefore subtracted.
                string reportOperationType = record.ReportOperationType;
                if (record.DocumentIsTare)
                {
                    if (record.ReportOperationType == "+")
                    {
                        reportOperationType = "-";
                    }
                    else
                    {
                        reportOperationType = "+";
                    }
                }

                // A composition is broken into components only in ArticlesAndComponents mode; in
                // Articles mode it falls through and counts as one line.
                if (record.ArticleType == eArticleType.Composition)
                {
                    if (articlesShow == eArticlesShow.ArticlesAndComponents)
                    {
                        // Components of this line. Example: a component quantity of 2 under a
                        // parent total quantity of 3, with unit value 1, gives 6; a component
                        // total of 1.50 gives 1.50 × 3 = 4.50.
                        var documentDetailComponents = reportCompanyDatabase.ViewReportDocumentDetailCompositions
                            .Where(vrcm => vrcm.DocumentDetailID == record.DocumentDetailID)
                            .Select(vrcm => new cDocumentDetailComponent
                            {
                                ID = vrcm.ID,
                                ArticleDesignation = vrcm.ArticleDesignation,
                                ArticleCode = vrcm.ArticleCode,
                                ArticleType = (eArticleType)vrcm.ArticleType,
                                FamilyCode = vrcm.FamilyCode,
                                FamilyDesignation = vrcm.FamilyDesignation,
                                Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                                Total = vrcm.TotalWithoutTaxes * (decimal)vrcm.ParentTotalQuantity
                            });

                        //intervalo de Artigos
                        if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                        {
                            // Nested compositions pass this range check, so their own children can
                            // be checked during the recursion.
                            documentDetailComponents = documentDetailComponents.Where(dsc => dsc.ArticleType == eArticleType.Composition || string.Compare(dsc.ArticleCode, articleFromCode) >= 0 && string.Compare(dsc.ArticleCode, articleToCode) <= 0);
                        }

                        //intervalo de Familias
                        if (familyFromCode != "0" || familyToCode != "999999")
                        {
                            // Family range for components, with the same pass-through for nested
                            // compositions.
                            documentDetailComponents = documentDetailComponents.Where(dsc => dsc.ArticleType == eArticleType.Composition || dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode));
                        }

                        // Nested compositions recurse. Plain components are credited to the parent
                        // line's customer with the parent line's sign.
                        foreach (var recordComposition in documentDetailComponents)
                        {
                            if (recordComposition.ArticleType == eArticleType.Composition)
                            {
                                AddFamilyValuesFromComponent(recordComposition, reportOperationType, record.CustomerCode, record.CustomerName);
                            }
                            else
                            {
                                AddFamilyValues(recordComposition.FamilyCode, recordComposition.FamilyDesignation, record.CustomerCode, record.CustomerName, recordComposition.Quantity, recordComposition.Total, reportOperationType);
                            }
                        }
                        // Skips adding the composition line itself, because its value is already
                        // counted through its components.
                        continue;
                    }
                }

                // Plain articles, and compositions in Articles mode, are added with the line's own
                // quantity and converted total.
                AddFamilyValues(record.FamilyCode, record.FamilyDesignation, record.CustomerCode, record.CustomerName, record.Quantity, record.Total, reportOperationType);
            }

            // Loads the custom layout when the custom option is selected, otherwise the standard
            // one.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == (byte)ReportTools.eReportSource.Custom));

            //Evitar que apareça o print preview no relatório
            rpt.Document.Printer.PrinterName = "";

            //Associa a SQL ao relatório
            rpt.DataSource = listTopSalesByFamily
                .OrderBy(l => l.EntityCode)
                .ThenBy(l => l.FamilyCode)
                .ToList();

            //invocar o processo de paginação
            rpt.Restart();

            #region Enviar as label's necessárias para o relatório

            // Applies resource strings to the report's labels.
            ResourceTools.SetResource(Resource, rpt);

            //Headers
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            // Generation time taken from the server clock.
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // Format strings read by the layout: quantity decimals from the general configuration,
            // value decimals from the local currency's article decimals.
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.ArticleDecimals));
            // Passes the articles-show mode to the layout as its numeric value.
            ReportMethod.SetReportLabelContent(rpt, "lblArticlesShow", Convert.ToByte(articlesShow).ToString());

            // Criteria lines are rebuilt on each run. They show the bounds after the defaults
            // above were applied, so an empty range prints its default values.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            // The sales person range is listed only under the same license that shows its row.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }
            // Warehouse, terminal and customer ranges are always listed.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + customerFromCode + " " + Resource.GetString("ReportToCustomer") + " " + customerToCode);

            // Lists the selected document type codes as a single string.
            var selectedDocumentTypesString = bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + selectedDocumentTypesString);

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            // Currency criteria are listed only under the currency license.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                var selectedCurrenciesString = bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + selectedCurrenciesString);

                // Shows the local currency label or the typed currency code.
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == eCurrencyToUse.LocalCurrency ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }

            // The articles-show choice is listed only under the composition license.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesShowOnly") + " : " + (articlesShow == eArticlesShow.Articles ? Resource.GetString("ReportArticles") : Resource.GetString("ReportArticlesComposition")));
            }
            // The menu content choice is listed only under the article questions license.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesOfTypeMenu") + " : " + (articlesOfTypeMenu == eArticlesOfTypeMenu.Menus ? Resource.GetString("ArticlesOfTypeMenuShowMenu") : Resource.GetString("ArticlesOfTypeMenuShowComponents")));
            }

            // Notes in the criteria when the data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            // Writes the collected criteria lines into the report.
            ReportMethod.ApplyDynamicQuery(rpt);

            #endregion

            //mostrar o relatório
            rpt.Run(false);
        }

        /// <summary>
        /// Row shape for one composition component. ID lets AddFamilyValuesFromComponent find
        /// children through ParentDocumentDetailCompositionID.
        /// </summary>
        private class cDocumentDetailComponent
        {
            /// <summary>
            /// Composition row ID, matched against ParentDocumentDetailCompositionID to load
            /// children.
            /// </summary>
            public int ID;
            public eArticleType ArticleType;
            public int FamilyCode;
            /// <summary>
            /// Already multiplied by the parent's total quantity and the unit absolute value.
            /// </summary>
            public double Quantity;
            /// <summary>
            /// Component total without taxes, already multiplied by the parent's total quantity.
            /// </summary>
            public decimal Total;
            public string ArticleDesignation = "";
            public string ArticleCode = "";
            public string FamilyDesignation = "";
        }

        /// <summary>
        /// Walks one level of a nested composition and recurses for deeper ones, stopping where a
        /// component has no composition children. It reads runReportDatabase and the range fields,
        /// so it is valid only inside a runRpt call. The sign and customer come down unchanged from
        /// the top document line.
        /// </summary>
        private void AddFamilyValuesFromComponent(cDocumentDetailComponent recordComposition, string ReportOperationType, int EntityCode, string EntityName)
        {
            // Children are found by their parent composition ID and scaled in the same way as the
            // first level.
            var documentDetailComponents = runReportDatabase.ViewReportDocumentDetailCompositions
                .Where(vrcm => vrcm.ParentDocumentDetailCompositionID == recordComposition.ID)
                .Select(vrcm => new cDocumentDetailComponent
                {
                    ID = vrcm.ID,
                    ArticleDesignation = vrcm.ArticleDesignation,
                    ArticleCode = vrcm.ArticleCode,
                    ArticleType = (eArticleType)vrcm.ArticleType,
                    FamilyCode = vrcm.FamilyCode,
                    FamilyDesignation = vrcm.FamilyDesignation,
                    Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                    Total = vrcm.TotalWithoutTaxes * (decimal)vrcm.ParentTotalQuantity
                });

            //intervalo de Artigos
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                // Same article range rule as in runRpt; nested compositions pass.
                documentDetailComponents = documentDetailComponents.Where(dsc => dsc.ArticleType == eArticleType.Composition || string.Compare(dsc.ArticleCode, articleFromCode) >= 0 && string.Compare(dsc.ArticleCode, articleToCode) <= 0);
            }

            //intervalo de Familias
            if (familyFromCode != "0" || familyToCode != "999999")
            {
                // Same family range rule; nested compositions pass.
                documentDetailComponents = documentDetailComponents.Where(dsc => dsc.ArticleType == eArticleType.Composition || dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode));
            }

            // Recurses for compositions; every other component is accumulated.
            foreach (cDocumentDetailComponent component in documentDetailComponents)
            {
                if (component.ArticleType == eArticleType.Composition)
                {
                    AddFamilyValuesFromComponent(component, ReportOperationType, EntityCode, EntityName);
                }
                else
                {
                    AddFamilyValues(component.FamilyCode, component.FamilyDesignation, EntityCode, EntityName, component.Quantity, component.Total, ReportOperationType);
                }
            }
        }

        /// <summary>
        /// One row of the report data source: running quantity and total for one family and one
        /// customer.
        /// </summary>
        private class cTopSalesByFamily
        {
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public double Quantity { get; set; }
            public decimal Total { get; set; }
            public int EntityCode { get; set; }
            public string EntityName { get; set; }
        }

        /// <summary>
        /// Finds the entry for the family and customer pair, or creates one, then adds the values
        /// for "+" or subtracts them for "-". Example: "+" with quantity 5 and total 10, then "-"
        /// with 2 and 4, leaves 3 and 6. Any other sign leaves the values unchanged, but a new
        /// entry is still added at zero. Designation and name come from the first line seen for the
        /// pair.
        /// </summary>
        private void AddFamilyValues(int FamilyCode, string FamilyDesignation, int EntityCode, string EntityName, double Quantity, decimal Total, string ReportOperationType)
        {
            cTopSalesByFamily tempRecord = null;
            bool addNew = false;

            // Linear search over the list on every call.
            IEnumerable<cTopSalesByFamily> listFamilies = listTopSalesByFamily.Where(tsbf => tsbf.FamilyCode == FamilyCode && tsbf.EntityCode == EntityCode);
            if (listFamilies.Any())
            {
                // At most one match can exist, because entries are added only when none is found.
                tempRecord = listFamilies.First();
            }
            else
            {
                // New entry; it is appended to the list only after its values have been updated.
                addNew = true;
                tempRecord = new cTopSalesByFamily()
                {
                    FamilyCode = FamilyCode,
                    FamilyDesignation = FamilyDesignation,
                    EntityCode = EntityCode,
                    EntityName = EntityName
                };
            }

            // Only the exact strings "+" and "-" change the totals.
            if (ReportOperationType == "+")
            {
                tempRecord.Quantity += Quantity;
                tempRecord.Total += Total;
            }
            else if (ReportOperationType == "-")
            {
                tempRecord.Quantity -= Quantity;
                tempRecord.Total -= Total;
            }

            // New entries are appended after updating, so the list never holds a pair twice.
            if (addNew)
            {
                listTopSalesByFamily.Add(tempRecord);
            }
        }

        #endregion

        #region wucButton_OnCommand

        /// <summary>
        /// Acts only on Confirm when both multi-selects pass validation. It opens the progress box
        /// on the client, captures the request and runs the report on a separate thread, so the
        /// postback returns without waiting.
        /// </summary>
        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm" && bfReports.SelectionIsValid(this.ddlDocumentType, this.cvDocumentTypes) && bfReports.SelectionIsValid(this.ddlCurrencies, this.cvCurrencies))
            {
                // Emits the script that opens the progress box for this command.
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);

                // Must be captured here, on the request thread, for error logging in the worker.
                PageRequest = Page.Request;
                // Hands the report work to a separate thread.
                Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
            }
        }

        /// <summary>
        /// Runs on the worker thread. It snapshots inputs, builds the report, sends it to its
        /// destination and reports two progress steps, or an error, through the progress box.
        /// </summary>
        private void ProcessReport()
        {
            string ScriptProcess = "";

            // Step 0 of 2: preparing.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            //Colocar os valores que vão ser passados para a query em valores temporários, pois como é necessário correr o relatório numa thread à parte,
            // se for pedida uma alteração a esses valores, a query vai ser feita com os novos
            fromDate = ConvertToDateTime(txtFromDate.Text, System.Data.SqlTypes.SqlDateTime.MinValue.Value).Value;
            // The end date plus one day makes runRpt's "<" test include the whole end day; a date
            // D gives toDate = D + 1 at midnight. An empty end date falls back to the SQL maximum
            // minus one day, so adding the day stays within SQL range. An empty start date falls
            // back to the SQL minimum.
            toDate = ConvertToDateTime(txtToDate.Text, System.Data.SqlTypes.SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);
            // From here on, runRpt reads only these copies, never the controls.
            familyFromCode = txtFromFamilyCode.Text;
            familyToCode = txtToFamilyCode.Text;
            articleFromCode = txtArticleFromCode.Text;
            articleToCode = txtArticleToCode.Text;
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            customerFromCode = txtCustomerFromCode.Text;
            customerToCode = txtCustomerToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;
            // Dropdown values are decoded with the same integer encoding used when the options
            // were added.
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            articlesShow = (eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);
            articlesOfTypeMenu = (eArticlesOfTypeMenu)Convert.ToByte(ddlArticlesOfTypeMenu.SelectedValue);

            // New window counter for this run, used in the export and the viewer window name.
            ViewState["salesCustomerFamiliesWindowsID"] = (int)ViewState["salesCustomerFamiliesWindowsID"] + 1;

            // The database is chosen by the last day actually included, which is toDate minus one
            // day.
            DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(this.toDate.AddDays(-1));

            // Errors from runRpt are caught and kept, so the progress box can show them instead of
            // the thread failing.
            Exception threadException = null;
            try
            {
                runRpt(reportCompanyDatabase);
            }
            catch (Exception e)
            {
                threadException = e;
            }

            // Step 1 of 2: sending the report out.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);


            // O relatório foi todo construído com sucesso, vamos enviá-lo para onde foi selecionado: ecrã, printer ou ficheiro
            if (threadException == null)
            {
                Exception reportSendToException = null;
                // Printer output uses the terminal's report printer; screen and file go through
                // export.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (int)eReportSendTo.Printer)
                {
                    reportSendToException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // Export uses the format in ddlDocType, the terminal's default zoom and the
                    // window counter.
                    reportSendToException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["salesCustomerFamiliesWindowsID"]);
                    if (reportSendToException == null)
                    {
                        // The viewer opening script is built only after a successful export; its
                        // name includes the counter, so each run opens its own window.
                        ScriptProcess = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["salesCustomerFamiliesWindowsID"], "|SalesCustomerFamiliesReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                // The report and the helper are released after sending, whether or not sending
                // succeeded.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // A send error is logged with the captured request, and the progress box shows a
                // printing or running error to match the destination.
                if (reportSendToException != null)
                {
                    //Erro inexperado
                    LogTools.Add(LogTools.eType.FatalError, reportSendToException.Message, Global.GetFormatedException(reportSendToException, PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(ddlSendTo.SelectedValue) == (int)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning")), false, false);
                    return;
                }
            }
            else
            {
                //Erro inexperado
                LogTools.Add(LogTools.eType.FatalError, threadException.Message, Global.GetFormatedException(threadException, PageRequest));
                // A build error is logged and shown as a running error; nothing is sent.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
            // With a script to run (screen or file export), the progress box runs it and closes;
            // with printing, it just closes.
            if (!String.IsNullOrEmpty(ScriptProcess))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, ScriptProcess);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        #endregion

        /// <summary>
        /// Returns the company currency with the given ID, or null when none matches.
        /// </summary>
        private Currency GetSelectedCurrency(int currencyID)
        {
            var companyCurrency = CompanyDatabase.Currencies
                .Where(c => c.ID == currencyID);

            if (!companyCurrency.Any())
            {
                return null;
            }

            return companyCurrency.First();
        }

        #region ddlSendTo_SelectedIndexChanged

        /// <summary>
        /// Resizes the form and shows or hides the export format row for the chosen destination.
        /// Page_Load also calls it once with null arguments to set the initial state.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Form base size is 640 by 440; the helper adjusts it for the chosen destination.
            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(640, 440, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        #endregion

        #region BindReport

        /// <summary>
        /// First-request defaults. These exact values are the ones runRpt treats as "no filter", so
        /// changing one here requires changing the matching test there.
        /// </summary>
        private void BindReport()
        {
            // Family range covering codes 0 to 999999.
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";
            txtArticleFromCode.Text = "";
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            // Warehouse and terminal ranges default to 0 to 9999.
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            // Customer range defaults to 0 to 9999999, which includes customer 0 for lines with no
            // customer code.
            txtCustomerFromCode.Text = "0";
            txtCustomerToCode.Text = "9999999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            // User and sales person ranges start empty, which sorts before every code.
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
            txtSalesPersonFromCode.Text = "";
            txtSalesPersonToCode.Text = "ZZZ";
        }

        #endregion

        #endregion
    }
}
