/*
 * Builds a report of customers' closed, undeleted orders, totalled per article from a filter form,
 * and sends it to the screen, a printer or a file. Page_Load fills the form on the first request
 * and, on every request, reapplies the help lists, the currency box and the dropdown scripts. The
 * family TextChanged handlers unlock the sub family and sub sub family filters through Session
 * keys. Confirm starts ProcessReport on a new thread; it copies the form into fields, runs runRpt
 * on the context from GetReadOnlyDatabase, then prints or exports. runRpt narrows the document
 * detail view by every range, expands compositions into components when asked, merges each row
 * into listArticleMovements through AddArticleValues, and binds the sorted rows to the report
 * layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlTypes;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Pdf;
using Web.ReportTools;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;
using System.Linq.Expressions;
using Unit = DorneTia.Unit;
namespace Web.MReports.Transactions
{

    public partial class OrdersCustomersArticleTotals : WebUIBasePage
    {
        /// <summary>
        /// Report object that runRpt loads, fills and runs; ProcessReport disposes it and sets it
        /// to null once it has been printed or exported.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Helper that loads the layout, sets labels, builds the filter summary and prints or
        /// exports; ProcessReport sets it to null after use, so it serves a single run.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Created anew in Page_Load on every request, because the fields of a page instance do not
        /// survive between requests.
        /// </summary>
        private BFReports bfReports;

        // Report Filters
        private string report = "OrdersCustomersArticleTotals";

        /// <summary>
        /// Inclusive lower bound of the document date filter.
        /// </summary>
        private DateTime fromDate;
        /// <summary>
        /// Exclusive upper bound: ProcessReport stores the chosen end date plus one day, so every
        /// time of day on the last date is matched.
        /// </summary>
        private DateTime toDate;
        /// <summary>
        /// Range bounds are kept as the text typed in the form. runRpt replaces empty text with "0"
        /// or "999999", and the full range "0" to "999999" adds no filter.
        /// </summary>
        private string familyFromCode = "";
        private string familyToCode = "";
        private string subFamilyFromCode = "";
        private string subFamilyToCode = "";
        private string subSubFamilyFromCode = "";
        private string subSubFamilyToCode = "";

        /// <summary>
        /// An empty lower bound sorts before every code. runRpt turns an empty upper bound into the
        /// run of Z letters that BindReport also uses as its default.
        /// </summary>
        private string articleFromCode = "";
        private string articleToCode = "";
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string customerFromCode = "";
        private string customerToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        /// <summary>
        /// Copied from cbGroupedByFamily in ProcessReport. It drives the sort and the family
        /// sections of the report, while AddArticleValues reads the checkbox itself.
        /// </summary>
        private bool groupedByFamily = true;
        private bool groupedByUnit = false;
        private bool includeTaxes = false;
        /// <summary>
        /// Local makes runRpt report in the local currency; any other value looks the currency up
        /// from currencyCode.
        /// </summary>
        private eCurrencyToUse currencyToUse;
        private string currencyCode = "";
        /// <summary>
        /// Composition makes runRpt replace each composition line with its component articles.
        /// </summary>
        private eArticlesShow articlesShow;
        /// <summary>
        /// Set before the worker thread starts, so ProcessReport can add the request to the logged
        /// exception text.
        /// </summary>
        private System.Web.HttpRequest PageRequest;

        /// <summary>
        /// Every unit of the report database keyed by ID, refilled at the start of runRpt, so
        /// AddArticleValues can read an article's stock unit without a query per row.
        /// </summary>
        private Dictionary<int, Unit> dicUnitCache = new Dictionary<int, Unit>();

        /// <summary>
        /// One entry per report line, built up by AddArticleValues and bound to the report after
        /// sorting.
        /// </summary>
        private List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();

        /// <summary>
        /// Serves both as an input row (a document detail or a composition component) and as an
        /// accumulated report line.
        /// </summary>
        private class cArticleMovement
        {
            /// <summary>
            /// On input rows this holds the document detail or composition component ID, and
            /// AddArticleValuesFromComponent uses it to find the children of that component.
            /// Accumulated lines leave it at 0.
            /// </summary>
            public int ID;
            public int ArticleID;
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public string BaseUnitCode { get; set; }
            public string BaseUnitDesignation { get; set; }
            public string StockUnitCode { get; set; }
            public string StockUnitDesignation { get; set; }
            /// <summary>
            /// Size of one stock unit in base units; StockUnitQuantity is BaseQuantity divided by
            /// it.
            /// </summary>
            public double StockUnitAbsoluteValue { get; set; }
            public decimal Discount1 { get; set; }
            public decimal Discount2 { get; set; }
            /// <summary>
            /// Quantity in the unit of the line. BaseQuantity multiplies it by that unit's absolute
            /// value; StockUnitQuantity converts BaseQuantity into the article's stock unit.
            /// </summary>
            public double Quantity { get; set; }
            public double BaseQuantity { get; set; }
            public double StockUnitQuantity { get; set; }
            /// <summary>
            /// Line value in the report currency. On accumulated lines it is the signed sum of the
            /// input rows.
            /// </summary>
            public decimal Total { get; set; }
            public eArticleType ArticleType;
            /// <summary>
            /// These three are set only when a line is created, so they keep the customer, document
            /// and date of the first row merged into it.
            /// </summary>
            public int EntityCode { get; set; }
            public string Document { get; set; }
            public string DocumentDate { get; set; }
        }

        /// <summary>
        /// Identifier of this report's page option.
        /// </summary>
        public override String PageOptionID { get { return "reportTransactionsOrdersCustomersArticleTotals"; } }

        /// <summary>
        /// Wires the Confirm button and registers the progress box script and the multiselect
        /// styles and scripts before the page loads.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            // Confirm clicks reach wucButton_OnCommand, which validates the selections and starts
            // the report.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers the client function of the progress dialog that ProcessReport updates
            // while the report runs.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        /// <summary>
        /// Runs on every request. The first request fills the form; later requests only restore
        /// what the form needs each time.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // ProcessReport and the dropdown script registration below rely on this instance, so
            // it must be set before anything else.
            bfReports = new BFReports(CompanyDatabase, Resource);
            // One-time setup; the values set here are kept by view state on postbacks.
            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                //Show line if anyone of the Composition options are available
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);

                //Show line if anyone of the SalesPerson options are available
                TRSalesPerson.Visible = (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionSalesPerson }));

                // Without the currencies license option, all three currency rows are hidden.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionCurrencies }))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // Send-to values are eReportSendTo members stored as byte strings; ProcessReport
                // converts them back with Convert.ToByte.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The printer choice is left out when the application runs in the SaaS working
                // model.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();

                // Counter raised by each report run and used to give each result window a unique
                // name.
                ViewState["ordersCustomersArticleTotalsWindowID"] = 0;

                //Clear session
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                // Drops sub family help list settings left in Session by an earlier visit, so
                // ApplySubFamilyFilter and ApplySubSubFamilyFilter below find nothing to restore
                // on a fresh page.
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // Default period runs from the first of January of the working date's year to the
                // working date itself, for example 1 January to 15 March when the working date is
                // 15 March.
                DateTime now = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = new DateTime(now.Year, 1, 1).ToShortDateString();
                txtToDate.Text = now.ToShortDateString();

                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);

                // Bind select document types options
                List<eEntityType> documentSeries = new List<eEntityType> { eEntityType.Customer };
                // Offers only document types of the customer series.
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, documentSeries, false, false);

                //Get All Currencies without company restriction
                bfReports.FillCurrencySelectOptions(ddlCurrencies);

                // When the company has its own layout file for this report, the custom row is
                // shown and preselected (index 1); runRpt loads the custom layout when the
                // selected value is 1.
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

                //Ordenar por
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)0).ToString()));
                // Value 0 orders by code and value 1 by designation; runRpt compares the selected
                // value with eOrderBy.Code.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), ((byte)1).ToString()));

                // FindControl returns null when the progress template has no such image, so the
                // path is set only if the image exists.
                System.Web.UI.HtmlControls.HtmlImage ajaxProgress = (System.Web.UI.HtmlControls.HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null)
                {
                    ajaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                BFCurrency bfCurrency = new BFCurrency(CompanyDatabase);
                // Local currency code, used to fill txtCurrencyCode on each request when a single
                // currency is reported.
                ViewState["CurrencyCode"] = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called once by hand so that the window size and export row match the default
                // Screen choice.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Initialize help list query and titles from resources
            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);
            RegisterTextboxHelp(txtFromSubFamilyCode, wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(txtToSubFamilyCode, wucHelpListToSubFamilyCode);
            RegisterTextboxHelp(txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode);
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

            // NOTE: Restores sub family filter
            ApplySubFamilyFilter();

            // NOTE: Restores sub sub family filter
            ApplySubSubFamilyFilter();

            // The currency code box is editable only for AllCurrencies. Otherwise it is reset to
            // the local code on every request, so GetCurrencyFromCode in runRpt receives that
            // code.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (int)eCurrencyToUse.AllCurrencies)
            {
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                // ViewState["CurrencyCode"] is set only on the first request; it must exist before
                // any postback reaches this line.
                txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            // Override Form Close Event
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Needed for document types dropdownlist AutoPostback and Multiselect feature
            string docTypesScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            // Registered on every request with distinct keys, so each of the three multiselect
            // dropdowns keeps its client behaviour after a partial postback.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", docTypesScript, true);

            // Needed for currencies dropdownlist AutoPostback and Multiselect feature
            string currenciesScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesScript, true);

            // Needed for shippingTypes dropdownlist AutoPostback and Multiselect feature
            string shippingTypesScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesScript, true);
        }

        /// <summary>
        /// Adds values to the registers, in which the key is the article and the valor an
        /// object with the total quantity and the total value of the article
        /// 
        /// If the article is a composition, then this method is called recursively until all
        /// child articles are reached
        /// </summary>
        /// <param name="recordComposition">article to add values from</param>
        private void AddArticleValuesFromComponent(DorneTiaDataContext reportCompanyDatabase, cArticleMovement recordComposition, string ReportOperationType, int EntityCode, string FormattedDocumentInfo,DateTime DocumentDate)
        {
            // Direct children of the given composition component; the query runs only when the
            // foreach below enumerates it. Quantities are scaled by the parent's total, so 2 per
            // parent with ParentTotalQuantity 5 gives Quantity 10, and with a UnitAbsoluteValue of
            // 6 gives BaseQuantity 60.
            var childArticles = (from vrcm in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                                 where vrcm.ParentDocumentDetailCompositionID == recordComposition.ID
                                 select new cArticleMovement()
                                 {
                                     // Null sub family and sub sub family codes become 0, matching
                                     // the (code ?? 0) comparisons in runRpt and InArticleRanges.
                                     // The base unit falls back to the line's own unit, then to an
                                     // empty string.
                                     ID = vrcm.ID,
                                     ArticleID = vrcm.ArticleID,
                                     ArticleCode = vrcm.ArticleCode,
                                     ArticleDesignation = vrcm.ArticleDesignation,
                                     ArticleType = (eArticleType)vrcm.ArticleType,
                                     FamilyCode = vrcm.FamilyCode,
                                     FamilyDesignation = vrcm.FamilyDesignation,
                                     SubFamilyCode = (vrcm.SubFamilyCode == null) ? 0 : vrcm.SubFamilyCode,
                                     SubFamilyDesignation = (vrcm.SubFamilyCode == null) ? "" : vrcm.SubFamilyDesignation,
                                     SubSubFamilyCode = (vrcm.SubSubFamilyCode == null) ? 0 : vrcm.SubSubFamilyCode,
                                     SubSubFamilyDesignation = (vrcm.SubSubFamilyCode == null) ? "" : vrcm.SubSubFamilyDesignation,
                                     BaseUnitCode = (vrcm.BaseUnitCode == null) ? ((vrcm.UnitCode == null) ? "" : vrcm.UnitCode) : vrcm.BaseUnitCode,
                                     BaseUnitDesignation = (vrcm.BaseUnitCode == null) ? ((vrcm.UnitDesignation == null) ? "" : vrcm.UnitDesignation) : vrcm.BaseUnitDesignation,

                                     // NOTE: Fixed to 0 because the composition now has discounts at document detail level
                                     // but there is no hierarquical link between the parent (of type composition) child (real entities)
                                     Discount1 = 0,
                                     Discount2 = 0,

                                     Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity,
                                     BaseQuantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,

                                     Total = vrcm.TotalWithoutTaxes
                                 });

            // Each range filter is added only when it differs from the full-range defaults. Child
            // compositions always pass, because their own children are tested one level further
            // down.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                childArticles = (from dsc in childArticles
                                 where dsc.ArticleType == eArticleType.Composition ||
                                    (String.Compare(dsc.ArticleCode, articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, articleToCode) <= 0)
                                 select dsc);
            }

            // Codes are converted to int inside the filter; a non-numeric bound throws, and
            // ProcessReport catches and logs the exception.
            if (familyFromCode != "0" || familyToCode != "999999")
            {
                childArticles = (from dsc in childArticles
                                 where dsc.ArticleType == eArticleType.Composition ||
                                    (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode))
                                 select dsc);
            }

            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                childArticles = (from dsc in childArticles
                                 where dsc.ArticleType == eArticleType.Composition ||
                                     ((dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode)) && (dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)))
                                 select dsc);
            }

            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                childArticles = (from dsc in childArticles
                                 where dsc.ArticleType == eArticleType.Composition ||
                                     ((dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode)) && (dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)))
                                 select dsc);
            }

            // Depth-first walk: a child composition recurses with the same sign and document data,
            // and a plain article is merged into the report lines.
            foreach (cArticleMovement childArticle in childArticles)
            {
                //Type Composition
                if (childArticle.ArticleType == eArticleType.Composition)
                {
                    AddArticleValuesFromComponent(reportCompanyDatabase, childArticle, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate);
                }
                else
                {
                    AddArticleValues(childArticle, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate);
                }
            }
        }

        /// <summary>
        /// Adds values to the registers, in which the key is the article and the valor an
        /// object with the total quantity and the total value of the article
        /// </summary>
        /// <param name="documentDetailComponent">artigo</param>
        private void AddArticleValues(cArticleMovement documentDetailComponent, string ReportOperationType, int EntityCode, string FormattedDocumentInfo, DateTime DocumentDate)
        {
            // A new line is added to the list only after its values are applied, so a line first
            // met through "-" starts negative.
            cArticleMovement registerObject = null;
            bool doesNotExist = false;

            // Lines are matched by article code alone, or by article code and family code while
            // cbGroupedByFamily is checked. The checkbox is read directly here, not through the
            // groupedByFamily field.
            IEnumerable<cArticleMovement> list = listArticleMovements.Where(tsba => tsba.ArticleCode == documentDetailComponent.ArticleCode && (!cbGroupedByFamily.Checked || tsba.FamilyCode == documentDetailComponent.FamilyCode));
            // When no line matches, the else branch reads the article with Single, which throws
            // unless exactly one ID matches, and reads its stock unit from dicUnitCache, which
            // throws KeyNotFoundException if runRpt did not load that unit.
            if (list.Any())
            {
                registerObject = list.First();
            }
            else
            {
                // NOTE: Gets Article Info
                Article article = CompanyDatabase.Articles.Single(a => a.ID == documentDetailComponent.ArticleID);

                // NOTE: Gets Stock Unit Info
                Unit stockUnit = dicUnitCache[article.StockUnitID];
                
                // NOTE: Creates a report line
                doesNotExist = true;
                // Descriptive fields and discounts come from the first row of this article; the
                // values below are accumulated from every row.
                registerObject = new cArticleMovement() 
                {
                    ArticleID = documentDetailComponent.ArticleID,
                    ArticleCode = documentDetailComponent.ArticleCode,
                    ArticleDesignation = documentDetailComponent.ArticleDesignation,
                    FamilyCode = documentDetailComponent.FamilyCode,
                    FamilyDesignation = documentDetailComponent.FamilyDesignation,
                    SubFamilyCode = documentDetailComponent.SubFamilyCode,
                    SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
                    SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                    SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
                    BaseUnitCode = documentDetailComponent.BaseUnitCode,
                    BaseUnitDesignation = documentDetailComponent.BaseUnitDesignation,
                    Discount1 = documentDetailComponent.Discount1,
                    Discount2 = documentDetailComponent.Discount2,
                    EntityCode = EntityCode,
                    Document = FormattedDocumentInfo,
                    DocumentDate = DocumentDate.ToShortDateString(),
                    StockUnitCode = stockUnit.UnitCode,
                    StockUnitDesignation = stockUnit.Designation,
                    StockUnitAbsoluteValue = stockUnit.AbsoluteValue 
                };
            }

            // Any operation type other than "+" or "-" leaves the totals unchanged, although the
            // stock quantity below is still recomputed.
            if (ReportOperationType == "+")
            {
                registerObject.Quantity += documentDetailComponent.Quantity;
                registerObject.Total += documentDetailComponent.Total;
                registerObject.BaseQuantity += documentDetailComponent.BaseQuantity;
            }
            else if (ReportOperationType == "-")
            {
                registerObject.Quantity -= documentDetailComponent.Quantity;
                registerObject.Total -= documentDetailComponent.Total;
                registerObject.BaseQuantity -= documentDetailComponent.BaseQuantity;
            }
            // Recomputed from the running base total after each row: base quantity 24 with a stock
            // unit absolute value of 12 gives 2 stock units.
            registerObject.StockUnitQuantity = registerObject.BaseQuantity / registerObject.StockUnitAbsoluteValue;

            // Only lines created in this call are added, so a matched line is not added twice.
            if (doesNotExist)
            {
                listArticleMovements.Add(registerObject);
            }
        }

        #region runRpt

        /// <summary>
        /// The customers' orders in the chosen ranges totalled article by article (a composition
        /// by its components when asked): quantities in the base and stock units and the value in
        /// the report currency, with or without taxes.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds become the full-range defaults. The tests below compare against these
            // exact strings, so they must match BindReport's defaults.
            if (string.IsNullOrEmpty(familyFromCode)) familyFromCode = "0";
            if (string.IsNullOrEmpty(familyToCode)) familyToCode = "999999";
            if (string.IsNullOrEmpty(subFamilyFromCode)) subFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subFamilyToCode)) subFamilyToCode = "999999";
            if (string.IsNullOrEmpty(subSubFamilyFromCode)) subSubFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subSubFamilyToCode)) subSubFamilyToCode = "999999";
            // articleFromCode and userFromCode stay empty when blank, since an empty string
            // already compares below every code.
            if (string.IsNullOrEmpty(articleToCode)) articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(customerFromCode)) customerFromCode = "0";
            if (string.IsNullOrEmpty(customerToCode)) customerToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // Every helper reads from the database passed in, which ProcessReport gets from
            // GetReadOnlyDatabase.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // Local mode uses the local currency; otherwise the code typed or forced in
            // txtCurrencyCode chooses the currency that every Total is converted into.
            Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // With compositions shown by their components, a composition line passes the article
            // ranges here and its components are checked one by one.
            bool expandCompositions = articlesShow == eArticlesShow.Composition;

            // The stock unit of each article is read from here while the rows are totalled.
            dicUnitCache.Clear();
            // Loaded before the loop below, because AddArticleValues looks up the stock unit of
            // each new line here.
            foreach (Unit unit in reportCompanyDatabase.Units)
            {
                dicUnitCache.Add(unit.ID, unit);
            }

            // Base query: customer orders in [fromDate, toDate) that are closed and not deleted.
            // The Where calls below only extend this IQueryable; nothing is read until ToList.
            IQueryable<ViewReportDocumentDetail> details = reportCompanyDatabase.ViewReportDocumentDetails
                .Where(vrdd => vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate &&
                    vrdd.TransactionType == (byte)eTransactionType.Order &&
                    vrdd.EntityType == (byte)eEntityType.Customer &&
                    vrdd.IsDeleted == false && vrdd.IsClosed == true);

            // Bounds are converted to locals before the lambda, so plain ints go into the query
            // instead of Convert calls.
            if (familyFromCode != "0" || familyToCode != "999999")
            {
                int familyFrom = Convert.ToInt32(familyFromCode), familyTo = Convert.ToInt32(familyToCode);
                details = details.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || vrdd.FamilyCode >= familyFrom && vrdd.FamilyCode <= familyTo);
            }
            // A null sub family counts as 0, so with the full default range it passes, while a
            // range starting at 1 excludes it.
            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                int subFamilyFrom = Convert.ToInt32(subFamilyFromCode), subFamilyTo = Convert.ToInt32(subFamilyToCode);
                details = details.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || (vrdd.SubFamilyCode ?? 0) >= subFamilyFrom && (vrdd.SubFamilyCode ?? 0) <= subFamilyTo);
            }
            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                int subSubFamilyFrom = Convert.ToInt32(subSubFamilyFromCode), subSubFamilyTo = Convert.ToInt32(subSubFamilyToCode);
                details = details.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || (vrdd.SubSubFamilyCode ?? 0) >= subSubFamilyFrom && (vrdd.SubSubFamilyCode ?? 0) <= subSubFamilyTo);
            }
            // String.Compare inside the IQueryable runs as part of the query, so the database's
            // collation decides the order of codes.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                details = details.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || string.Compare(vrdd.ArticleCode, articleFromCode) >= 0 && string.Compare(vrdd.ArticleCode, articleToCode) <= 0);
            }
            // Warehouse bounds are shorts, the type used to compare with WarehouseSourceCode.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                short warehouseFrom = Convert.ToInt16(warehouseFromCode), warehouseTo = Convert.ToInt16(warehouseToCode);
                details = details.Where(vrdd => vrdd.WarehouseSourceCode >= warehouseFrom && vrdd.WarehouseSourceCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                details = details.Where(vrdd => vrdd.TerminalCode >= terminalFrom && vrdd.TerminalCode <= terminalTo);
            }
            // Lines without a customer code count as customer 0.
            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                int customerFrom = Convert.ToInt32(customerFromCode), customerTo = Convert.ToInt32(customerToCode);
                details = details.Where(vrdd => (vrdd.EntityCode ?? 0) >= customerFrom && (vrdd.EntityCode ?? 0) <= customerTo);
            }
            // Both user and sales person ranges compare codes as text; a null sales person counts
            // as an empty string, which is below every non-empty lower bound.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                details = details.Where(vrdd => string.Compare(vrdd.UserLogin, userFromCode) >= 0 && string.Compare(vrdd.UserLogin, userToCode) <= 0);
            }
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                details = details.Where(vrdd => string.Compare(vrdd.SalesPersonCode ?? "", salesPersonFromCode) >= 0 && string.Compare(vrdd.SalesPersonCode ?? "", salesPersonToCode) <= 0);
            }
            // Item1 holds the selected codes. When Item2 is true no shipping type filter is added;
            // otherwise a line must have one of the codes, with a null shipping type counting as
            // an empty string.
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.Item2)
            {
                details = details.Where(vrdd => selectedShippingTypes.Item1.Contains(vrdd.ShippingTypeCode ?? ""));
            }
            // Unlike shipping types and currencies, the document type list is always applied,
            // whatever Item2 holds.
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            details = details.Where(vrdd => selectedDocumentTypeCodes.Item1.Contains(vrdd.DocumentTypeCode));
            // Same pattern as shipping types, matched against the line's currency code.
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                details = details.Where(vrdd => selectedCurrencyCodes.Item1.Contains(vrdd.CurrencyCode));
            }

            // ToList runs the query once. The loop then issues further queries per line, for the
            // document currency and, when expanding, for the components.
            foreach (ViewReportDocumentDetail detail in details.ToList())
            {
                // A tare document counts the other way round.
                string reportOperationType = detail.ReportOperationType;
                // For a tare line the sign is swapped, so "+" becomes "-" and the line is
                // subtracted from the totals.
                if (detail.IsTare)
                {
                    reportOperationType = reportOperationType == "+" ? "-" : "+";
                }
                // Currency of the document, converted to the report currency below for both the
                // line and its first-level components.
                Currency documentCurrency = bfCurrency.GetCurrencyInfo(detail.DocumentCurrencyID);
                // Formatted document number, joined with the document type code to label the first
                // line created for an article.
                string documentNumber = bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, (eEntityType)detail.EntityType, detail.DocumentTypeID, detail.DocumentNumber, detail.DocumentNumberPartNumber, detail.DocumentNumberPartSerial, detail.DocumentYear, detail.SourceWarehouseID, detail.DocumentSerialID, detail.DocumentTypeSAFTCode, detail.TerminalConfigurationID);
                string formattedDocumentInfo = string.Format("{0} {1}", detail.DocumentTypeCode, documentNumber);
                // A missing customer code is stored as 0 on the report line.
                int entityCode = detail.EntityCode ?? 0;
                // Converted once per detail line; includeTaxes chooses between the total with and
                // without taxes. The triangulation price is passed for both rate arguments.
                decimal total = bfCalculation.ConvertCurrency(documentCurrency, includeTaxes ? detail.TotalWithTaxes : detail.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, detail.TriangulationCurrencyPrice, detail.TriangulationCurrencyPrice);

                // Only when compositions are shown by their components does a composition line get
                // broken down; otherwise it is reported as one article.
                if (expandCompositions && detail.ArticleType == (byte)eArticleType.Composition)
                {
                    // The composition's first level; deeper levels are reached from each component.
                    var components = reportCompanyDatabase.ViewReportDocumentDetailCompositions
                        .Where(vrddc => vrddc.DocumentDetailID == detail.DocumentDetailID && vrddc.ParentDocumentDetailCompositionID == null)
                        .ToList();
                    // Top-level components of this detail line (ParentDocumentDetailCompositionID
                    // null); deeper levels come from AddArticleValuesFromComponent.
                    foreach (var component in components)
                    {
                        // Quantity is per parent unit times the parent's total: 3 per composition
                        // with ParentTotalQuantity 4 gives 12. The component's value without taxes
                        // is converted like the line total.
                        var componentRow = new cArticleMovement
                        {
                            ID = component.ID,
                            ArticleID = component.ArticleID,
                            ArticleCode = component.ArticleCode,
                            ArticleDesignation = component.ArticleDesignation,
                            ArticleType = (eArticleType)component.ArticleType,
                            FamilyCode = component.FamilyCode,
                            FamilyDesignation = component.FamilyDesignation,
                            SubFamilyCode = component.SubFamilyCode ?? 0,
                            SubFamilyDesignation = component.SubFamilyDesignation ?? "",
                            SubSubFamilyCode = component.SubSubFamilyCode ?? 0,
                            SubSubFamilyDesignation = component.SubSubFamilyDesignation ?? "",
                            BaseUnitCode = component.BaseUnitCode ?? component.UnitCode ?? "",
                            BaseUnitDesignation = component.BaseUnitDesignation ?? component.UnitDesignation ?? "",
                            Discount1 = 0,
                            Discount2 = 0,
                            Quantity = component.Quantity * component.ParentTotalQuantity,
                            BaseQuantity = component.Quantity * component.ParentTotalQuantity * component.UnitAbsoluteValue,
                            Total = bfCalculation.ConvertCurrency(documentCurrency, component.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, detail.TriangulationCurrencyPrice, detail.TriangulationCurrencyPrice)
                        };
                        // Nested compositions recurse, with their children filtered inside the
                        // query. A plain component is tested here with InArticleRanges, because
                        // the query filters above let composition lines through.
                        if (componentRow.ArticleType == eArticleType.Composition)
                        {
                            AddArticleValuesFromComponent(reportCompanyDatabase, componentRow, reportOperationType, entityCode, formattedDocumentInfo, detail.DocumentDate);
                        }
                        else if (InArticleRanges(componentRow.ArticleCode, componentRow.FamilyCode, componentRow.SubFamilyCode, componentRow.SubSubFamilyCode))
                        {
                            AddArticleValues(componentRow, reportOperationType, entityCode, formattedDocumentInfo, detail.DocumentDate);
                        }
                    }
                }
                else
                {
                    // A plain article line, or a composition left whole, becomes one input row. It
                    // carries the document discounts, and its base quantity is its quantity times
                    // its unit's absolute value.
                    AddArticleValues(new cArticleMovement
                    {
                        ID = detail.DocumentDetailID,
                        ArticleID = detail.ArticleID,
                        ArticleCode = detail.ArticleCode,
                        ArticleDesignation = detail.ArticleDesignation,
                        ArticleType = (eArticleType)detail.ArticleType,
                        FamilyCode = detail.FamilyCode,
                        FamilyDesignation = detail.FamilyDesignation,
                        SubFamilyCode = detail.SubFamilyCode ?? 0,
                        SubFamilyDesignation = detail.SubFamilyDesignation ?? "",
                        SubSubFamilyCode = detail.SubSubFamilyCode ?? 0,
                        SubSubFamilyDesignation = detail.SubSubFamilyDesignation ?? "",
                        BaseUnitCode = detail.BaseUnitCode ?? detail.UnitCode,
                        BaseUnitDesignation = detail.BaseUnitDesignation ?? detail.UnitDesignation,
                        Discount1 = (decimal)detail.DiscountPercentage1,
                        Discount2 = (decimal)detail.DiscountPercentage2,
                        Quantity = detail.Quantity,
                        BaseQuantity = detail.Quantity * detail.UnitAbsoluteValue,
                        Total = total
                    }, reportOperationType, entityCode, formattedDocumentInfo, detail.DocumentDate);
                }
            }

            // Article by article (by stock unit and within its family, when grouped) by the chosen order.
            bool byCode = Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code;
            // A constant first key (OrderBy(l => 0)) gives the ThenBy calls something to follow
            // when not grouping by unit; OrderBy is stable, so it keeps the list order until the
            // next keys apply.
            IOrderedEnumerable<cArticleMovement> rows = groupedByUnit
                ? (byCode ? listArticleMovements.OrderBy(l => l.StockUnitCode) : listArticleMovements.OrderBy(l => l.StockUnitDesignation))
                : listArticleMovements.OrderBy(l => 0);
            // Family, sub family and sub sub family come after the unit, by code or by designation
            // according to the chosen order.
            if (groupedByFamily)
            {
                rows = byCode ? rows.ThenBy(l => l.FamilyCode).ThenBy(l => l.SubFamilyCode).ThenBy(l => l.SubSubFamilyCode)
                    : rows.ThenBy(l => l.FamilyDesignation).ThenBy(l => l.SubFamilyDesignation).ThenBy(l => l.SubSubFamilyDesignation);
            }
            // When ordering by designation, the article code breaks ties between articles with the
            // same designation.
            rows = byCode ? rows.ThenBy(l => l.ArticleCode) : rows.ThenBy(l => l.ArticleDesignation).ThenBy(l => l.ArticleCode);

            // Loads the company's custom layout when ddlCustomReport's value is 1, otherwise the
            // standard one.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            // An empty printer name is set before the data is bound and the report is run.
            rpt.Document.Printer.PrinterName = "";
            // The sorted lines are copied into a list so the report reads a fixed sequence.
            rpt.DataSource = rows.ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            // Group header and footer sections are shown only for the groupings chosen.
            rpt.Sections["ghFamily"].Visible = groupedByFamily;
            rpt.Sections["gfFamily"].Visible = groupedByFamily;
            rpt.Sections["ghUnit"].Visible = groupedByUnit;
            rpt.Sections["gfUnit"].Visible = groupedByUnit;
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // Flags and number formats are passed as label text, for the layout to read; quantity
            // decimals come from the configuration and value decimals from the report currency.
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByFamily", groupedByFamily.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByUnit", groupedByUnit.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblIncludeTaxes", includeTaxes.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblArticlesShow", Convert.ToByte(articlesShow).ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // Builds the filter summary printed on the report: one entry per range, plus entries
            // for licensed options and for the read-only database.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + customerFromCode + " " + Resource.GetString("ReportToCustomer") + " " + customerToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            // Sales person, currency and composition entries appear only when the matching license
            // option is available, like the form rows Page_Load shows.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesShowOnly") + " : " + (articlesShow == eArticlesShow.ArticlesOnly ? Resource.GetString("ReportArticles") : Resource.GetString("ReportArticlesComposition")));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByFamily") + " : " + (groupedByFamily ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByUnit") + " : " + (groupedByUnit ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportIncludeTaxes") + " : " + (includeTaxes ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + ddlOrder.SelectedItem.Text);
            // Adds a notice when the report was built from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report with the data and settings above; ProcessReport then prints or
            // exports it.
            rpt.Run(false);
        }

        #endregion

        /// <summary>
        /// Whether a component of a composition falls inside the article and family ranges chosen.
        /// </summary>
        private bool InArticleRanges(string articleCode, int familyCode, int? subFamilyCode, int? subSubFamilyCode)
        {
            // Relies on runRpt having replaced empty bounds with their defaults; an empty or
            // non-numeric family bound makes Convert.ToInt32 throw. Null sub family codes count as
            // 0, as in the query filters.
            return string.Compare(articleCode, articleFromCode) >= 0 && string.Compare(articleCode, articleToCode) <= 0 &&
                familyCode >= Convert.ToInt32(familyFromCode) && familyCode <= Convert.ToInt32(familyToCode) &&
                (subFamilyCode ?? 0) >= Convert.ToInt32(subFamilyFromCode) && (subFamilyCode ?? 0) <= Convert.ToInt32(subFamilyToCode) &&
                (subSubFamilyCode ?? 0) >= Convert.ToInt32(subSubFamilyFromCode) && (subSubFamilyCode ?? 0) <= Convert.ToInt32(subSubFamilyToCode);
        }

        #region WinUserControl Events and Methods
        /// <summary>
        /// Runs only for Confirm, and only when each multiselect passes SelectionIsValid with its
        /// validator; evaluation stops at the first one that fails.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm" &&
                bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) &&
                bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) &&
                bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
            {
                // Opens the progress dialog on the client; ProcessReport updates it from the
                // worker thread.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                // Kept in a field because ProcessReport, running on another thread, adds it to
                // logged exception text.
                PageRequest = Page.Request;
                // The report is built on a new thread, so this request returns while the progress
                // box follows the work.
                Global.CallMethodInANewThread(this.ProcessReport);
            }
        }

        /// <summary>
        /// Gera o relatório
        /// </summary>
        private void ProcessReport()
        {
            // Stays empty unless an export succeeds, which decides whether the progress box runs a
            // script or simply closes.
            string openWindowScript = "";

            // Progress has two steps: step 0 while preparing data, step 1 while printing or
            // exporting.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            //Loads the data from the interface
            this.fromDate = (DateTime)WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value);
            // An empty end date falls back to the SQL maximum date minus one day; adding one day
            // then stays in range. A chosen 31 December becomes 1 January, the exclusive bound.
            this.toDate = ((DateTime)WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1))).AddDays(1);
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
            customerFromCode = txtCustomerFromCode.Text;
            customerToCode = txtCustomerToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;
            // Dropdown values are byte strings cast to the enums; runRpt and its helpers read only
            // these fields, not the controls.
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            articlesShow = (eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);
            groupedByFamily = cbGroupedByFamily.Checked;
            groupedByUnit = cbGroupedByUnit.Checked;
            includeTaxes = cbIncludeTaxes.Checked;
            // Each run raises the window counter, so every result opens under a new window name.
            ViewState["ordersCustomersArticleTotalsWindowID"] = (int)ViewState["ordersCustomersArticleTotalsWindowID"] + 1;

            // Passes the last date chosen, the day before the exclusive bound.
            DorneTiaDataContext readOnlyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));
            Exception exErr = null;

            #region Create Report

            // Any exception from building the report, including invalid range text, is kept in
            // exErr and reported after the progress step.
            try
            {
                runRpt(readOnlyDatabase);
            }
            catch (Exception ex)
            {
                exErr = ex;
            }
            #endregion

            // Second step: sending the built report to its destination.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (exErr == null)
            {
                Exception exErr2 = null;
                // The printer goes to the terminal's report printer; every other choice is
                // exported, and an export that succeeds yields a script to open the result.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    exErr2 = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // Export uses the chosen document format, the terminal's default zoom and the
                    // window counter, so ReportMethod.FullHTTPExportFilename can be read below.
                    exErr2 = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["ordersCustomersArticleTotalsWindowID"]);

                    if (exErr2 == null)
                    {
                        // The window is named from the report name and the counter, for example
                        // the report name plus 3 on the third run.
                        openWindowScript = cWindow.CleanOpenWindowScript
                            (ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["ordersCustomersArticleTotalsWindowID"], "|" + report + "Report", ReportMethod.FullHTTPExportFilename));
                    }
                }

                // Rebinds the report objects for garbagecollector
                rpt.Dispose();
                // From here on rpt and ReportMethod are null; nothing later in this method may use
                // them.
                rpt = null;
                ReportMethod = null;

                // A print or export failure is logged as a fatal error, and the progress box shows
                // an error message chosen by the destination.
                if (exErr2 != null)
                {
                    // Stores exception in log
                    this.LogTools.Add(LogTools.eType.FatalError, exErr2.Message, Global.GetFormatedException(exErr2, PageRequest));

                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1,
                        Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else
            {
                // Stores exception in log
                this.LogTools.Add(LogTools.eType.FatalError, exErr.Message, Global.GetFormatedException(exErr, PageRequest));

                // Errors from building the report are logged with the request and always shown as
                // a run error.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }

            // After a successful export the progress box runs the window script and closes; after
            // printing it just closes.
            if (!String.IsNullOrEmpty(openWindowScript))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, openWindowScript);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }


        #endregion

        #region Family Filter Events and Methods
        /// <summary>
        /// Copying the lower family code into the upper one selects a single family by default,
        /// which is what enables the sub family filter.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // Copied before ChangedFamilyFilter, which checks whether both bounds are equal.
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        /// <summary>
        /// A change to the upper bound alone rechecks whether both bounds still name one family.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Sub family filters are enabled only when both family bounds hold the same code of an
        /// existing family. Any change clears all four sub family and sub sub family boxes, so
        /// runRpt falls back to their full ranges.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            Family family = null;
            // For example, 12 in both boxes looks up family 12, while 12 to 15 enables nothing.
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                // The code is compared as text, so "012" does not match family 12.
                IQueryable<Family> getFamily = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
                if (getFamily.Any())
                    family = getFamily.First();
            }
            //Enable filter only for the same family
            txtFromSubFamilyCode.Enabled = family != null;
            wucHelpListFromSubFamilyCode.Visible = family != null;
            txtToSubFamilyCode.Enabled = family != null;
            wucHelpListToSubFamilyCode.Visible = family != null;
            // Boxes are cleared whether or not a family was found; sub sub family filters stay off
            // until ChangedSubFamilyFilter finds a sub family.
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;
            // The family's help list query and titles go into Session so that Page_Load can
            // restore them on every later request through ApplySubFamilyFilter.
            if (family != null)
            {
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);
                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Reapplies the sub family help list settings stored in Session; it does nothing until
        /// ChangedFamilyFilter has stored them.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            // Only the From query key is checked; the other three values are read as though
            // ChangedFamilyFilter stored them together.
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();

            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

        /// <summary>
        /// As with families, copying the lower code selects a single sub family so the sub sub
        /// family filter can open.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Looks up the family from the lower family code, then the sub family by code within that
        /// family. Sub sub family filters open only when both sub family bounds are equal and that
        /// sub family exists.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            Family family = null;
            SubFamily subFamily = null;
            // The family is looked up again here because only the text boxes hold the selection
            // between requests.
            IQueryable<Family> getFamily = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
            if (getFamily.Any())
                family = getFamily.First();

            // For example, family 12 with sub family 3 in both boxes enables the sub sub family
            // help lists, limited to that sub family.
            if (family != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                IQueryable<SubFamily> getSubFamily = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == family.ID);
                if (getSubFamily.Any())
                    subFamily = getSubFamily.First();
            }

            //Enable filter only for the same family
            txtFromSubSubFamilyCode.Enabled = (subFamily != null);
            wucHelpListFromSubSubFamilyCode.Visible = (subFamily != null);
            txtToSubSubFamilyCode.Enabled = (subFamily != null);
            wucHelpListToSubSubFamilyCode.Visible = (subFamily != null);
            // Cleared on each change, so a stale sub sub family range is not carried into the
            // report.
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            if (subFamily != null)
            {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);

                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Same as ApplySubFamilyFilter for the sub sub family help lists, using the Session keys
        /// written by ChangedSubFamilyFilter.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();

            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies the lower sub sub family code into the upper one, making a single-code range by
        /// default.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }

        #endregion

        /// <summary>
        /// Resizes the form window and shows or hides the export format row for the chosen
        /// destination, using a base size of 640 by 580.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(640, 580, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }
        
        /// <summary>
        /// Inicialização dos campos de formulário
        /// </summary>
        private void BindReport()
        {
            // Defaults equal the full-range strings that runRpt tests for, so filters left
            // untouched add no condition to the query.
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";
            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";
            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";

            txtArticleFromCode.Text = "";
            // A run of Z letters as the upper article bound; runRpt treats exactly this string as
            // no upper limit.
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtCustomerFromCode.Text = "0";
            txtCustomerToCode.Text = "9999999";

            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";

            txtSalesPersonFromCode.Text = "";
            txtSalesPersonToCode.Text = "ZZZ";
        }
    }
}
