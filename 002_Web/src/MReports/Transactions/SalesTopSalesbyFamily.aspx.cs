/*
 * Builds a sales report that ranks product families by net quantity and net total, taken from
 * closed, non-deleted customer sale lines within a date range. On first load Page_Load fills
 * default filter values and options. The Confirm button validates the document-type and currency
 * selections and passes ProcessReport to Global.CallMethodInANewThread. ProcessReport copies the
 * form values into page fields, and runRpt then filters the document-detail view with them. runRpt
 * feeds each line, or each component found recursively for compositions, to AddFamilyValues, which
 * sums signed values per family; it then applies the minimum total, sorts, and runs the layout,
 * after which ProcessReport prints or exports the result and reports progress or errors through
 * ProgressBox.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.VisualBasic;
using System.IO;
using System.Net.Mime;
using System.Transactions;
using DorneTia;
using Web.ReportTools;
using Web.BusinessFunctions;
using Web.WebUserControls;
using System.Linq.Expressions;
using System.Linq.Dynamic.Core;

namespace Web.MReports.Transactions
{
    public partial class SalesTopSalesbyFamily : Web.WebUIBasePage
    {

        public override string PageOptionID
        {
            get { return "reportTransactionsSalesTopSalesbyFamily"; }
        }


        /// <summary>
        /// Report object that runRpt fills and runs; ProcessReport then prints or exports it and
        /// disposes it.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Helper shared by runRpt and ProcessReport: it keeps the dynamic query text between
        /// ClearDynamicQuery and ApplyDynamicQuery and exposes FullHTTPExportFilename after an
        /// export.
        /// </summary>
        ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();


        /// <summary>
        /// Report name used to find the layout file, check for a company-specific custom version,
        /// name the exported file and name the window that shows it.
        /// </summary>
        string report = "SalesTopSalesbyFamily";

        BusinessFunctions.BFReports bfReports;

        /// <summary>
        /// Range bounds are copied from the text boxes by ProcessReport. runRpt replaces empty
        /// values with the same sentinels BindReport puts in the form, and it applies a range
        /// filter only when a bound differs from its sentinel.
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
        /// <summary>
        /// fromDate is inclusive and toDate is exclusive; ProcessReport sets toDate to the day
        /// after the entered To date.
        /// </summary>
        DateTime fromDate;
        DateTime toDate;
        string userFromCode = "";
        string userToCode = "";
        string salesPersonFromCode = "";
        string salesPersonToCode = "";
        string currencyCode = "";
        /// <summary>
        /// Request captured by the Confirm handler so ProcessReport can pass it to the exception
        /// formatter when logging.
        /// </summary>
        HttpRequest PageRequest;
        /// <summary>
        /// These three selections are read from their dropdowns by ProcessReport before runRpt uses
        /// them.
        /// </summary>
        eCurrencyToUse currencyToUse;
        eArticlesShow articlesShow;
        eArticlesOfTypeMenu articlesOfTypeMenu;

        /// <summary>
        /// One output row per family: the report's data source, with Quantity and Total holding the
        /// signed sums.
        /// </summary>
        private class cTopSalesByFamily
        {
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public double Quantity { get; set; }
            public decimal Total { get; set; }
        }
        /// <summary>
        /// Accumulator filled only through AddFamilyValues, with at most one entry per FamilyCode;
        /// it is created empty with each page instance.
        /// </summary>
        private List<cTopSalesByFamily> listTopSalesByFamily = new List<cTopSalesByFamily>();

        /// <summary>
        /// One line of a composition. ID is the key that AddFamilyValuesFromComponent uses to find
        /// the lines nested under it.
        /// </summary>
        private class cDocumentDetailComponent
        {
            public int ID = 0;
            public string ArticleDesignation = "";
            public string ArticleCode = "";
            public eArticleType ArticleType;
            public int FamilyCode = 0;
            public string FamilyDesignation = "";
            public double Quantity = 0;
            public decimal Total = 0;
        }

        #region WebUIBasePage stuff

        /// <summary>
        /// The Confirm handler is attached here, on every request, so it is in place when the
        /// postback event is raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Created on each request because the dropdown scripts below and the Confirm handler
            // both need it, not only the first load.
            bfReports = new BFReports(this.CompanyDatabase, this.Resource);

            // Defaults are set only on the first load, so values the user changes survive
            // postbacks through view state.
            if (!this.IsPostBack)
            {
                #region Initialization

                this.BindReport();

                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // Cancel runs the same close script that Escape is bound to further down.
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // Rows for licensed features are hidden when the matching license option is
                // absent.
                this.TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
                this.TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);

                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    this.TRCurrencyCode.Visible = false;
                    this.TRCurrencyToUse.Visible = false;
                    this.TRCurrency.Visible = false;
                }

                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The printer target is offered only when the application does not run as SaaS.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS) this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                this.ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowMenu"), ((byte)eArticlesOfTypeMenu.ShowMenu).ToString()));
                this.ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowComponents"), ((byte)eArticlesOfTypeMenu.ShowComponents).ToString()));
                // The menu display choice starts from the configured default for printing menu
                // content.
                Global.SetSafeDropdownValue(ref this.ddlArticlesOfTypeMenu, (int)generalConfiguration.ReportPrintArticleMenuContent);

                // Minimum total starts at 0 shown with two decimals; runRpt drops families whose
                // total is below it.
                this.txtMinimumTotal.Text = Global.GetFormatedValue(0d, 2, true);

                txtFromDate.Focus();

                // Counter raised by ProcessReport on every run, so each exported report gets its
                // own window name and file index.
                this.ViewState["salesTopSalesbyFamilyWindowID"] = 0;

                // From defaults to January 1 of the working date's year and To to the working date
                // itself; a working date of 15 March gives 1 January to 15 March.
                DateTime workingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration,
                                                          CurrentSession.TerminalConfiguration,
                                                          CurrentSession.Company);
                this.txtFromDate.Text = new DateTime(workingDateTime.Year, 1, 1).ToShortDateString();
                this.txtToDate.Text = workingDateTime.ToShortDateString();

                // When the company has a custom layout the row is shown with index 1 selected;
                // runRpt loads the custom layout when the selected value is 1.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
                {
                    this.customReportRow.Visible = true;
                    this.ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                }

                HtmlImage img = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (img != null)
                {
                    img.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // The local currency code is stored once and used on later loads to refill the
                // currency box whenever local currency is chosen.
                BFCurrency bfCurrency = new BFCurrency(this.CompanyDatabase);
                string local_currencycode = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;
                this.ViewState["CurrencyCode"] = (object)local_currencycode;


                #endregion

                #region DDLs

                // Called directly so the window size and export row match the default Screen
                // target before the user changes anything.
                ddlSendTo_SelectedIndexChanged(null, null);

                #endregion 


                // Only document types for customer entities are offered, which matches the
                // customer-only filter in runRpt.
                var listEntityTypes = new List<eEntityType>() { eEntityType.Customer };

                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, listEntityTypes, true, false);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);

            }

            #region Help

            // Help lists are registered on every load, postbacks included.
            RegisterTextboxHelp(this.txtFromFamilyCode, this.wucHLFromFamilyCode);
            RegisterTextboxHelp(this.txtToFamilyCode, this.wucHLToFamilyCode);
            RegisterTextboxHelp(this.txtArticleFromCode, this.wucArticleHelpListFromCode);
            RegisterTextboxHelp(this.txtArticleToCode, this.wucArticleHelpListToCode);
            RegisterTextboxHelp(this.txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(this.txtWarehouseToCode, this.wucWarehouseHelpListToCode);
            RegisterTextboxHelp(this.txtCustomerFromCode, this.wucCustomerHelpListFromCode);
            RegisterTextboxHelp(this.txtCustomerToCode, this.wucCustomerHelpListToCode);
            RegisterTextboxHelp(this.txtUserFrom, this.wucUserHelpListFrom);
            RegisterTextboxHelp(this.txtUserTo, this.wucUserHelpListTo);
            RegisterTextboxHelp(this.txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(this.txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(this.txtCurrencyCode, this.wucCurrencyHelpListCode);


            // A value of 1 lets the user type or pick a report currency. Any other value locks the
            // box to the local currency code, rewritten on each load.
            if (Convert.ToByte(this.ddlCurrencyToUse.SelectedValue) == 1)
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

            #endregion

            OverrideFormKeyEscape(Window.GetCloseScript());

            {
                // Startup scripts are registered on every load under fixed keys, so each dropdown
                // is set up again on the client after a postback.
                var script = bfReports.GetDropdownListClientScript(ddlDocumentType);
                ScriptManager.RegisterStartupScript(
                    this,
                    this.GetType(),
                    "documentTypesDropdownInitScript",
                    script,
                    true);
            }

            {
                var script = bfReports.GetDropdownListClientScript(ddlCurrencies);
                ScriptManager.RegisterStartupScript(
                    this,
                    this.GetType(),
                    "currenciesDropdownInitScript",
                    script,
                    true);
            }
        }

        /// <summary>
        /// Filters detail lines, totals them per family into listTopSalesByFamily, and runs the
        /// report with them. The range and date fields must already be set by ProcessReport.
        /// Exceptions are not caught here; ProcessReport catches and logs them.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            #region Filters

            this.wucMessagePanel1.ClearMessage();

            // Empty bounds become the same sentinels BindReport shows. An empty article From or
            // user From stays empty, which compares below any code.
            if (string.IsNullOrEmpty(familyFromCode)) familyFromCode = "0";
            if (string.IsNullOrEmpty(familyToCode)) familyToCode = "999999";
            if (string.IsNullOrEmpty(articleToCode)) articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(customerFromCode)) customerFromCode = "0";
            if (string.IsNullOrEmpty(customerToCode)) customerToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // Totals are converted into reportCurrency, either the local currency or the one whose
            // code is in the currency box. Local currency decimals are used for the value format
            // later.
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            DorneTia.Currency reportCurrency;
            if (currencyToUse == eCurrencyToUse.LocalCurrency)
            {
                reportCurrency = localCurrency;
            }
            else
            {
                reportCurrency = bfCurrency.GetCurrencyFromCode(txtCurrencyCode.Text);
            }

            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            #endregion

            #region Query

            // Base query: customer documents with TransactionType 0 that are closed, not deleted
            // and dated in [fromDate, toDate). Quantity is scaled by UnitAbsoluteValue, and Total
            // is the line total without taxes converted from the document's currency into
            // reportCurrency.
            var query = reportCompanyDatabase.ViewReportDocumentDetails
                .Where(vrdd =>
                    vrdd.DocumentDate >= this.fromDate &&
                    vrdd.DocumentDate < this.toDate &&
                    vrdd.TransactionType == 0 &&
                    vrdd.EntityType == (int)eEntityType.Customer &&
                    vrdd.IsDeleted == false &&
                    vrdd.IsClosed == true
                )
                .Select(vrdd => new
                {
                    vrdd,
                    documentCurrency = bfCurrency.GetCurrencyInfo(vrdd.DocumentCurrencyID)
                })
                .Select(vrddc => new
                {
                    DocumentHeaderID = vrddc.vrdd.DocumentHeaderID,
                    DocumentTypeCode = vrddc.vrdd.DocumentTypeCode,
                    DocumentDate = vrddc.vrdd.DocumentDate.Date,
                    UserAccountLogin = vrddc.vrdd.UserLogin,
                    IsDeleted = vrddc.vrdd.IsDeleted,
                    IsClosed = vrddc.vrdd.IsClosed,
                    WarehouseSourceCode = vrddc.vrdd.WarehouseSourceCode,
                    TerminalCode = vrddc.vrdd.TerminalCode,
                    CustomerCode = (vrddc.vrdd.EntityCode == null) ? 0 : (int)vrddc.vrdd.EntityCode,
                    DocumentTransactionType = vrddc.vrdd.TransactionType,
                    EntityType = vrddc.vrdd.EntityType,
                    ReportOperationType = vrddc.vrdd.ReportOperationType,
                    DocumentIsTare = vrddc.vrdd.IsTare,
                    CurrencyCode = vrddc.vrdd.CurrencyCode,
                    ArticleID = vrddc.vrdd.ArticleID,
                    ArticleCode = vrddc.vrdd.ArticleCode,
                    ArticleDesignation = vrddc.vrdd.ArticleDesignation,
                    ArticleType = (eArticleType)vrddc.vrdd.ArticleType,
                    FamilyCode = vrddc.vrdd.FamilyCode,
                    FamilyDesignation = (vrddc.vrdd.FamilyDesignation == null) ? "" : vrddc.vrdd.FamilyDesignation,
                    Quantity = vrddc.vrdd.Quantity * vrddc.vrdd.UnitAbsoluteValue,
                    Total = bfCalculation.ConvertCurrency(vrddc.documentCurrency, vrddc.vrdd.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, vrddc.vrdd.TriangulationCurrencyPrice, vrddc.vrdd.TriangulationCurrencyPrice),
                    SalesPersonCode = (vrddc.vrdd.SalesPersonCode == null) ? "" : vrddc.vrdd.SalesPersonCode,
                    TransactionType = vrddc.vrdd.TransactionType,
                    DocumentTypeSAFTCode = vrddc.vrdd.DocumentTypeSAFTCode,
                    DocumentDetailID = vrddc.vrdd.DocumentDetailID,
                    InternalType = (eDocumentDetailInternalType)(vrddc.vrdd.DocumentDetailInternalType)
                })
                .Distinct();


            // In normal mode lines outside the article or family range are dropped.
            if (articlesShow == eArticlesShow.ArticlesNormally)
            {
                if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                {
                    query = query.Where(ds => (String.Compare(ds.ArticleCode, this.articleFromCode) >= 0 && String.Compare(ds.ArticleCode, this.articleToCode) <= 0));
                }

                if (familyFromCode != "0" || familyToCode != "999999")
                {
                    query = query.Where(ds => ((ds.FamilyCode >= Convert.ToInt32(this.familyFromCode)) && (ds.FamilyCode <= Convert.ToInt32(this.familyToCode))));
                }
            }
            else
            {
                // In composition mode composition lines pass the article and family filters
                // whatever their own codes are, so their components can be filtered one by one
                // later.
                if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                {
                    query = query.Where(dsc => dsc.ArticleType == eArticleType.Composition || (String.Compare(dsc.ArticleCode, this.articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, this.articleToCode) <= 0));
                }

                if (familyFromCode != "0" || familyToCode != "999999")
                {
                    query = query.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(this.familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(this.familyToCode)));
                }
            }



            // Each remaining range is filtered only when the user moved a bound off its sentinel;
            // an unchanged form adds no condition.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                query = query.Where(ds => ((int)ds.WarehouseSourceCode >= Convert.ToInt32(this.warehouseFromCode) && (int)ds.WarehouseSourceCode <= Convert.ToInt32(this.warehouseToCode)));
            }

            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                query = query.Where(ds => (ds.TerminalCode >= Convert.ToInt32(this.terminalFromCode) && ds.TerminalCode <= Convert.ToInt32(this.terminalToCode)));

            }

            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                query = query.Where(ds => (ds.CustomerCode >= Convert.ToInt32(this.customerFromCode) && ds.CustomerCode <= Convert.ToInt32(this.customerToCode)));
            }

            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(this.ddlDocumentType, false);
            // The document type filter always applies, using the first item of the selection
            // result.
            query = query.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentTypeCode));

            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                query = query.Where(ds => (String.Compare(ds.UserAccountLogin, this.userFromCode) >= 0 && String.Compare(ds.UserAccountLogin, this.userToCode) <= 0));
            }

            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                query = query.Where(ds => (String.Compare(ds.SalesPersonCode, this.salesPersonFromCode) >= 0 && String.Compare(ds.SalesPersonCode, this.salesPersonToCode) <= 0));
            }

            var selectedCurrencyCodes = this.bfReports.GetSelectedOptions(this.ddlCurrencies, false);
            // The currency filter is skipped when the second item of the selection result is true.
            if (!selectedCurrencyCodes.Item2)
            {
                query = query.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // Keeps only lines whose SAF-T type code is in the commercial-document group of the
            // company's certification country. The predicate is a dynamic LINQ string built for
            // docTypes.Length parameters, and docTypes supplies their values.
            var docTypes = CertificationTools.GetSAFTDocumentsCodeFromGroup(CurrentSession.CompanyCertificationCountry, new eDocumentTypeSAFTGroup[] { eDocumentTypeSAFTGroup.ComercialDocument });
            query = query.Where(ReportMethod.CreateFilter("DocumentTypeSAFTCode", docTypes.Length), docTypes);

            // A menu is counted once: ShowMenu drops the component lines and keeps the menu line,
            // and the other choice does the opposite.
            if (this.ddlArticlesOfTypeMenu.SelectedValue == ((byte)eArticlesOfTypeMenu.ShowMenu).ToString())
            {
                query = query.Where(ds => ds.InternalType != eDocumentDetailInternalType.MenuComponent);
            }
            else
            {
                query = query.Where(ds => ds.InternalType != eDocumentDetailInternalType.MenuArticle);
            }

            #endregion

            foreach (var record in query)
            {

                // Each line carries its own sign. On tare documents the sign is reversed, so a "+"
                // line is subtracted; any other value is left as it is.
                string ReportOperationType = record.ReportOperationType;
                if (record.DocumentIsTare)
                {
                    if (record.ReportOperationType == "+")
                    {
                        ReportOperationType = "-";
                    }
                    else if (record.ReportOperationType == "-")
                    {
                        ReportOperationType = "+";
                    }
                }

                // The component breakdown depends on the ArticlesOfCompositionWithComponents
                // choice in ddlArticlesShow. Any other choice adds the composition line as a
                // whole, like a normal article.
                if (record.ArticleType == eArticleType.Composition)
                {
                    if (this.ddlArticlesShow.SelectedValue == ((byte)eArticlesShow.ArticlesOfCompositionWithComponents).ToString())
                    {
                        #region Add component values

                        // Child lines of this detail line. Each quantity is component quantity ×
                        // parent total quantity × unit factor, so 2 per unit with a parent total
                        // of 3 and a factor of 1 gives 6.
                        var queryChildLines = reportCompanyDatabase.ViewReportDocumentDetailCompositions
                            .Where(vrddc => vrddc.DocumentDetailID == record.DocumentDetailID)
                            .Select(vrddc => new cDocumentDetailComponent
                            {
                                ID = vrddc.ID,
                                ArticleDesignation = vrddc.ArticleDesignation,
                                ArticleCode = (vrddc.ArticleCode == null) ? "" : vrddc.ArticleCode,
                                ArticleType = (eArticleType)vrddc.ArticleType,
                                FamilyCode = vrddc.FamilyCode,
                                FamilyDesignation = vrddc.FamilyDesignation,
                                Quantity = (vrddc.Quantity * vrddc.ParentTotalQuantity) * vrddc.UnitAbsoluteValue,
                                Total = vrddc.TotalWithoutTaxes
                            });

                        // Same rule as the main query: nested compositions pass the filters, and
                        // only plain components are checked against the article and family ranges.
                        if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                        {
                            queryChildLines = queryChildLines.Where(dsc => (dsc.ArticleType == eArticleType.Composition || (String.Compare(dsc.ArticleCode, this.articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, this.articleToCode) <= 0)));
                        }

                        if (familyFromCode != "0" || familyToCode != "999999")
                        {
                            queryChildLines = queryChildLines.Where(dsc => (dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(this.familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(this.familyToCode))));
                        }

                        // Nested compositions recurse. Plain components are added with the sign of
                        // the top-level line, so a tare flip reaches every component.
                        foreach (var recordComposition in queryChildLines)
                        {

                            if (recordComposition.ArticleType == eArticleType.Composition)
                            {
                                AddFamilyValuesFromComponent(reportCompanyDatabase, recordComposition, ReportOperationType);
                            }
                            else
                            {
                                AddFamilyValues(recordComposition.FamilyCode, recordComposition.FamilyDesignation, recordComposition.Quantity, recordComposition.Total, ReportOperationType);
                            }

                        }

                        // Skips adding the composition line itself, so its value is not counted on
                        // top of its components.
                        continue;

                        #endregion
                    }
                }

                AddFamilyValues(record.FamilyCode, record.FamilyDesignation, record.Quantity, record.Total, ReportOperationType);


            }

            #region Run report

            // The layout must be loaded before the data source and labels are set.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(this.ddlCustomReport.SelectedValue) == 1));

            rpt.Document.Printer.PrinterName = "";

            // Families below the minimum total are dropped. Order-by value 6 sorts by quantity,
            // and every other value sorts by total; both are descending, so the top families come
            // first.
            if (Convert.ToByte(ddlOrderBy.SelectedValue) == 6)
            {
                rpt.DataSource =
                    (from l in listTopSalesByFamily.Where(l => l.Total >= Convert.ToDecimal(this.txtMinimumTotal.Text))
                     orderby l.Quantity descending
                     select l).ToList();
            }
            else
            {
                rpt.DataSource =
                     (from l in listTopSalesByFamily.Where(l => l.Total >= Convert.ToDecimal(this.txtMinimumTotal.Text))
                      orderby l.Total descending
                      select l).ToList();
            }

            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);

            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());

            // The format labels give the layout the configured quantity decimals and the local
            // currency's article decimals.
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.ArticleDecimals));

            // The numeric value of the show mode is written into a label for the layout to read.
            ReportMethod.SetReportLabelContent(rpt, "lblArticlesShow", Convert.ToByte(this.articlesShow).ToString());

            // Each filter is added as a line of text printed on the report. Empty bounds appear as
            // their sentinels because runRpt replaced them earlier.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + this.txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + this.txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + this.familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + this.familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + this.articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + this.articleToCode);
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + this.salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + this.salesPersonToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + this.warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + this.warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + this.terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + this.terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + this.customerFromCode + " " + Resource.GetString("ReportToCustomer") + " " + this.customerToCode);
            {
                string value = bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + value);
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + this.userFromCode + " " + Resource.GetString("ReportToUser") + " " + this.userToCode);
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                {
                    string value = bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1);
                    ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + value);
                }
                // The report currency line shows the code typed when ProcessReport ran, or the
                // local-currency caption.
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == eCurrencyToUse.LocalCurrency ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportTotalsByEntityMinimumTotal") + ": " + this.txtMinimumTotal.Text);
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesShowOnly") + " : " + (articlesShow == eArticlesShow.ArticlesNormally ? Resource.GetString("ReportArticles") : Resource.GetString("ReportArticlesComposition")));
            }
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesOfTypeMenu") + " : " + (articlesOfTypeMenu == eArticlesOfTypeMenu.ShowMenu ? Resource.GetString("ArticlesOfTypeMenuShowMenu") : Resource.GetString("ArticlesOfTypeMenuShowComponents")));
            }
            // Adds a note when the data came from the read-only database that ProcessReport chose.
            if (this.IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            rpt.Run(false);
            #endregion

        }

        /// <summary>
        /// Walks a nested composition through ParentDocumentDetailCompositionID. It adds plain
        /// components to their families and calls itself for deeper compositions, so the depth
        /// follows the stored tree. The top-level line's sign is passed down unchanged.
        /// </summary>
        private void AddFamilyValuesFromComponent(DorneTia.DorneTiaDataContext reportCompanyDatabase, cDocumentDetailComponent recordComposition, string ReportOperationType)
        {

            // Quantity uses the same product as the first level, so each level carries its own
            // scaling through ParentTotalQuantity.
            var queryChildLines = reportCompanyDatabase.ViewReportDocumentDetailCompositions
                .Where(vrddc => vrddc.ParentDocumentDetailCompositionID == recordComposition.ID)
                .Select(vrddc => new cDocumentDetailComponent
                {
                    ID = vrddc.ID,
                    ArticleDesignation = vrddc.ArticleDesignation,
                    ArticleCode = vrddc.ArticleCode,
                    ArticleType = (eArticleType)vrddc.ArticleType,
                    FamilyCode = vrddc.FamilyCode,
                    FamilyDesignation = vrddc.FamilyDesignation,
                    Quantity = (vrddc.Quantity * vrddc.ParentTotalQuantity) * vrddc.UnitAbsoluteValue,
                    Total = vrddc.TotalWithoutTaxes
                });

            // The filters repeat the first-level rule, so nested compositions are never dropped
            // before they are expanded.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                queryChildLines = queryChildLines.Where(dsc => (dsc.ArticleType == eArticleType.Composition || (String.Compare(dsc.ArticleCode, this.articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, this.articleToCode) <= 0)));
            }

            if (familyFromCode != "0" || familyToCode != "999999")
            {
                queryChildLines = queryChildLines.Where(dsc => (dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(this.familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(this.familyToCode))));
            }

            foreach (var childComposition in queryChildLines)
            {

                if (childComposition.ArticleType == eArticleType.Composition)
                {
                    AddFamilyValuesFromComponent(reportCompanyDatabase, childComposition, ReportOperationType);
                }
                else
                {
                    AddFamilyValues(childComposition.FamilyCode, childComposition.FamilyDesignation, childComposition.Quantity, childComposition.Total, ReportOperationType);
                }

            }

        }

        /// <summary>
        /// Adds one signed amount to the family's running sums, creating the family the first time
        /// its code appears. The designation given on first sight is kept for that family.
        /// </summary>
        private void AddFamilyValues(int FamilyCode, string FamilyDesignation, double Quantity, decimal Total, string ReportOperationType)
        {

            #region Grouping by family

            cTopSalesByFamily recordTopSalesByFamily = null;
            bool addToList = false;

            // Families are matched by code only; a later line with the same code but a different
            // designation joins the same entry.
            var recordTempTopSalesByFamily = listTopSalesByFamily.Where(tsbf => tsbf.FamilyCode == FamilyCode);

            if (recordTempTopSalesByFamily.Any())
            {
                recordTopSalesByFamily = recordTempTopSalesByFamily.First();
            }
            else
            {
                addToList = true;

                recordTopSalesByFamily = new cTopSalesByFamily
                {
                    FamilyCode = FamilyCode,
                    FamilyDesignation = FamilyDesignation,
                };
            }
            // "+" adds and "-" subtracts, so family 10 with +5 / 100 then −2 / 40 ends at 3 / 60.
            // Any other value leaves the sums unchanged, but a new family is still listed at zero.
            if (ReportOperationType == "+")
            {
                recordTopSalesByFamily.Quantity += Quantity;
                recordTopSalesByFamily.Total += Total;
            }
            else if (ReportOperationType == "-")
            {
                recordTopSalesByFamily.Quantity -= Quantity;
                recordTopSalesByFamily.Total -= Total;
            }


            // A new entry is added only after its first amounts are applied; an existing entry was
            // changed in place.
            if (addToList)
            {
                listTopSalesByFamily.Add(recordTopSalesByFamily);
            }

            #endregion
        }


        #region Event Handlers

        void wucButton_OnCommand(string command, string argument)
        {

            switch (command)
            {

                case "Confirm":

                    // Both the document-type and the currency selections must pass validation
                    // before the progress box appears and the report starts.
                    if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes))
                    {
                        if (bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                            // Page.Request is saved in a field for ProcessReport's error logging.
                            PageRequest = Page.Request;
                            Global.CallMethodInANewThread(ProcessReport);
                        }
                    }

                    break;

            }

        }

        #endregion

        /// <summary>
        /// Runs the whole report in two progress steps: it prepares the data through runRpt, then
        /// sends it to the printer, a file or the screen. Failures are logged and shown in the
        /// progress box instead of being thrown.
        /// </summary>
        private void ProcessReport()
        {
            string redirectScript = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // The From date falls back to SqlDateTime's minimum.
            this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtFromDate.Text, System.Data.SqlTypes.SqlDateTime.MinValue.Value).Value;
            // The To date gets one day added, so the whole To day is inside the exclusive bound: a
            // To of 31 January gives 1 February 00:00. The maximum fallback is moved back one day
            // first, so adding the day lands on SqlDateTime's maximum.
            this.toDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtToDate.Text, System.Data.SqlTypes.SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);
            this.familyFromCode = this.txtFromFamilyCode.Text;
            this.familyToCode = this.txtToFamilyCode.Text;
            this.articleFromCode = this.txtArticleFromCode.Text;
            this.articleToCode = this.txtArticleToCode.Text;
            this.warehouseFromCode = this.txtWarehouseFromCode.Text;
            this.warehouseToCode = this.txtWarehouseToCode.Text;
            this.customerFromCode = this.txtCustomerFromCode.Text;
            this.customerToCode = this.txtCustomerToCode.Text;
            this.terminalFromCode = this.txtTerminalFromCode.Text;
            this.terminalToCode = this.txtTerminalToCode.Text;
            this.userFromCode = this.txtUserFrom.Text;
            this.userToCode = this.txtUserTo.Text;
            this.salesPersonFromCode = this.txtSalesPersonFromCode.Text;
            this.salesPersonToCode = this.txtSalesPersonToCode.Text;
            this.currencyToUse = (eCurrencyToUse)Convert.ToByte(this.ddlCurrencyToUse.SelectedValue);
            this.currencyCode = this.txtCurrencyCode.Text;
            this.articlesShow = (eArticlesShow)Convert.ToByte(this.ddlArticlesShow.SelectedValue);
            this.articlesOfTypeMenu = (eArticlesOfTypeMenu)Convert.ToByte(this.ddlArticlesOfTypeMenu.SelectedValue);

            // The counter rises on each run, so repeated runs in the same page open separate
            // report windows.
            this.ViewState["salesTopSalesbyFamilyWindowID"] = (int)this.ViewState["salesTopSalesbyFamilyWindowID"] + 1;

            // The database is chosen from the last included day, not from the exclusive bound.
            var readOnlyCompanyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            Exception reportEx = null;
            // Errors in running the report are kept so the progress box can show an error instead
            // of the exception escaping.
            try
            {
                runRpt(readOnlyCompanyDatabase);
            }
            catch (Exception ex)
            {
                reportEx = ex;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            Exception ex2 = null;
            if (reportEx == null)
            {
                // The printer target prints directly. Every other target exports a file, and for
                // those a successful export builds a script that opens the report window.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    ex2 = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    ex2 = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, ((int)this.ViewState["salesTopSalesbyFamilyWindowID"]));

                    if (ex2 == null)
                    {
                        // The window name joins the report name with the run counter, for example
                        // ViewReportSalesTopSalesbyFamily3 on the third run.
                        redirectScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ((int)this.ViewState["salesTopSalesbyFamilyWindowID"]).ToString(), "|SalesTopSalesbyFamilyReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                // The report and its helper are released after output, even if printing or
                // exporting failed; they are not used again in this page instance.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (ex2 != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, ex2.Message, Global.GetFormatedException(ex2, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, reportEx.Message, Global.GetFormatedException(reportEx, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
            // If an export produced an open-window script, the progress box runs it and closes;
            // otherwise it just closes.
            if (!String.IsNullOrEmpty(redirectScript))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, redirectScript);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }

        }


        /// <summary>
        /// Reformats the minimum total with two decimals once its validator accepts it; an empty
        /// box becomes 0.
        /// </summary>
        protected void txtMinimumTotal_TextChanged(object sender, EventArgs e)
        {
            if (!this.cvMinimumTotal.IsValid) return;
            this.txtMinimumTotal.Text = Global.GetFormatedValue(Convert.ToDecimal(String.IsNullOrEmpty(this.txtMinimumTotal.Text) ? "0" : this.txtMinimumTotal.Text), 2, true);
        }
        /// <summary>
        /// Sets the form window size and the export-format row for the chosen output target.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportTools.ReportMethods.SetReportsFormWindowSize(640, 480, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref this.exportRow, ref this.ddlDocType, ReportMethod, this.panelFormFields);
        }

        /// <summary>
        /// Fills the range boxes with the sentinel bounds that runRpt treats as "no filter", so
        /// they must stay equal to the values checked there.
        /// </summary>
        private void BindReport()
        {

            this.txtFromFamilyCode.Text = "0";
            this.txtToFamilyCode.Text = "999999";

            this.txtArticleFromCode.Text = "";
            this.txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";

            this.txtWarehouseFromCode.Text = "0";
            this.txtWarehouseToCode.Text = "9999";

            this.txtCustomerFromCode.Text = "0";
            this.txtCustomerToCode.Text = "9999999";

            this.txtTerminalFromCode.Text = "0";
            this.txtTerminalToCode.Text = "9999";

            this.txtUserFrom.Text = "";
            this.txtUserTo.Text = "ZZZZZZZZZZ";


            this.txtSalesPersonFromCode.Text = "";
            this.txtSalesPersonToCode.Text = "ZZZ";

        }

    }
}
