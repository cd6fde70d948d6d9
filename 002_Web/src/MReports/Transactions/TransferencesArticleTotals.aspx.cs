/*
 * Builds a report of closed transfer documents in a date range, totalling the quantities and
 * values moved per article. Page_Load fills the option controls and their defaults on the first
 * request. The family and subfamily change handlers enable the narrower filters and keep their
 * help-list queries in session, so they survive later postbacks. Confirm starts ProcessReport on a
 * new thread, which copies every control value into the page fields and calls runRpt. runRpt
 * queries the document lines, applies the ranges, expands compositions through
 * AddArticleValuesFromComponent and builds one row per article in listArticleMovements via
 * AddArticleValues. The report is then printed or exported, and a progress box is updated at each
 * step.
 */
#region Using

using DorneTia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using System.Threading;
using Web.ReportTools;
using System.Web;
using System.Data.SqlTypes;
using System.Web.UI.HtmlControls;
using DataDynamics.ActiveReports;
using Web.BusinessFunctions;
using Unit = DorneTia.Unit;
#endregion

namespace Web.MReports.Transactions
{
    public partial class TransferencesArticleTotals : WebUIBasePage
    {
        #region Fields
        /// <summary>
        /// Report object that runRpt loads the layout into, fills and runs. ProcessReport then
        /// prints or exports it and disposes it.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Helper that loads the layout, sets labels, builds the list of applied filters shown on
        /// the report, and prints or exports it. ProcessReport sets it to null after a run.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Report name used to look for a company-specific layout, to build the layout path, and to
        /// name the exported file and the window that opens it.
        /// </summary>
        string report = "TransferencesArticleTotals";
        /// <summary>
        /// Range bounds copied from the text boxes in ProcessReport. runRpt replaces an empty bound
        /// with the default BindReport puts in the box, and a range equal to its defaults is not
        /// filtered. Family, warehouse, terminal and entity bounds are parsed with Convert.ToInt32,
        /// so non-numeric text there makes the run fail. Article, user and sales person bounds are
        /// compared as strings.
        /// </summary>
        private string familyFromCode = "";
        private string familyToCode = "";
        private string subFamilyFromCode = "";
        private string subFamilyToCode = "";
        private string subSubFamilyFromCode = "";
        private string subSubFamilyToCode = "";
        private string articleFromCode = "";
        private string articleToCode = "";
        private string sourceWarehouseFromCode = "";
        private string sourceWarehouseToCode = "";
        private string targetWarehouseFromCode = "";
        private string targetWarehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string entityFromCode = "";
        private string entityToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        /// <summary>
        /// Grouping, tax and currency options are copied from the controls in ProcessReport before
        /// runRpt reads them. They drive the sort order, the totals used and the labels passed to
        /// the layout.
        /// </summary>
        private bool groupedByFamily = true;
        private string currencyCode = "";

        /// <summary>
        /// Created on every request in Page_Load, because the postback handlers and runRpt use it
        /// to read the multi-select dropdowns.
        /// </summary>
        private BFReports bfReports;
        /// <summary>
        /// Start of the period, inclusive. An empty from-date box gives SqlDateTime.MinValue.
        /// </summary>
        private DateTime fromDate;
        /// <summary>
        /// Exclusive end of the period: the typed to-date plus one day. A to-date of 31/01 gives
        /// 01/02 00:00, so every document dated on 31/01 is included.
        /// </summary>
        private DateTime toDate;
        private bool groupedByUnit;
        private bool includeTaxes;

        /// <summary>
        /// Every unit keyed by ID, reloaded at the start of each runRpt. AddArticleValues reads the
        /// stock unit of a new article from it without querying the database.
        /// </summary>
        private Dictionary<int, Unit> dicUnitCache = new Dictionary<int, Unit>();
        /// <summary>
        /// Report rows built by AddArticleValues. runRpt clears it before a run and then sorts it
        /// into the report's data source.
        /// </summary>
        private List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();

        /// <summary>
        /// Request captured on the page thread before the report thread starts, so errors logged
        /// from that thread can include request details.
        /// </summary>
        private HttpRequest PageRequest;

        /// <summary>
        /// One movement line, or one accumulated report row. Query results are projected into it,
        /// AddArticleValues sums them into rows, and the layout reads the properties by name.
        /// </summary>
        private class cArticleMovement
        {
            /// <summary>
            /// Composition row ID, used only to find child components in
            /// AddArticleValuesFromComponent. Accumulated rows leave it at 0.
            /// </summary>
            public int ID;
            public int ArticleID { get; set; }
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public eArticleType ArticleType;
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
            /// Number of base units in one stock unit, copied from the article's stock unit. It is
            /// the divisor that turns BaseQuantity into StockUnitQuantity.
            /// </summary>
            public double StockUnitAbsoluteValue { get; set; }
            public decimal Discount1 { get; set; }
            public decimal Discount2 { get; set; }
            public double Quantity { get; set; }
            /// <summary>
            /// Quantity expressed in base units: the line quantity times its unit's absolute value.
            /// </summary>
            public double BaseQuantity { get; set; }
            /// <summary>
            /// Recomputed after every addition as BaseQuantity divided by StockUnitAbsoluteValue,
            /// so it always matches the running base total.
            /// </summary>
            public double StockUnitQuantity { get; set; }
            public decimal Total { get; set; }
            public int EntityCode { get; set; }
            /// <summary>
            /// Formatted document type and number of the first line that created the row. Later
            /// lines added to the same row do not change it.
            /// </summary>
            public string Document { get; set; }
            public string DocumentDate { get; set; }
        }

        /// <summary>
        /// Whether totals are shown in the local currency (InstallationValues) or in the currency
        /// typed in txtCurrencyCode.
        /// </summary>
        private Web.ReportTools.eCurrencyToUse currencyToUse;
        /// <summary>
        /// When this is OnlyBaseElements, composition lines are replaced by their components in the
        /// totals.
        /// </summary>
        private Web.ReportTools.eArticlesShow articlesShow;

        #endregion

        #region Properties

        /// <summary>
        /// Identifier of this page's option, returned to the base page.
        /// </summary>
        public override string PageOptionID
        {
            get { return "reportTransactionsTransferencesArticleTotals"; }
        }

        #endregion

        #region Events

        protected override void OnInit(EventArgs e)
        {
            // The multi-select styles and scripts are added here, before the dropdowns that use
            // them are rendered.
            base.OnInit(e);
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            // The confirm handler is attached on every request in OnInit, so the click raised by a
            // postback reaches wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers the client-side progress box that the worker thread in ProcessReport later
            // updates.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Built before the postback test because the dropdown scripts at the end of this
            // method and the handlers need it on every request.
            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                // Fills the range boxes with their broad defaults. Only the first request does
                // this, so typed values survive postbacks.
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // Cancel only closes the window on the client.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Sales person, composition and currency rows are shown only when the matching
                // license option is available. runRpt adds the matching lines to the report under
                // the same license checks.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);

                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                // The printer target is offered only when the application is not in the SaaS
                // working model. Screen and file are always offered, with screen selected.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();

                // Starts the run counter. ProcessReport adds one before each run and uses it in
                // the export file and window names.
                this.ViewState["transferencesArticleTotalsWindowID"] = 0;//para que o nome dos ficheiros temporários seja único

                // Clears any subfamily and sub-subfamily help-list queries left in session by an
                // earlier visit. Otherwise ApplySubFamilyFilter and ApplySubSubFamilyFilter would
                // restore them below.
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // Defaults the period to the whole working year so far: from 1 January of the
                // current working date to that date.
                DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = (new DateTime(currentDateTime.Year, 1, 1)).ToShortDateString();
                txtToDate.Text = (currentDateTime).ToShortDateString();

                // The custom-layout choice is shown only when a company-specific layout file
                // exists, and is then preselected. runRpt picks the custom file when the selected
                // value equals eYesNo.Yes.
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

                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)ReportTools.eOrderBy.Code).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), ((byte)ReportTools.eOrderBy.Designation).ToString()));

                // The progress image may be absent from the update panel, hence the null check
                // before setting its path from the style's image folder.
                HtmlImage img = ((HtmlImage)UpdateProgress1.FindControl("AjaxProgress"));
                if (img != null)
                {
                    img.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Local currency code is kept in ViewState, so later requests can reset
                // txtCurrencyCode to it without a database lookup.
                ViewState["CurrencyCode"] = (new BFCurrency(CompanyDatabase)).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;
                // Called directly with nulls so the window size and export options match the
                // default send-to choice on first display.
                ddlSendTo_SelectedIndexChanged(null, null);

                List<eEntityType> entityTypes = new List<eEntityType>() { eEntityType.Customer };
                // Document types are listed for the Customer entity type. runRpt keeps only lines
                // whose document type code is among the checked options.
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypes, true, false);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
            }

            // Help lists are linked to their text boxes on every request, including postbacks.
            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);
            RegisterTextboxHelp(txtFromSubFamilyCode, wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(txtToSubFamilyCode, wucHelpListToSubFamilyCode);
            RegisterTextboxHelp(txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode);
            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);
            RegisterTextboxHelp(txtSourceWarehouseFromCode, wucSourceWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtSourceWarehouseToCode, wucSourceWarehouseHelpListToCode);
            RegisterTextboxHelp(txtTargetWarehouseFromCode, wucTargetWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtTargetWarehouseToCode, wucTargetWarehouseHelpListToCode);
            RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Re-applies the subfamily and sub-subfamily help-list queries saved in session,
            // because the help controls do not keep them across postbacks.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            // With ShowedCurrency the user may type a currency code. Otherwise the box is locked
            // and reset to the local currency code on every request.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)eCurrencyToUse.ShowedCurrency)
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

            OverrideFormKeyEscape(Window.GetCloseScript());

            //Iniciação do componente wucHtmlDropdownListWithCheckbox 'ddlDocumentTypes'
            string documentTypeClientScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            // Scripts are registered on every request, because the partial postbacks rebuild the
            // checkbox dropdowns on the client.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypeClientScript, true);

            //Iniciação do componente wucHtmlDropdownListWithCheckbox 'ddlCurrencies'
            string currenciesClientScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesClientScript, true);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Expands one nested composition into its child components, filtering them by the article
        /// and family ranges. Child compositions are expanded recursively and plain articles are
        /// added through AddArticleValues. Recursion ends at a composition with no children. The
        /// sign, entity, document text and date of the top-level line are passed unchanged to every
        /// level.
        /// </summary>
        private void AddArticleValuesFromComponent(
              DorneTiaDataContext reportCompanyDatabase
            , cArticleMovement recordComposition
            , string ReportOperationType
            , int EntityCode
            , string FormattedDocumentInfo
            , DateTime DocumentDate
            )
        {
            // Children are found through ParentDocumentDetailCompositionID. Quantity is scaled by
            // ParentTotalQuantity: 2 per unit in a parent total of 5 gives 10, and with a
            // UnitAbsoluteValue of 0.5 a BaseQuantity of 5.
            IQueryable<cArticleMovement> listRecordsComponent = from vrcm in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                                                                where vrcm.ParentDocumentDetailCompositionID == recordComposition.ID
                                                                select new cArticleMovement
                                                                {
                                                                    // Missing subfamily codes become 0 and missing
                                                                    // designations become empty. A missing base unit
                                                                    // falls back to the line's own unit, then to an
                                                                    // empty string.
                                                                    ID = vrcm.ID,
                                                                    ArticleID = vrcm.ArticleID,
                                                                    ArticleCode = vrcm.ArticleCode,
                                                                    ArticleDesignation = vrcm.ArticleDesignation,
                                                                    ArticleType = (eArticleType)vrcm.ArticleType,
                                                                    FamilyCode = vrcm.FamilyCode,
                                                                    FamilyDesignation = vrcm.FamilyDesignation,
                                                                    SubFamilyCode = vrcm.SubFamilyCode == null ? (int?)0 : vrcm.SubFamilyCode,
                                                                    SubFamilyDesignation = vrcm.SubFamilyDesignation == null ? "" : vrcm.SubFamilyDesignation,
                                                                    SubSubFamilyCode = vrcm.SubSubFamilyCode == null ? (int?)0 : vrcm.SubSubFamilyCode,
                                                                    SubSubFamilyDesignation = vrcm.SubSubFamilyDesignation == null ? "" : vrcm.SubSubFamilyDesignation,
                                                                    BaseUnitCode = vrcm.BaseUnitCode == null ? (vrcm.UnitCode == null ? "" : vrcm.UnitCode) : vrcm.BaseUnitCode,
                                                                    BaseUnitDesignation = vrcm.BaseUnitDesignation == null ? (vrcm.UnitDesignation == null ? "" : vrcm.UnitDesignation) : vrcm.BaseUnitDesignation,
                                                                    Discount1 = 0,
                                                                    Discount2 = 0,
                                                                    Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity,
                                                                    BaseQuantity = (vrcm.Quantity * vrcm.ParentTotalQuantity) * vrcm.UnitAbsoluteValue,
                                                                    Total = vrcm.TotalWithoutTaxes
                                                                }
                                                                ;

            // Each range is applied only when it differs from the defaults set in BindReport and
            // runRpt. Compositions always pass, so their own children can still be tested against
            // the ranges.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                listRecordsComponent = listRecordsComponent
                    .Where(dsc =>
                        (dsc.ArticleType == eArticleType.Composition) ||
                        (string.Compare(dsc.ArticleCode, articleFromCode) >= 0 &&
                        string.Compare(dsc.ArticleCode, articleToCode) <= 0));
            }
            if (familyFromCode != "0" || familyToCode != "999999")
            {
                listRecordsComponent = listRecordsComponent
                .Where(dsc =>
                                (dsc.ArticleType == eArticleType.Composition) ||
                (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) &&
                    dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
            }
            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                listRecordsComponent = listRecordsComponent
                .Where(dsc =>
                                (dsc.ArticleType == eArticleType.Composition) ||
                (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) &&
                    dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
            }
            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                listRecordsComponent = listRecordsComponent
                .Where(dsc =>
                                (dsc.ArticleType == eArticleType.Composition) ||
                (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) &&
                    dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
            }

            // Enumerating the query runs it. A composition child recurses with its own ID as the
            // new parent.
            foreach (var movement in listRecordsComponent)
            {
                if (movement.ArticleType == eArticleType.Composition)
                {
                    AddArticleValuesFromComponent(reportCompanyDatabase, movement, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate);
                }
                else
                {
                    AddArticleValues(movement, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate);
                }
            }
        }

        /// <summary>
        /// Adds one movement to the row of its article in listArticleMovements, creating the row on
        /// first sight. The sign passed in decides whether quantities and total are added or
        /// subtracted. Descriptive fields, entity, document, date and discounts are kept from the
        /// first movement of each row.
        /// </summary>
        private void AddArticleValues(
              cArticleMovement documentDetailComponent
            , string ReportOperationType
            , int EntityCode
            , string FormattedDocumentInfo
            , DateTime DocumentDate
            )
        {
            cArticleMovement articleMovement = null;
            bool addRecordToList = false;
            // The row key is the article code, plus the family code when cbGroupedByFamily is
            // checked. The checkbox is read directly here, not the groupedByFamily field.
            var listRecords = from l in listArticleMovements
                              where
                              l.ArticleCode == documentDetailComponent.ArticleCode
                              && (!cbGroupedByFamily.Checked || l.FamilyCode == documentDetailComponent.FamilyCode)
                              select l;

            if (listRecords.Any())
            {
                articleMovement = listRecords.First();
            }
            else
            {
                // New rows look up the article in CompanyDatabase rather than the report database.
                // Single throws if there is not exactly one article with that ID.
                Article stockArticle = CompanyDatabase.Articles.Single(p => p.ID == documentDetailComponent.ArticleID);

                // The dictionary indexer throws if the article's stock unit is not in the cache
                // filled by runRpt.
                Unit stockUnit = dicUnitCache[stockArticle.StockUnitID];

                addRecordToList = true;

                articleMovement = new cArticleMovement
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
                    StockUnitAbsoluteValue = stockUnit.AbsoluteValue,
                };
            }

            // "+" adds and "-" subtracts. Any other value leaves the sums as they are, although a
            // new row is still added below.
            if (ReportOperationType == "+")
            {
                articleMovement.Quantity += documentDetailComponent.Quantity;
                articleMovement.Total += documentDetailComponent.Total;
                articleMovement.BaseQuantity += documentDetailComponent.BaseQuantity;
            }
            else if (ReportOperationType == "-")
            {
                articleMovement.Quantity -= documentDetailComponent.Quantity;
                articleMovement.Total -= documentDetailComponent.Total;
                articleMovement.BaseQuantity -= documentDetailComponent.BaseQuantity;
            }

            // Example: a BaseQuantity of 36 with a stock unit worth 6 base units gives a
            // StockUnitQuantity of 6.
            articleMovement.StockUnitQuantity = articleMovement.BaseQuantity / articleMovement.StockUnitAbsoluteValue;

            // The row is appended only after its first values are set. Existing rows were changed
            // in place through the reference found above.
            if (addRecordToList)
            {
                listArticleMovements.Add(articleMovement);
            }
        }

        /// <summary>
        /// Totals the article lines of the closed transfer documents in the chosen range, one row
        /// per article (and family when grouped by family), and runs the report on them.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Also normalizes the range fields, which stay normalized afterwards, so the filter
            // lines printed on the report show the effective bounds.
            wucMessagePanel1.ClearMessage();

            // Empty range boxes are given the same broad bounds that BindReport fills in.
            if (String.IsNullOrEmpty(familyFromCode)) familyFromCode = "0";
            if (String.IsNullOrEmpty(familyToCode)) familyToCode = "999999";
            if (String.IsNullOrEmpty(subFamilyFromCode)) subFamilyFromCode = "0";
            if (String.IsNullOrEmpty(subFamilyToCode)) subFamilyToCode = "999999";
            if (String.IsNullOrEmpty(subSubFamilyFromCode)) subSubFamilyFromCode = "0";
            if (String.IsNullOrEmpty(subSubFamilyToCode)) subSubFamilyToCode = "999999";
            if (String.IsNullOrEmpty(articleToCode)) articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            if (String.IsNullOrEmpty(sourceWarehouseFromCode)) sourceWarehouseFromCode = "0";
            if (String.IsNullOrEmpty(sourceWarehouseToCode)) sourceWarehouseToCode = "9999";
            if (String.IsNullOrEmpty(targetWarehouseFromCode)) targetWarehouseFromCode = "0";
            if (String.IsNullOrEmpty(targetWarehouseToCode)) targetWarehouseToCode = "9999";
            if (String.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (String.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";
            if (String.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (String.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (String.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (String.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // bfDocument caches content while formatting the document number of each line.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            bfDocument.KeepContentInCache();

            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // The report currency decides the conversion target of every line total and the number
            // of decimals in the value format label.
            Currency reportCurrency = currencyToUse == eCurrencyToUse.InstallationValues ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // The stock unit of every article is read from this cache in AddArticleValues.
            dicUnitCache.Clear();
            foreach (Unit unit in reportCompanyDatabase.Units)
            {
                dicUnitCache.Add(unit.ID, unit);
            }

            // Only lines of non-deleted, closed Transfer documents whose date falls in the
            // half-open period fromDate to toDate are read. The target warehouse join supplies the
            // target warehouse code. A missing entity code becomes 0, so such lines pass the
            // entity range only when it starts at 0.
            var queryDocumentDetail = from vrdd in reportCompanyDatabase.ViewReportDocumentDetails
                                      join targetWarehouse in reportCompanyDatabase.Warehouses on vrdd.TargetWarehouseID equals targetWarehouse.ID
                                      where vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate &&
                                            vrdd.TransactionType == (byte)eTransactionType.Transfer &&
                                            vrdd.IsDeleted == false && vrdd.IsClosed == true
                                      select new
                                      {
                                          vrdd.DocumentHeaderID,
                                          vrdd.DocumentDetailID,
                                          vrdd.DocumentTypeCode,
                                          vrdd.DocumentDate,
                                          vrdd.UserLogin,
                                          SourceWarehouseCode = (int)vrdd.WarehouseSourceCode,
                                          TargetWarehouseCode = (int)targetWarehouse.WarehouseCode,
                                          vrdd.TerminalCode,
                                          EntityCode = vrdd.EntityCode == null ? 0 : (int)vrdd.EntityCode,
                                          SalesPersonCode = vrdd.SalesPersonCode == null ? "" : vrdd.SalesPersonCode,
                                          vrdd.ReportOperationType,
                                          vrdd.IsTare,
                                          vrdd.CurrencyCode,
                                          vrdd.DocumentCurrencyID,
                                          vrdd.TriangulationCurrencyPrice,
                                          vrdd.ArticleID,
                                          vrdd.ArticleCode,
                                          vrdd.ArticleDesignation,
                                          vrdd.ArticleType,
                                          vrdd.FamilyCode,
                                          vrdd.FamilyDesignation,
                                          SubFamilyCode = vrdd.SubFamilyCode == null ? 0 : (int)vrdd.SubFamilyCode,
                                          SubFamilyDesignation = vrdd.SubFamilyDesignation == null ? "" : vrdd.SubFamilyDesignation,
                                          SubSubFamilyCode = vrdd.SubSubFamilyCode == null ? 0 : (int)vrdd.SubSubFamilyCode,
                                          SubSubFamilyDesignation = vrdd.SubSubFamilyDesignation == null ? "" : vrdd.SubSubFamilyDesignation,
                                          BaseUnitCode = vrdd.BaseUnitCode == null ? (vrdd.UnitCode == null ? "" : vrdd.UnitCode) : vrdd.BaseUnitCode,
                                          BaseUnitDesignation = vrdd.BaseUnitDesignation == null ? (vrdd.UnitDesignation == null ? "" : vrdd.UnitDesignation) : vrdd.BaseUnitDesignation,
                                          vrdd.DiscountPercentage1,
                                          vrdd.DiscountPercentage2,
                                          vrdd.Quantity,
                                          vrdd.UnitAbsoluteValue,
                                          vrdd.TotalWithoutTaxes,
                                          vrdd.TotalWithTaxes
                                      };

            #region Apply Filter to Report
            // Warehouse, terminal and entity bounds are parsed once, outside the query, and
            // applied inclusively.
            if (sourceWarehouseFromCode != "0" || sourceWarehouseToCode != "9999")
            {
                int warehouseFrom = Convert.ToInt32(sourceWarehouseFromCode), warehouseTo = Convert.ToInt32(sourceWarehouseToCode);
                queryDocumentDetail = queryDocumentDetail.Where(ds => ds.SourceWarehouseCode >= warehouseFrom && ds.SourceWarehouseCode <= warehouseTo);
            }
            if (targetWarehouseFromCode != "0" || targetWarehouseToCode != "9999")
            {
                int warehouseFrom = Convert.ToInt32(targetWarehouseFromCode), warehouseTo = Convert.ToInt32(targetWarehouseToCode);
                queryDocumentDetail = queryDocumentDetail.Where(ds => ds.TargetWarehouseCode >= warehouseFrom && ds.TargetWarehouseCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                queryDocumentDetail = queryDocumentDetail.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
            }
            if (entityFromCode != "0" || entityToCode != "9999999")
            {
                int entityFrom = Convert.ToInt32(entityFromCode), entityTo = Convert.ToInt32(entityToCode);
                queryDocumentDetail = queryDocumentDetail.Where(ds => ds.EntityCode >= entityFrom && ds.EntityCode <= entityTo);
            }
            // User and sales person bounds are inclusive string comparisons. An empty from-bound
            // starts from the lowest value.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                queryDocumentDetail = queryDocumentDetail.Where(ds => String.Compare(ds.UserLogin, userFromCode) >= 0 && String.Compare(ds.UserLogin, userToCode) <= 0);
            }
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                queryDocumentDetail = queryDocumentDetail.Where(ds => String.Compare(ds.SalesPersonCode, salesPersonFromCode) >= 0 && String.Compare(ds.SalesPersonCode, salesPersonToCode) <= 0);
            }

            (List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // The document-type filter is always applied, even when every option is checked. The
            // currency filter below is skipped when all currencies are selected.
            queryDocumentDetail = queryDocumentDetail.Where(ds => selectedDocumentTypeCodes.valuesList.Contains(ds.DocumentTypeCode));

            (List<string> valuesList, bool isAllSelected) selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (selectedCurrencyCodes.isAllSelected == false)
            {
                queryDocumentDetail = queryDocumentDetail.Where(ds => selectedCurrencyCodes.valuesList.Contains(ds.CurrencyCode));
            }

            // With components shown, composition lines pass the article and family ranges so that
            // their components can still be tested against them.
            bool showComponents = articlesShow == eArticlesShow.OnlyBaseElements;
            // Article and family ranges are applied last, because the composition pass-through
            // needs showComponents.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                queryDocumentDetail = queryDocumentDetail.Where(ds => (showComponents && ds.ArticleType == (byte)eArticleType.Composition) ||
                                                                      (String.Compare(ds.ArticleCode, articleFromCode) >= 0 && String.Compare(ds.ArticleCode, articleToCode) <= 0));
            }
            if (familyFromCode != "0" || familyToCode != "999999")
            {
                int familyFrom = Convert.ToInt32(familyFromCode), familyTo = Convert.ToInt32(familyToCode);
                queryDocumentDetail = queryDocumentDetail.Where(ds => (showComponents && ds.ArticleType == (byte)eArticleType.Composition) ||
                                                                      (ds.FamilyCode >= familyFrom && ds.FamilyCode <= familyTo));
            }
            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                int subFamilyFrom = Convert.ToInt32(subFamilyFromCode), subFamilyTo = Convert.ToInt32(subFamilyToCode);
                queryDocumentDetail = queryDocumentDetail.Where(ds => (showComponents && ds.ArticleType == (byte)eArticleType.Composition) ||
                                                                      (ds.SubFamilyCode >= subFamilyFrom && ds.SubFamilyCode <= subFamilyTo));
            }
            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                int subSubFamilyFrom = Convert.ToInt32(subSubFamilyFromCode), subSubFamilyTo = Convert.ToInt32(subSubFamilyToCode);
                queryDocumentDetail = queryDocumentDetail.Where(ds => (showComponents && ds.ArticleType == (byte)eArticleType.Composition) ||
                                                                      (ds.SubSubFamilyCode >= subSubFamilyFrom && ds.SubSubFamilyCode <= subSubFamilyTo));
            }
            #endregion

            // Rows from an earlier run are discarded before the new lines are accumulated.
            listArticleMovements.Clear();
            // ToList runs the main query once. Each line then costs a header lookup and, for
            // expanded compositions, a component query.
            foreach (var record in queryDocumentDetail.ToList())
            {
                // For tare lines the sign is swapped, so they count against the totals.
                string ReportOperationType = record.ReportOperationType;
                if (record.IsTare)
                {
                    // Example: a tare line with "+" is added as "-", and any other value becomes
                    // "+".
                    ReportOperationType = record.ReportOperationType == "+" ? "-" : "+";
                }

                // Single throws if the header of a line cannot be found, and the whole run then
                // fails.
                DocumentHeader documentHeader = reportCompanyDatabase.DocumentHeaders.Single(dh => dh.ID == record.DocumentHeaderID);
                string FormattedDocumentInfo = String.Format("{0} {1}", record.DocumentTypeCode, bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader));

                // Values are shown in the report's currency.
                Currency documentCurrency = bfCurrency.GetCurrencyInfo(record.DocumentCurrencyID);
                // includeTaxes selects the total with or without taxes. It is converted from the
                // document currency to the report currency with document rounding, passing the
                // line's triangulation price in both price arguments.
                decimal total = bfCalculation.ConvertCurrency(documentCurrency, includeTaxes ? record.TotalWithTaxes : record.TotalWithoutTaxes, reportCurrency,
                                                              eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, record.TriangulationCurrencyPrice, record.TriangulationCurrencyPrice);

                // Compositions are expanded only when showComponents is set. Otherwise the
                // composition line is totalled as an article of its own in the else branch.
                if (showComponents && record.ArticleType == (byte)eArticleType.Composition)
                {
                    // A composition line is expanded into its components; nested compositions are
                    // expanded by AddArticleValuesFromComponent.
                    var queryComposition = from vrddc in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                                           where vrddc.DocumentDetailID == record.DocumentDetailID && vrddc.ParentDocumentDetailCompositionID == null
                                           select new cArticleMovement
                                           {
                                               // Only top-level components are read here, those
                                               // with no parent composition. Quantities are scaled
                                               // by the parent line's total quantity, as in
                                               // AddArticleValuesFromComponent.
                                               ID = vrddc.ID,
                                               ArticleID = vrddc.ArticleID,
                                               ArticleCode = vrddc.ArticleCode,
                                               ArticleDesignation = vrddc.ArticleDesignation,
                                               ArticleType = (eArticleType)vrddc.ArticleType,
                                               FamilyCode = vrddc.FamilyCode,
                                               FamilyDesignation = vrddc.FamilyDesignation,
                                               SubFamilyCode = vrddc.SubFamilyCode == null ? (int?)0 : vrddc.SubFamilyCode,
                                               SubFamilyDesignation = vrddc.SubFamilyDesignation == null ? "" : vrddc.SubFamilyDesignation,
                                               SubSubFamilyCode = vrddc.SubSubFamilyCode == null ? (int?)0 : vrddc.SubSubFamilyCode,
                                               SubSubFamilyDesignation = vrddc.SubSubFamilyDesignation == null ? "" : vrddc.SubSubFamilyDesignation,
                                               BaseUnitCode = vrddc.BaseUnitCode == null ? (vrddc.UnitCode == null ? "" : vrddc.UnitCode) : vrddc.BaseUnitCode,
                                               BaseUnitDesignation = vrddc.BaseUnitDesignation == null ? (vrddc.UnitDesignation == null ? "" : vrddc.UnitDesignation) : vrddc.BaseUnitDesignation,
                                               Discount1 = 0,
                                               Discount2 = 0,
                                               Quantity = vrddc.Quantity * vrddc.ParentTotalQuantity,
                                               BaseQuantity = (vrddc.Quantity * vrddc.ParentTotalQuantity) * vrddc.UnitAbsoluteValue,
                                               Total = vrddc.TotalWithoutTaxes
                                           };

                    // The ranges are applied to the components as AddArticleValuesFromComponent
                    // applies them to the nested levels.
                    if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                    {
                        queryComposition = queryComposition.Where(dsc => dsc.ArticleType == eArticleType.Composition || (String.Compare(dsc.ArticleCode, articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, articleToCode) <= 0));
                    }
                    if (familyFromCode != "0" || familyToCode != "999999")
                    {
                        int familyFrom = Convert.ToInt32(familyFromCode), familyTo = Convert.ToInt32(familyToCode);
                        queryComposition = queryComposition.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= familyFrom && dsc.FamilyCode <= familyTo));
                    }
                    if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                    {
                        int subFamilyFrom = Convert.ToInt32(subFamilyFromCode), subFamilyTo = Convert.ToInt32(subFamilyToCode);
                        queryComposition = queryComposition.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= subFamilyFrom && dsc.SubFamilyCode <= subFamilyTo));
                    }
                    if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                    {
                        int subSubFamilyFrom = Convert.ToInt32(subSubFamilyFromCode), subSubFamilyTo = Convert.ToInt32(subSubFamilyToCode);
                        queryComposition = queryComposition.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= subSubFamilyFrom && dsc.SubSubFamilyCode <= subSubFamilyTo));
                    }

                    // Each component takes the line's sign, entity, formatted document and date.
                    foreach (cArticleMovement component in queryComposition.ToList())
                    {
                        if (component.ArticleType == eArticleType.Composition)
                        {
                            AddArticleValuesFromComponent(reportCompanyDatabase, component, ReportOperationType, record.EntityCode, FormattedDocumentInfo, record.DocumentDate);
                        }
                        else
                        {
                            AddArticleValues(component, ReportOperationType, record.EntityCode, FormattedDocumentInfo, record.DocumentDate);
                        }
                    }
                }
                else
                {
                    // A plain line is added as one movement, with the converted total and its
                    // discounts. Example: 3 boxes of 12 base units give a BaseQuantity of 36.
                    AddArticleValues(new cArticleMovement
                                     {
                                         ArticleID = record.ArticleID,
                                         ArticleCode = record.ArticleCode,
                                         ArticleDesignation = record.ArticleDesignation,
                                         ArticleType = (eArticleType)record.ArticleType,
                                         FamilyCode = record.FamilyCode,
                                         FamilyDesignation = record.FamilyDesignation,
                                         SubFamilyCode = record.SubFamilyCode,
                                         SubFamilyDesignation = record.SubFamilyDesignation,
                                         SubSubFamilyCode = record.SubSubFamilyCode,
                                         SubSubFamilyDesignation = record.SubSubFamilyDesignation,
                                         BaseUnitCode = record.BaseUnitCode,
                                         BaseUnitDesignation = record.BaseUnitDesignation,
                                         Discount1 = (decimal)record.DiscountPercentage1,
                                         Discount2 = (decimal)record.DiscountPercentage2,
                                         Quantity = record.Quantity,
                                         BaseQuantity = record.Quantity * record.UnitAbsoluteValue,
                                         Total = total
                                     },
                                     ReportOperationType, record.EntityCode, FormattedDocumentInfo, record.DocumentDate);
                }
            }

            // Load layout
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == (byte)eYesNo.Yes));
            // The printer name is set to empty before the data source is set and the report runs.
            rpt.Document.Printer.PrinterName = "";

            // Rows are sorted by stock unit when grouped by unit, then by family when grouped by
            // family, then by article, on codes or designations as chosen.
            bool orderByCode = Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code;
            // When groupedByUnit is false every key is empty, so the order is left to the family
            // and article keys that follow.
            IOrderedEnumerable<cArticleMovement> orderedRows = listArticleMovements.OrderBy(l => groupedByUnit ? (orderByCode ? l.StockUnitCode : l.StockUnitDesignation) : "");
            if (groupedByFamily)
            {
                orderedRows = orderByCode
                    ? orderedRows.ThenBy(l => l.FamilyCode).ThenBy(l => l.SubFamilyCode).ThenBy(l => l.SubSubFamilyCode)
                    : orderedRows.ThenBy(l => l.FamilyDesignation).ThenBy(l => l.SubFamilyDesignation).ThenBy(l => l.SubSubFamilyDesignation);
            }
            // The sorted rows are copied to a list before they are handed to the report as its
            // data source.
            rpt.DataSource = (orderByCode ? orderedRows.ThenBy(l => l.ArticleCode) : orderedRows.ThenBy(l => l.ArticleDesignation)).ToList();
            rpt.Restart();

            // Apply resource
            ResourceTools.SetResource(Resource, rpt);

            // Apply constant fields
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // Grouping, tax, format and display options are passed to the layout as label text.
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByFamily", groupedByFamily.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByUnit", groupedByUnit.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblIncludeTaxes", includeTaxes.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblArticlesShow", Convert.ToByte(articlesShow).ToString());

            // Apply dynamic fields
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSourceWarehouseFromCode") + " " + sourceWarehouseFromCode + " " + Resource.GetString("ReportSourceWarehouseToCode") + " " + sourceWarehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportTargetWarehouseFromCode") + " " + targetWarehouseFromCode + " " + Resource.GetString("ReportTargetWarehouseToCode") + " " + targetWarehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromEntity") + " " + entityFromCode + " " + Resource.GetString("ReportToEntity") + " " + entityToCode);
            // The document type and currency lines list the codes returned by GetSelectedOptions.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.valuesList));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == eCurrencyToUse.InstallationValues ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByFamily") + " : " + (groupedByFamily ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByUnit") + " : " + (groupedByUnit ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportIncludeTaxes") + " : " + (includeTaxes ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + (orderByCode ? Resource.GetString("ReportOrderByCode") : Resource.GetString("ReportOrderByDesignation")));
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesShowOnly") + " : " + (articlesShow == eArticlesShow.ArticlesOnly ? Resource.GetString("ReportArticles") : Resource.GetString("ReportArticlesComposition")));
            }

            // We warn the user if the database in use was a read only one.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            // The collected filter lines are applied to the report before it runs.
            ReportMethod.ApplyDynamicQuery(rpt);
            rpt.Run(false);
        }

        /// <summary>
        /// Runs only for Confirm, and only when both multi-select dropdowns pass their validators.
        /// The report work then moves to another thread while the progress box polls for state.
        /// </summary>
        private void wucButton_OnCommand(string command, String argument)
        {
            if (command == "Confirm" && bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, string.Empty), command), true);
                // The request is captured here, on the page thread, before the worker starts.
                PageRequest = Page.Request;
                Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
            }
        }

        /// <summary>
        /// Worker-thread body. It reads every filter control into the page fields, runs the report
        /// on the database chosen for the period, then prints or exports it. Progress runs over two
        /// steps: preparing, then printing, then close. Failures are logged as fatal and shown in
        /// the progress box instead of being thrown.
        /// </summary>
        private void ProcessReport()
        {

            string ViewReportExec = "";
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // An empty to-date falls back to one day before SqlDateTime.MaxValue, so adding the
            // day for the exclusive end cannot overflow.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);
            familyFromCode = txtFromFamilyCode.Text;
            familyToCode = txtToFamilyCode.Text;
            subFamilyFromCode = txtFromSubFamilyCode.Text;
            subFamilyToCode = txtToSubFamilyCode.Text;
            subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = txtToSubSubFamilyCode.Text;
            articleFromCode = txtArticleFromCode.Text;
            articleToCode = txtArticleToCode.Text;
            targetWarehouseFromCode = txtTargetWarehouseFromCode.Text;
            targetWarehouseToCode = txtTargetWarehouseToCode.Text;
            sourceWarehouseFromCode = txtSourceWarehouseFromCode.Text;
            sourceWarehouseToCode = txtSourceWarehouseToCode.Text;
            entityFromCode = txtEntityFromCode.Text;
            entityToCode = txtEntityToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;
            // The enums are read from the selected values of their dropdowns.
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            articlesShow = (eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);
            groupedByFamily = cbGroupedByFamily.Checked;
            groupedByUnit = cbGroupedByUnit.Checked;
            includeTaxes = cbIncludeTaxes.Checked;

            // Raised before export, so this run's file and window name differ from the previous
            // run's.
            this.ViewState["transferencesArticleTotalsWindowID"] = (int)this.ViewState["transferencesArticleTotalsWindowID"] + 1;//para que o nome dos ficheiros temporários seja único

            // The database is chosen using the last day actually included in the period.
            DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            Exception error = null;

            try
            {
                // Exceptions are caught rather than rethrown, because on this thread only the
                // progress box can report them.
                runRpt(reportCompanyDatabase);
            }
            catch (Exception ex)
            {
                error = ex;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (error == null)
            {
                Exception exception = null;

                // The printer goes to the terminal's report printer. Every other target is
                // exported with the chosen format and the terminal's default zoom.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    exception = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exception = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["transferencesArticleTotalsWindowID"]);
                    if (exception == null)
                    {
                        // After a successful export, a script is built to open the exported file
                        // in a window named after the report and the run number.
                        ViewReportExec = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["transferencesArticleTotalsWindowID"]?.ToString(), "|TransferencesArticleTotalsReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                // The report and helper are released after printing or exporting, whether it
                // succeeded or not.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // A print or export failure is logged, and the progress box shows a printing or
                // running error according to the target.
                if (exception != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)(eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, error.Message, Global.GetFormatedException(error, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // The script exists only after a successful export. Otherwise, as after printing, the
            // progress box simply closes.
            if (!string.IsNullOrEmpty(ViewReportExec))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, string.Empty, false, false, ViewReportExec);
                return;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, string.Empty, false, false);
        }

        /// <summary>
        /// Copying the from-family into the to-family makes a single-family range, the one case
        /// where ChangedFamilyFilter enables the subfamily filter.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        protected void txtToFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Enables the subfamily boxes only when the from-family and to-family are the same
        /// non-empty code of an existing family. It always clears the subfamily and sub-subfamily
        /// boxes and disables the latter. Empty boxes become full ranges in runRpt. For a found
        /// family, the help-list queries are stored in session so Page_Load can restore them on
        /// later postbacks.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            Family f = null;
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                // The family code is compared as text, so a typed code with leading zeros finds no
                // family.
                var lf = from lff in CompanyDatabase.Families
                         where lff.FamilyCode.ToString() == txtFromFamilyCode.Text
                         select lff;
                if (lf.Any())
                    f = lf.First();
            }
            txtFromSubFamilyCode.Enabled = (f != null);
            wucHelpListFromSubFamilyCode.Visible = (f != null);
            txtToSubFamilyCode.Enabled = (f != null);
            wucHelpListToSubFamilyCode.Visible = (f != null);
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;
            if (f != null)
            {
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", f.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", f.Designation);
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", f.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", f.Designation);
                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Returns early when no subfamily query has been saved in this session. The From key alone
        /// stands for all four keys, which ChangedFamilyFilter always writes together.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;
            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();
            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            ChangedSubFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Enables the sub-subfamily boxes only when the subfamily range is a single code that
        /// exists under the family typed in the from-family box. The sub-subfamily boxes are always
        /// cleared. For a found subfamily, their help-list queries are saved in session, as in
        /// ChangedFamilyFilter.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            Family f = null;
            var lf = from lff in CompanyDatabase.Families
                     where lff.FamilyCode.ToString() == txtFromFamilyCode.Text
                     select lff;
            if (lf.Any())
                f = lf.First();
            SubFamily sf = null;
            if (f != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                var lsf = from lfff in CompanyDatabase.SubFamilies
                          where lfff.Code.ToString() == txtFromSubFamilyCode.Text && lfff.FamilyID == f.ID
                          select lfff;
                if (lsf.Any())
                    sf = lsf.First();
            }
            txtFromSubSubFamilyCode.Enabled = (sf != null);
            wucHelpListFromSubSubFamilyCode.Visible = (sf != null);
            txtToSubSubFamilyCode.Enabled = (sf != null);
            wucHelpListToSubSubFamilyCode.Visible = (sf != null);
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            if (sf != null)
            {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", sf.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", f.Designation, sf.Designation);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", sf.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", f.Designation, sf.Designation);
                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Mirrors ApplySubFamilyFilter for the sub-subfamily help lists, keyed on the From query
        /// entry in session.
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
        /// Copies the from-bound into the to-bound, so a single sub-subfamily is selected unless
        /// the to-box is changed.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, System.EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Sets the form window to 640 by 510 for the chosen target, and updates the export row
            // and format dropdown through the ref arguments.
            ReportMethods.SetReportsFormWindowSize(640, 510, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }
        #endregion

        #region Support Methods

        /// <summary>
        /// Broad defaults for every range. runRpt skips a filter only when its bounds equal these
        /// exact strings, and AddArticleValuesFromComponent does the same for the article and
        /// family ranges. Changing a default here means changing those comparisons too.
        /// </summary>
        private void BindReport()
        {
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";
            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";
            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";
            txtArticleFromCode.Text = "";
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            txtSourceWarehouseFromCode.Text = "0";
            txtSourceWarehouseToCode.Text = "9999";
            txtTargetWarehouseFromCode.Text = "0";
            txtTargetWarehouseToCode.Text = "9999";
            txtEntityFromCode.Text = "0";
            txtEntityToCode.Text = "9999999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
            txtSalesPersonFromCode.Text = "";
            txtSalesPersonToCode.Text = "ZZZ";
        }

        #endregion
    }
}
