/*
 * Builds a form that collects filters for a report of closed supplier order lines, then produces
 * the report on a background thread and sends it to the screen, a printer or a file. Page_Load
 * fills the form on the first request, and on every request it registers the help lists and the
 * dropdown scripts again. The family and sub-family boxes enable the next level only when one
 * existing code is chosen, and they pass that restriction to the help lists through session keys.
 * Confirm validates the multi-selects and starts ProcessReport, which copies the form into fields,
 * calls runRpt and then prints or exports rpt.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Web.BusinessFunctions;
using DorneTia;
using Web.WebUserControls;
using System.Threading;
using System.Data.SqlTypes;
using DataDynamics.ActiveReports;
using System.IO;
using Web.ReportTools;

#endregion Using Directives

namespace Web.MReports.Transactions {
    /// <summary>
    /// Representa a página de geração do relatório de Extratos de Documentos Agrupados por Fornecedor e Por Artigo
    /// </summary>
    public partial class OrdersSuppliersSupplierExtracts : WebUIBasePage {
        /// <summary>
        /// Report engine instance. It is filled by runRpt and then disposed and set to null by
        /// ProcessReport after output, so one page instance runs one report.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Helper that loads layouts, fills labels, builds the filter summary and prints or
        /// exports. ProcessReport sets it to null after output.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Base name of the report. It is used to find the layout file, to check for a custom
        /// version, to name the export and to name the window that opens the result.
        /// </summary>
        private string report = "OrdersSuppliersSupplierExtracts";

        /// <summary>
        /// Raw text of the range boxes, copied here by ProcessReport. runRpt replaces empty values
        /// with the sentinel bounds that BindReport puts in the boxes, and prints these values in
        /// the report header.
        /// </summary>
        private string familyFromCode = "";
        private string familyToCode = "";
        private string subFamilyFromCode = "";
        private string subFamilyToCode = "";
        private string subSubFamilyFromCode = "";
        private string subSubFamilyToCode = "";
        private string articleFromCode = "";
        private string articleToCode = "";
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
        /// Currency code typed in txtCurrencyCode. It is used only when currencyToUse is not Local.
        /// </summary>
        private string currencyCode = "";
        /// <summary>
        /// Rows added by AddArticleValues during runRpt. They are sorted and given to rpt as its
        /// data source.
        /// </summary>
        private List<cArticleExtract> listArticleExtracts = new List<cArticleExtract>();

        /// <summary>
        /// One report row per order line, holding article, supplier, document and date data.
        /// Amounts are already converted to the report currency and signed by the line's operation
        /// type.
        /// </summary>
        private class cArticleExtract {
            public int ID;

            public eArticleType ArticleType;

            public string ArticleCode { get; set; }

            public string ArticleDesignation { get; set; }

            public string UnitCode { get; set; }

            public double Quantity { get; set; }

            public double QuantityToDeliver { get; set; }

            public double DeliveredQuantity { get; set; }

            public double UnitAbsoluteValue { get; set; }

            public decimal TotalWithoutTaxes { get; set; }

            public decimal TotalDoc { get; set; }

            public decimal DocumentDiscountValue { get; set; }

            public decimal ArticleTotalTaxes { get; set; }

            public decimal ArticleDiscounts { get; set; }

            public decimal UnitPriceWithoutTaxesAfterDiscounts { get; set; }

            public int EntityCode { get; set; }

            public string EntityName { get; set; }

            public int DocumentWarehouse { get; set; }

            public string DocumentSalesPerson { get; set; }

            public string Document { get; set; }

            public string DocumentCodeNumberYear { get; set; }

            public string FormatedDocumentDate { get; set; }

            public string FormatedDocumentDeliveryDate { get; set; }

            public DateTime DocumentDeliveryDate { get; set; }

            public DateTime DocumentDate { get; set; }
        }

        /// <summary>
        /// Created at the start of every Page_Load, so it exists for wucButton_OnCommand and for
        /// the background run on postbacks.
        /// </summary>
        BFReports bfReports;

        #region PageOptionID
        /// <summary>
        /// Identificador da opção de página (utilizado caso exista algum modelo de auto-completação associado à opção)
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                // Option key of this report page, returned as a fixed string.
                return "reportTransactionsOrdersSuppliersSupplierExtracts";
            }
        }

        #endregion PageOptionID

        /// <summary>
        /// Start of the period. Lines dated on or after it are included.
        /// </summary>
        private DateTime fromDate;

        /// <summary>
        /// Exclusive end of the period: the entered "to" date plus one day. Any line dated during
        /// the entered last day is therefore still before it.
        /// </summary>
        private DateTime toDate;

        /// <summary>
        /// Request captured on the request thread before ProcessReport starts on another one.
        /// ProcessReport uses it when formatting logged exceptions.
        /// </summary>
        private HttpRequest PageRequest;

        private eCurrencyToUse currencyToUse;

        private eArticlesShow articlesShow;

        #region Métodos de eventos da página
        /// <summary>
        /// Evento de execução do inicio da página, após inicialização da página 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // The click handler is attached during init so that it is in place when postback
            // events are raised after load. The multi-select assets are added here, before
            // Page_Load registers the dropdown startup scripts.
            base.OnInit(e);
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect, null);

            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            // Registers the client function that opens the progress box for the Confirm command.
            // wucButton_OnCommand later calls that function through a startup script.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        /// <summary>
        /// Evento de execução do carregamento da página. Neste evento, todos os componentes da página são carregados e poderão ser acedidos através de programação de forma a executar uma determinada acção
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {

            // Needed on every request, postbacks included, because the click handler and
            // ProcessReport use it.
            bfReports = new BFReports(this.CompanyDatabase, this.Resource);
            if (!IsPostBack) {
                // Puts the default bounds in the range boxes. These defaults match the sentinels
                // in runRpt, so a form left untouched adds no range filter.
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The sales-person row is shown only with the matching license option.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
               
                // Without the currencies license, the three currency rows are hidden. runRpt also
                // leaves the currency lines out of the header under the same check.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies)) {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                // The printer option is offered only when the application is not running as SaaS.
                // Screen and file are always offered.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS) {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();

                // Counter that gives each generated report its own window name. ProcessReport
                // increments it on every run.
                this.ViewState["ordersSuppliersSupplierExtractsWindowID"] = 0;


                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");


                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");


                // By default the period runs from the first of January of the working date's year
                // up to the working date itself.
                DateTime now =
                    Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = new DateTime(now.Year, 1, 1).ToShortDateString();
                txtToDate.Text = now.ToShortDateString();

                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);

                var documentEntities = new List<eEntityType>() { eEntityType.Supplier };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, documentEntities, false, false);

                bfReports.FillCurrencySelectOptions(ddlCurrencies);

                // When the company has a custom layout for this report, the row is shown and the
                // second item is preselected. runRpt loads the custom layout when the selected
                // value is 1.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report)) {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                } else {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }


                // The values 3 and 9 are read back in runRpt, where "9" sorts by delivery date and
                // any other value by document date.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDate"), ((byte)3).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDeliveredDate"), ((byte)9).ToString()));


                // These values match the switch on ddlOrderStatus in runRpt: 0 for all, 1 for
                // orders still to liquidate, 2 for liquidated orders.
                ddlOrderStatus.Items.Add(new ListItem(Resource.GetString("ReportOrderStatusAll"), "0"));
                ddlOrderStatus.Items.Add(new ListItem(Resource.GetString("ReportOrderStatusToLiquidate"), "1"));
                ddlOrderStatus.Items.Add(new ListItem(Resource.GetString("ReportOrderStatusLiquidated"), "2"));

                // The image is looked up inside the UpdateProgress template, so it may be missing.
                // The null check avoids setting Src on it in that case.
                var ajaxImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxImage != null) {
                    ajaxImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                //Assume Moeda Local como moeda que estará na caixa de Texto
                var localCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
                // The local currency code is kept in ViewState so that later postbacks can put it
                // back into txtCurrencyCode while the box is disabled.
                this.ViewState["CurrencyCode"] = localCurrency.CurrencyCode;
                // Called once with null arguments so that the window size and export row match the
                // default Screen choice.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // WUCHelpLists
            RegisterTextboxHelp(this.txtFromFamilyCode, this.wucHLFromFamilyCode);
            // The help lists are registered on every request, including postbacks.
            RegisterTextboxHelp(this.txtToFamilyCode, this.wucHLToFamilyCode);

            RegisterTextboxHelp(this.txtFromSubFamilyCode, this.wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(this.txtToSubFamilyCode, this.wucHelpListToSubFamilyCode);

            RegisterTextboxHelp(this.txtFromSubSubFamilyCode, this.wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(this.txtToSubSubFamilyCode, this.wucHelpListToSubSubFamilyCode);

            RegisterTextboxHelp(this.txtArticleFromCode, this.wucArticleHelpListFromCode);
            RegisterTextboxHelp(this.txtArticleToCode, this.wucArticleHelpListToCode);

            RegisterTextboxHelp(this.txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(this.txtWarehouseToCode, this.wucWarehouseHelpListToCode);

            RegisterTextboxHelp(this.txtEntityFromCode, this.wucSupplierHelpListFromCode);
            RegisterTextboxHelp(this.txtEntityToCode, this.wucSupplierHelpListToCode);

            RegisterTextboxHelp(this.txtUserFrom, this.wucUserHelpListFrom);
            RegisterTextboxHelp(this.txtUserTo, this.wucUserHelpListTo);

            RegisterTextboxHelp(this.txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(this.txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);

            RegisterTextboxHelp(this.txtCurrencyCode, this.wucCurrencyHelpListCode);

            // Reapplies on every request the help-list restriction that an earlier postback stored
            // in session. Each apply method does nothing while its session key is null.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            // Value 1 lets the user type a currency code. Any other value puts back the local code
            // saved in ViewState and locks the box.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == 1) {
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            } else {
                txtCurrencyCode.Text = this.ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            // The Escape key runs the window close script.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // The three dropdown init scripts are registered on every request, partial postbacks
            // included, through ScriptManager.
            var documentTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesDropdownInitScript, true);

            var currenciesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesDropdownInitScript, true);

            var shippingTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesDropdownInitScript, true);
        }

        /// <summary>
        /// Reads the lines of the closed supplier orders of the chosen period that pass the page's
        /// filters, builds the report rows from them and runs the report into rpt; the caller
        /// sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds become the sentinels that BindReport uses. The range filters below
            // compare against the same sentinels and are skipped when both ends still hold them.
            // The lower article, user and sales-person bounds stay "" because every string
            // compares at or above "".
            if (string.IsNullOrEmpty(familyFromCode)) familyFromCode = "0";
            if (string.IsNullOrEmpty(familyToCode)) familyToCode = "999999";
            if (string.IsNullOrEmpty(subFamilyFromCode)) subFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subFamilyToCode)) subFamilyToCode = "999999";
            if (string.IsNullOrEmpty(subSubFamilyFromCode)) subSubFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subSubFamilyToCode)) subSubFamilyToCode = "999999";
            if (string.IsNullOrEmpty(articleToCode)) articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // These helpers use the database passed in, not CompanyDatabase, so conversion and
            // numbering read from the same source as the lines.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // The report currency is the local currency when Local is chosen. Otherwise it is
            // looked up from the typed code.
            Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);
            // With this set to false, the composition branch in the article and family filters
            // never keeps a line by itself, so each line is kept only when its own codes are in
            // range.
            bool expandCompositions = false;

            // Base query: supplier orders that are closed, dated from fromDate up to but not
            // including toDate. Each Where below only narrows this IQueryable, and the query runs
            // once, at ToList in the foreach.
            IQueryable<ViewReportDocumentDetail> detailQuery = reportCompanyDatabase.ViewReportDocumentDetails
                .Where(vrdd => vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate &&
                    vrdd.TransactionType == (byte)eTransactionType.Order &&
                    vrdd.EntityType == (byte)eEntityType.Supplier &&
                    vrdd.IsClosed == true);

            // ddlDocumentShow: 0 leaves the deleted orders out, 1 shows them too, 2 shows only them.
            switch (ddlDocumentShow.SelectedValue)
            {
                case "0": detailQuery = detailQuery.Where(vrdd => vrdd.IsDeleted == false); break;
                case "2": detailQuery = detailQuery.Where(vrdd => vrdd.IsDeleted == true); break;
            }

            // ddlOrderStatus: 1 the orders still to liquidate, 2 the liquidated ones, 0 both.
            switch (ddlOrderStatus.SelectedValue)
            {
                case "1": detailQuery = detailQuery.Where(vrdd => vrdd.IsOrderLiquidated == false); break;
                case "2": detailQuery = detailQuery.Where(vrdd => vrdd.IsOrderLiquidated == true); break;
            }

            // Non-numeric text makes Convert throw FormatException, and a value beyond Int16
            // throws OverflowException. ProcessReport catches either one and reports a running
            // error. Worked example: the bounds "3" and "9999" differ from the sentinels, so
            // warehouses 3 to 9999 are kept.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                short warehouseFrom = Convert.ToInt16(warehouseFromCode), warehouseTo = Convert.ToInt16(warehouseToCode);
                detailQuery = detailQuery.Where(vrdd => vrdd.WarehouseSourceCode >= warehouseFrom && vrdd.WarehouseSourceCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                detailQuery = detailQuery.Where(vrdd => vrdd.TerminalCode >= terminalFrom && vrdd.TerminalCode <= terminalTo);
            }
            if (entityFromCode != "0" || entityToCode != "9999999")
            {
                int supplierFrom = Convert.ToInt32(entityFromCode), supplierTo = Convert.ToInt32(entityToCode);
                detailQuery = detailQuery.Where(vrdd => vrdd.EntityCode >= supplierFrom && vrdd.EntityCode <= supplierTo);
            }
            // User logins and sales-person codes are filtered by ordinal position between the
            // bounds. The "Z" strings act only as the "no upper bound" sentinel.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
                detailQuery = detailQuery.Where(vrdd => string.Compare(vrdd.UserLogin, userFromCode) >= 0 && string.Compare(vrdd.UserLogin, userToCode) <= 0);
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
                detailQuery = detailQuery.Where(vrdd => string.Compare(vrdd.SalesPersonCode, salesPersonFromCode) >= 0 && string.Compare(vrdd.SalesPersonCode, salesPersonToCode) <= 0);

            // With compositions broken into their components, a composition line passes the article
            // and family filters: its components are filtered on their own codes.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                detailQuery = detailQuery.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || (string.Compare(vrdd.ArticleCode, articleFromCode) >= 0 && string.Compare(vrdd.ArticleCode, articleToCode) <= 0));
            if (familyFromCode != "0" || familyToCode != "999999")
            {
                int familyFrom = Convert.ToInt32(familyFromCode), familyTo = Convert.ToInt32(familyToCode);
                detailQuery = detailQuery.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || (vrdd.FamilyCode >= familyFrom && vrdd.FamilyCode <= familyTo));
            }
            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                int subFamilyFrom = Convert.ToInt32(subFamilyFromCode), subFamilyTo = Convert.ToInt32(subFamilyToCode);
                detailQuery = detailQuery.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || (vrdd.SubFamilyCode >= subFamilyFrom && vrdd.SubFamilyCode <= subFamilyTo));
            }
            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                int subSubFamilyFrom = Convert.ToInt32(subSubFamilyFromCode), subSubFamilyTo = Convert.ToInt32(subSubFamilyToCode);
                detailQuery = detailQuery.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || (vrdd.SubSubFamilyCode >= subSubFamilyFrom && vrdd.SubSubFamilyCode <= subSubFamilyTo));
            }

            (List<string> valuesList, bool isAllSelected) selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            // When the shipping-type selection is partial, a line with a null shipping type is
            // compared as "", so it matches only an empty-valued option.
            if (!selectedShippingTypes.isAllSelected)
                detailQuery = detailQuery.Where(vrdd => selectedShippingTypes.valuesList.Contains(vrdd.ShippingTypeCode == null ? "" : vrdd.ShippingTypeCode));
            (List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // This filter is applied even when all document types are selected, so only lines
            // whose type code is among the selected values are kept.
            detailQuery = detailQuery.Where(vrdd => selectedDocumentTypeCodes.valuesList.Contains(vrdd.DocumentTypeCode));
            (List<string> valuesList, bool isAllSelected) selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.isAllSelected)
                detailQuery = detailQuery.Where(vrdd => selectedCurrencyCodes.valuesList.Contains(vrdd.CurrencyCode));

            // Lines are read in document date, header and sort-order order. That order decides the
            // list order, which the later sort keeps for equal keys.
            foreach (ViewReportDocumentDetail detail in detailQuery.OrderBy(vrdd => vrdd.DocumentDate).ThenBy(vrdd => vrdd.DocumentHeaderID).ThenBy(vrdd => vrdd.SortOrder).ToList())
            {
                // A tare line counts against the order, so its sign is turned round.
                string reportOperationType = detail.ReportOperationType;
                // Worked example: a tare line with "+" is added as "-", so 3 units reduce the
                // quantity by 3. Any other sign is kept as it is.
                if (detail.IsTare)
                    reportOperationType = reportOperationType == "+" ? "-" : reportOperationType == "-" ? "+" : reportOperationType;

                // The document currency is read for each line, and convert takes each amount from
                // that currency into the report currency, using the line's triangulation price for
                // both price arguments.
                Currency documentCurrency = bfCurrency.GetCurrencyInfo(detail.DocumentCurrencyID);
                Func<decimal, decimal> convert = value => bfCalculation.ConvertCurrency(documentCurrency, value, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, detail.TriangulationCurrencyPrice, detail.TriangulationCurrencyPrice);
                // Visual document number, built from the type, number parts, year, warehouse,
                // serial and terminal, and shown with the type code in the Document column.
                string documentNumber = bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, eEntityType.Supplier, detail.DocumentTypeID, detail.DocumentNumber, detail.DocumentNumberPartNumber, detail.DocumentNumberPartSerial, detail.DocumentYear, detail.SourceWarehouseID, detail.DocumentSerialID, detail.DocumentTypeSAFTCode, detail.TerminalConfigurationID);
                string formattedDocumentInfo = string.Format("{0} {1}", detail.DocumentTypeCode, documentNumber);
                // A line without a supplier code gets 0, and so, when rows are grouped by
                // supplier, such lines sort first.
                int entityCode = detail.EntityCode ?? 0;
                // The temporary row carries unsigned values. AddArticleValues copies it and
                // applies the sign. The last argument is the type code with the raw number and
                // year, used as DocumentCodeNumberYear.
                AddArticleValues(new cArticleExtract
                {
                    ArticleCode = detail.ArticleCode,
                    ArticleDesignation = detail.ArticleDesignation,
                    UnitCode = detail.UnitCode,
                    Quantity = detail.Quantity,
                    DeliveredQuantity = detail.DeliveredQuantity,
                    UnitAbsoluteValue = detail.UnitAbsoluteValue,
                    TotalWithoutTaxes = convert(detail.TotalWithoutTaxes),
                    TotalDoc = convert(detail.TotalWithTaxes),
                    DocumentDiscountValue = convert(detail.DocumentDiscountValueWithoutTaxes),
                    ArticleTotalTaxes = convert(detail.TotalAppliedTaxes),
                    ArticleDiscounts = convert((detail.UnitaryPriceWithoutTaxesBeforeDiscounts - detail.UnitaryPriceWithoutTaxesAfterDiscounts) * (decimal)detail.Quantity),
                    UnitPriceWithoutTaxesAfterDiscounts = convert(detail.UnitaryPriceWithoutTaxesAfterDiscounts),
                    EntityCode = entityCode,
                    EntityName = detail.EntityName,
                    DocumentDate = detail.DocumentDate,
                    FormatedDocumentDate = detail.DocumentDate.ToShortDateString(),
                    DocumentDeliveryDate = detail.DeliveryDate ?? detail.DocumentDate,
                    FormatedDocumentDeliveryDate = detail.DeliveryDate.HasValue ? detail.DeliveryDate.Value.ToShortDateString() : "",
                    DocumentWarehouse = detail.WarehouseSourceCode,
                    DocumentSalesPerson = detail.SalesPersonCode ?? "",
                }, reportOperationType, formattedDocumentInfo, string.Format("{0} {1}/{2}", detail.DocumentTypeCode, detail.DocumentNumber, detail.DocumentYear));
            }

            // The custom layout is loaded when ddlCustomReport has the value 1, otherwise the
            // standard one. The layout must be loaded before the data source and labels are set.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // Grouped by supplier the groups run in supplier code order; the chosen date orders the lines inside them.
            IOrderedEnumerable<cArticleExtract> rows = listArticleExtracts.OrderBy(ae => cbGroupedBySupplier.Checked ? ae.EntityCode : 0);
            // For "9", lines without a delivery date sort by their document date, because
            // DocumentDeliveryDate falls back to it, while their printed delivery date stays
            // empty.
            if (ddlOrder.SelectedValue == "9")
                rows = rows.ThenBy(ae => ae.DocumentDeliveryDate).ThenBy(ae => ae.Document);
            else
                rows = rows.ThenBy(ae => ae.DocumentDate).ThenBy(ae => ae.Document);
            // ToList fixes the sorted rows before Restart, so the report runs over a settled list.
            rpt.DataSource = rows.ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            // The supplier group header and footer are shown only when grouping by supplier is
            // checked.
            ReportMethod.SetReportSectionVisibility(rpt, "GroupHeader1", cbGroupedBySupplier.Checked);
            ReportMethod.SetReportSectionVisibility(rpt, "GroupFooter1", cbGroupedBySupplier.Checked);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The value format follows the document decimals of the report currency, not those of
            // each document.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // Starts a new set of filter lines for the report header. Because the sentinels were
            // assigned above, an untouched range prints as, for example, 0 to 999999.
            ReportMethod.ClearDynamicQuery();
            // The header shows toDate minus one day, which is the last day the user entered, since
            // toDate itself is exclusive.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + fromDate.ToShortDateString() + " " + Resource.GetString("ReportToDate") + " " + toDate.AddDays(-1).ToShortDateString());
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamilyCode") + " " + familyFromCode + " " + Resource.GetString("ReportToFamilyCode") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamilyCode") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamilyCode") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + entityFromCode + " " + Resource.GetString("ReportToSupplier") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentShow") + ": " + ddlDocumentShow.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderStatus") + ": " + ddlOrderStatus.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + ddlOrder.SelectedItem.Text);
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.valuesList));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + ": " + (currencyToUse == eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // When the database used is read-only, the header says so.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            ReportMethod.ApplyDynamicQuery(rpt);

            // Renders the pages into rpt.Document. ProcessReport then prints or exports that
            // document.
            rpt.Run(false);
        }

        /// <summary>
        /// Copies a row into listArticleExtracts and signs it. With "+" the amounts and quantities
        /// are added to zero, with "-" they are subtracted from zero, and with any other operation
        /// type they stay 0 while the text and date fields are still copied.
        /// </summary>
        private void AddArticleValues(cArticleExtract documentDetail, string ReportOperationType, string FormattedDocumentInfo, string FormattedDocumentInfoToGroup) {
            var articleExtractToAdd = new cArticleExtract() {
                //Article Related
                ArticleCode = documentDetail.ArticleCode,
                ArticleDesignation = documentDetail.ArticleDesignation,
                UnitCode = documentDetail.UnitCode,
                //Entity Related
                EntityCode = documentDetail.EntityCode,
                EntityName = documentDetail.EntityName,
                //Document Related
                Document = FormattedDocumentInfo,
                DocumentDate = documentDetail.DocumentDate,
                FormatedDocumentDate = documentDetail.FormatedDocumentDate,
                DocumentDeliveryDate = documentDetail.DocumentDeliveryDate,
                FormatedDocumentDeliveryDate = documentDetail.FormatedDocumentDeliveryDate,
                DocumentSalesPerson = documentDetail.DocumentSalesPerson,
                DocumentWarehouse = documentDetail.DocumentWarehouse,
                UnitAbsoluteValue = documentDetail.UnitAbsoluteValue,
                DocumentCodeNumberYear = FormattedDocumentInfoToGroup
            };

            // Each row is a new object, so += and -= here only give each value its sign. Nothing
            // is accumulated across lines.
            if (ReportOperationType == "+") {
                articleExtractToAdd.Quantity += documentDetail.Quantity;
                articleExtractToAdd.DeliveredQuantity += documentDetail.DeliveredQuantity;
                articleExtractToAdd.DocumentDiscountValue += documentDetail.DocumentDiscountValue;
                articleExtractToAdd.TotalDoc += documentDetail.TotalDoc;
                articleExtractToAdd.UnitPriceWithoutTaxesAfterDiscounts += documentDetail.UnitPriceWithoutTaxesAfterDiscounts;
                articleExtractToAdd.TotalWithoutTaxes += documentDetail.TotalWithoutTaxes;
                articleExtractToAdd.ArticleTotalTaxes += documentDetail.ArticleTotalTaxes;
                articleExtractToAdd.ArticleDiscounts += documentDetail.ArticleDiscounts;
            } else if (ReportOperationType == "-") {
                articleExtractToAdd.Quantity -= documentDetail.Quantity;
                articleExtractToAdd.DeliveredQuantity -= documentDetail.DeliveredQuantity;
                articleExtractToAdd.DocumentDiscountValue -= documentDetail.DocumentDiscountValue;
                articleExtractToAdd.TotalDoc -= documentDetail.TotalDoc;
                articleExtractToAdd.UnitPriceWithoutTaxesAfterDiscounts -= documentDetail.UnitPriceWithoutTaxesAfterDiscounts;
                articleExtractToAdd.TotalWithoutTaxes -= documentDetail.TotalWithoutTaxes;
                articleExtractToAdd.ArticleTotalTaxes -= documentDetail.ArticleTotalTaxes;
                articleExtractToAdd.ArticleDiscounts -= documentDetail.ArticleDiscounts;
            }
            // Worked example: with "-", a quantity of 5 and 2 delivered become -5 and -2, so the
            // quantity to deliver is -5 - (-2) = -3.
            articleExtractToAdd.QuantityToDeliver = articleExtractToAdd.Quantity - articleExtractToAdd.DeliveredQuantity;

            listArticleExtracts.Add(articleExtractToAdd);
        }

        /// <summary>
        /// Evento de execução do clique em qualquer um dos wucButon do Site
        /// </summary>
        /// <param name="command">Comando associado ao botão clicado pelo utilizador</param>
        /// <param name="argument">Parâmetro do botão. Geralmente é a página de resposta após processamento do comando. Os comandos Cancel e Back utilizam o argumento para definir a página destino do site.</param>
        private void wucButton_OnCommand(string command, string argument) {
            // Only Confirm is handled. Cancel runs its close script on the client.
            if (command == "Confirm") {
                // Nothing starts unless both the document-type and currency selections pass their
                // validators.
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies)) {
                    // Opens the client progress box before the work starts. ProcessReport then
                    // updates it through ProgressBox.SetInfo.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    // The request is kept before the new thread starts, because ProcessReport uses
                    // it for error logging.
                    PageRequest = this.Page.Request;
                    Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
                }
            }
        }

        /// <summary>
        /// Runs on the new thread. It reads the form, runs runRpt and then prints or exports. The
        /// progress box moves through steps 0, 1 and 2 of 2 and ends closed, closed with a script
        /// to run, or showing an error.
        /// </summary>
        private void ProcessReport() {
            
            string scriptToClientExecute = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // fromDate falls back to the SQL minimum. For the "to" date, the fallback is one day
            // short of the SQL maximum, so adding one day stays inside the SQL range. Worked
            // example: a "to" date of the 31st becomes midnight at the start of the next day.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            // Filter values are copied into fields here because runRpt reads the fields, not the
            // text boxes.
            familyFromCode = txtFromFamilyCode.Text;
            familyToCode = txtToFamilyCode.Text;
            subFamilyFromCode = txtFromSubFamilyCode.Text;
            subFamilyToCode = txtToSubFamilyCode.Text;
            subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = txtToSubSubFamilyCode.Text;
            articleFromCode = txtArticleFromCode.Text;
            articleToCode = txtArticleToCode.Text;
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
            // Convert throws on an empty or non-numeric value. This line runs before the try block
            // around runRpt.
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;

            // Each run gets a new window number, which is used in the export call and in the
            // window name.
            this.ViewState["ordersSuppliersSupplierExtractsWindowID"] = (int)this.ViewState["ordersSuppliersSupplierExtractsWindowID"] + 1;


            // The last day included is passed to choose the database. runRpt checks afterwards
            // whether the one returned is read-only.
            DorneTiaDataContext readOnlyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            Exception reportException = null;
            // Any failure in runRpt is kept and logged below, and the progress box then shows a
            // running error instead of an unhandled exception on this thread.
            try {
                runRpt(readOnlyDatabase);
            } catch (Exception ex) {
                reportException = ex;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (reportException == null) {
                Exception exception = null;
                // Printer prints directly. Screen, file and any other value go through export,
                // which also builds the script that opens the result.
                switch ((eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue)) {
                    case eReportSendTo.Printer:
                        exception = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                        break;

                    default:
                        exception = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["ordersSuppliersSupplierExtractsWindowID"]);
                        if (exception == null) {
                            // The script opens the exported file in a window named after the
                            // report and the run number, and the progress box runs it when it
                            // closes.
                            scriptToClientExecute = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["ordersSuppliersSupplierExtractsWindowID"], "|" + report + "Report", ReportMethod.FullHTTPExportFilename));
                        }
                        break;
                }
                // After output, rpt and ReportMethod are released. The error check below only
                // reads the exception already captured, so it does not use them.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;
                if (exception != null) {
                    LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                    // The error message depends on the destination: a printing error for the
                    // printer, a running error otherwise.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1,
                        Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            } else {
                LogTools.Add(LogTools.eType.FatalError, reportException.Message, Global.GetFormatedException(reportException, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // Export leaves a script to run. Printing leaves none, so the box just closes.
            if (!string.IsNullOrEmpty(scriptToClientExecute)) {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, scriptToClientExecute);
            } else {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }
        #endregion Métodos de eventos da página

        #region Eventos dos objectos
        /// <summary>
        /// Typing a "from" family copies it into "to", so one family is selected at once and the
        /// sub-family level can open.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e) {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            ChangedFamilyFilter();
            this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Focus goes to the "to" family box only when the sub-family boxes were enabled by the
        /// filter change.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e) {
            ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled) {
                this.txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// Looks up the family only when both bounds hold the same non-empty code. The match is on
        /// FamilyCode.ToString(), so "012" does not match family 12. Whatever is found, the sub and
        /// sub-sub-family texts are cleared, and runRpt then widens those empty bounds to 0 and
        /// 999999.
        /// </summary>
        private void ChangedFamilyFilter() {
            DorneTia.Family family = null;
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text) {
                var filterFamily = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
                if (filterFamily.Any()) {
                    family = filterFamily.First();
                }
            }
            // Sub-family input is enabled only when a single existing family was found.
            // Sub-sub-family input is always locked here until a sub-family is chosen.
            txtFromSubFamilyCode.Enabled = family != null;
            wucHelpListFromSubFamilyCode.Visible = family != null;
            txtToSubFamilyCode.Enabled = family != null;
            wucHelpListToSubFamilyCode.Visible = family != null;
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;

            // The session keys hold the FamilyID query and the title for both sub-family help
            // lists, so ApplySubFamilyFilter can apply them again on later requests.
            if (family != null) {
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);

                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Runs only when the "from" key is set. It reads the "to" keys without checking them,
        /// since ChangedFamilyFilter always writes all four keys together.
        /// </summary>
        private void ApplySubFamilyFilter() {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] != null) {
                wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
                wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
                wucHelpListFromSubFamilyCode.Update();

                wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
                wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
                wucHelpListToSubFamilyCode.Update();
            }
        }

        /// <summary>
        /// Copies the "from" sub-family into "to", as the family box does, so one sub-family is
        /// selected.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e) {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();
            this.txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e) {
            ChangedSubFamilyFilter();
            if (txtFromSubFamilyCode.Enabled) {
                this.txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// The family is looked up from the "from" family box alone. The sub-family must have the
        /// same code in both boxes and belong to that family.
        /// </summary>
        private void ChangedSubFamilyFilter() {
            DorneTia.Family family = null;
            DorneTia.SubFamily subFamily = null;
            var filterFamily = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
            if (filterFamily.Any()) {
                family = filterFamily.First();
            }

            if (family != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text) {
                var filterSubFamily = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == family.ID);
                if (filterSubFamily.Any()) {
                    subFamily = filterSubFamily.First();
                }
            }
            // Sub-sub-family input is enabled only when a sub-family was found, and its texts are
            // cleared on every change.
            txtFromSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListFromSubSubFamilyCode.Visible = subFamily != null;
            txtToSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListToSubSubFamilyCode.Visible = subFamily != null;
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            // Stores the SubFamilyID query, together with help titles naming the family and the
            // sub-family, for both sub-sub-family help lists.
            if (subFamily != null) {

                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);

                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);

                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Applies the sub-sub-family restriction from session, in the same way as
        /// ApplySubFamilyFilter. It does nothing until the "from" key is set.
        /// </summary>
        private void ApplySubSubFamilyFilter() {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] != null) {
                wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
                wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
                wucHelpListFromSubSubFamilyCode.Update();

                wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
                wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
                wucHelpListToSubSubFamilyCode.Update();
            }
        }

        /// <summary>
        /// Copies the "from" sub-sub-family into "to". No further level depends on it.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e) {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e) {
            // Sizes the form window at 640 by 530 for the chosen destination, and shows or hides
            // the export row and the document format list.
            ReportMethods.SetReportsFormWindowSize(640, 530, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }
        #endregion Eventos dos objectos

        #region Bind Methods
        /// <summary>
        /// Inicializa campos "interligados" do ecrã
        /// </summary>
        private void BindReport() {
            // These values are the sentinels that runRpt treats as "no filter". Changing one here
            // without changing it in runRpt would make an untouched form filter on that range.
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";
            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";
            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";
            txtArticleFromCode.Text = "";
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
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
        #endregion Bind Methods
    }
}
