/*
 * Builds a report of the article lines on closed supplier orders in a date range, narrowed by
 * family, article, warehouse, terminal, supplier, user, sales person, shipping type, document type
 * and currency, and prints it or exports it for the screen viewer or a file. On the first load the
 * page fills its dropdowns and puts wide default ranges in the filter boxes. The Confirm button
 * starts ProcessReport on a new thread, which copies the boxes into page fields and has runRpt
 * query the views, fill listArticleMovements and run the report, then prints or exports the
 * result. Composition articles can be broken into their leaf components through the recursive
 * AddArticleValuesFromComponent, and AddArticleValues adds one signed row per line or component.
 * The sub-family and sub-sub-family help lists are narrowed through Session values, set when a
 * single family or sub-family is chosen and reapplied on each load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using DataDynamics.ActiveReports;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using System.Data.SqlTypes;

namespace Web.MReports.Transactions
{
    public partial class OrdersSuppliersArticleMovements : WebUIBasePage
    {
        #region Public Properties

        public override string PageOptionID { get { return "reportTransactionsOrdersSuppliersArticleMovements"; } }

        #endregion

        #region Private Class

        /// <summary>
        /// One report row: the article, family and unit codes of a document line or component, its
        /// discounts, its signed quantities and total, and the supplier code, formatted document
        /// number and date it came from. Rows read from the composition view also carry the view's
        /// ID and the article type, which decide whether a component is expanded further.
        /// </summary>
        private class cArticleMovement
        {
            public Article Article;

            /// <summary>
            /// Row ID in the composition view; AddArticleValuesFromComponent looks up the
            /// components whose parent ID equals this value.
            /// </summary>
            public int ID;
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            /// <summary>
            /// Decides in both composition loops whether a component recurses into its children or
            /// becomes a row.
            /// </summary>
            public eArticleType ArticleType;
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public string UnitCode { get; set; }
            public decimal Discount1 { get; set; }
            public decimal Discount2 { get; set; }
            /// <summary>
            /// Quantity in the line's unit; for composition rows BaseQuantity is that amount times
            /// the unit's absolute value.
            /// </summary>
            public double Quantity { get; set; }
            public double BaseQuantity { get; set; }
            public decimal Total { get; set; }
            public int EntityCode { get; set; }
            /// <summary>
            /// Document type code, a space, then the number in visual format, as built in runRpt.
            /// </summary>
            public string Document { get; set; }
            /// <summary>
            /// Held as text in the short date format of the running thread's culture.
            /// </summary>
            public string DocumentDate { get; set; }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Single report object that runRpt loads, fills and runs, and that ProcessReport prints or
        /// exports and then disposes.
        /// </summary>
        ActiveReport rpt = new ActiveReport();
        ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Report name used for the layout path, the custom version check, the export file name and
        /// the viewer window name.
        /// </summary>
        string report = "OrdersSuppliersArticleMovements";
        DateTime fromDate;
        /// <summary>
        /// The day after the last day chosen, so the query's strict upper bound takes in the whole
        /// last day.
        /// </summary>
        DateTime toDate;
        /// <summary>
        /// Filter bounds kept as typed text; ProcessReport copies them from the boxes, and runRpt
        /// swaps empty ones for the defaults that mean no filter.
        /// </summary>
        string familyFromCode = "";
        string familyToCode = "";
        string subFamilyFromCode = "";
        string subFamilyToCode = "";
        string subSubFamilyFromCode = "";
        string subSubFamilyToCode = "";
        string articleFromCode = "";
        string articleToCode = "";
        string warehouseFromCode = "";
        string warehouseToCode = "";
        string terminalFromCode = "";
        string terminalToCode = "";
        string supplierFromCode = "";
        string supplierToCode = "";
        string userFromCode = "";
        string userToCode = "";
        string salesPersonFromCode = "";
        string salesPersonToCode = "";
        BFReports bfReports;
        eCurrencyToUse currencyToUse;
        /// <summary>
        /// When true, the family group header and footer show and the rows sort by family code
        /// first.
        /// </summary>
        bool groupedByFamily = true;
        string currencyCode = "";
        eArticlesShow articlesShow;
        /// <summary>
        /// Request saved before the worker thread starts, so ProcessReport can pass it to the error
        /// log.
        /// </summary>
        HttpRequest PageRequest;

        /// <summary>
        /// Rows appended by AddArticleValues while runRpt reads the lines, then sorted and bound as
        /// the report's data source.
        /// </summary>
        List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();

        #endregion

        #region Control Events

        /// <summary>
        /// Runs on every request, postbacks included, so the Confirm handler is attached whenever
        /// the button raises its command.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            // Registers the client progress box that wucButton_OnCommand opens under the Confirm
            // command.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Built on every request because wucButton_OnCommand and runRpt use it on postbacks,
            // not only on the first load.
            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                // Default ranges go in first; these are the exact values runRpt treats as no
                // filter.
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Licence options show or hide rows; without any transaction currency option, the
                // three currency rows are hidden together.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);

                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                //Load Dropdowns
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The printer destination is offered only outside the SaaS working model; Screen
                // and File are always listed and Screen is preselected.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                // The supplier's document types are listed, the order types among them.
                List<eEntityType> excludedDocumentTypeEntities = new List<eEntityType>() { eEntityType.Supplier };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, excludedDocumentTypeEntities, false, false);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);

                //Set focus
                txtFromDate.Focus();

                // Run counter for the viewer window; ProcessReport adds one per run, so each run
                // gets its own window name and export ID.
                ViewState["ordersSuppliersArticleMovementsWindowID"] = 0;
                // Clears sub-family help settings left in Session from an earlier visit, so
                // ApplySubFamilyFilter and ApplySubSubFamilyFilter return at once until a single
                // family or sub-family is chosen on this visit.
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                //default date grid with this year
                DateTime currentDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // Example: a working date of 15/06 gives From 01/01 and To 15/06 of that year,
                // written in the short date format of the thread's culture.
                txtFromDate.Text = new DateTime(currentDate.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentDate.ToShortDateString();

                //Check if doc. has custom report and preset custom report option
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

                // The order choice is read in runRpt: Designation sorts by article designation,
                // and any other value sorts by article code.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)ReportTools.eOrderBy.Code).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), ((byte)ReportTools.eOrderBy.Designation).ToString()));

                HtmlImage progressImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                // The image is changed only when the progress template contains it.
                if (progressImage != null)
                    progressImage.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);


                // Local currency code kept in ViewState; each later load writes it back into
                // txtCurrencyCode whenever conversion is not chosen.
                ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called once directly, so the window size and the export row match the Screen
                // destination chosen above.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Help list links are registered on every request, not only on the first load.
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
            RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
            RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Reapplies on each request the help list queries that ChangedFamilyFilter and
            // ChangedSubFamilyFilter stored in Session; each call returns at once while its
            // Session key is absent.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            // Only the convert option lets the user type a currency code; otherwise the box is
            // reset to the local code and locked, and that is the code runRpt reads.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == ((byte)eCurrencyToUse.ConvertCurrency))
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

            // Each multi-select dropdown gets its init script on every request, under its own key,
            // so the three scripts do not replace each other.
            string scriptLine = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", scriptLine, true);

            scriptLine = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", scriptLine, true);

            scriptLine = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", scriptLine, true);
        }

        /// <summary>
        /// Adds the rows for the children of one composition component, found by parent ID, and
        /// recurses into children that are compositions themselves, so only leaf articles become
        /// rows. Child compositions always pass the article and family filters, so their own
        /// children are tested on their own codes. Example: a kit holding two sub-kits of three
        /// articles each yields six rows, all carrying the sign, supplier code, document and date
        /// of the original line.
        /// </summary>
        private void AddArticleValuesFromComponent(DorneTiaDataContext reportCompanyDatabase, cArticleMovement recordComposition, string ReportOperationType, int EntityCode, string FormattedDocumentInfo, DateTime DocumentDate)
        {
            IQueryable<cArticleMovement> map = from vrcm in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                                               where vrcm.ParentDocumentDetailCompositionID == recordComposition.ID
                                               select new cArticleMovement
                                               {
                                                   // Null codes and designations become empty text or
                                                   // 0, so the range filters and the later sort see a
                                                   // value; discounts are 0 for component rows.
                                                   ID = vrcm.ID,
                                                   ArticleDesignation = vrcm.ArticleDesignation,
                                                   ArticleCode = vrcm.ArticleCode == null ? "" : vrcm.ArticleCode,
                                                   ArticleType = (eArticleType)vrcm.ArticleType,
                                                   FamilyCode = vrcm.FamilyCode,
                                                   FamilyDesignation = vrcm.FamilyDesignation,
                                                   SubFamilyCode = vrcm.SubFamilyCode == null ? 0 : vrcm.SubFamilyCode,
                                                   SubFamilyDesignation = vrcm.SubFamilyDesignation == null ? "" : vrcm.SubFamilyDesignation,
                                                   SubSubFamilyCode = vrcm.SubSubFamilyCode == null ? 0 : vrcm.SubSubFamilyCode,
                                                   SubSubFamilyDesignation = vrcm.SubSubFamilyDesignation == null ? "" : vrcm.SubSubFamilyDesignation,
                                                   UnitCode = vrcm.UnitCode == null ? "" : vrcm.UnitCode,
                                                   Discount1 = 0,
                                                   Discount2 = 0,
                                                   Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity,
                                                   BaseQuantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                                                   Total = vrcm.TotalWithoutTaxes
                                               };

                // Each filter is added only when its bounds differ from the defaults runRpt filled
                // in, so an untouched range adds no condition.
                if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                {
                    map = map.Where(dsc => dsc.ArticleType == eArticleType.Composition || (string.Compare(dsc.ArticleCode, articleFromCode) >= 0 && string.Compare(dsc.ArticleCode, articleToCode) <= 0));
                }


                // runRpt has already parsed these same bounds under the same test, so text that is
                // not a number has failed there before this query is built.
                if (familyFromCode != "0" || familyToCode != "999999")
                {
                    map = map.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
                }

                if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                {
                    // A missing sub-family was mapped to 0 above, so a lower bound of 0 keeps
                    // components without one.
                    map = map.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
                }

                if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                {
                    map = map.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
                }

                // Child compositions recurse with the same sign, supplier and document; the other
                // children become rows through AddArticleValues.
                foreach (var item in map)
                {
                    if (item.ArticleType == eArticleType.Composition)
                    {
                        AddArticleValuesFromComponent(reportCompanyDatabase, item, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate);
                    }
                    else
                    {
                        AddArticleValues(item, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate);
                    }
                }
        }

        /// <summary>
        /// Appends one row copied from the given line or component, with the supplier code,
        /// formatted document and date of its document. Quantities and total start at zero and take
        /// the source values with the sign of ReportOperationType: '+' adds them, '-' subtracts
        /// them, and any other value leaves them at zero while the row is still added. Example: 4
        /// units for 30.00 on a '-' line give Quantity -4, Total -30.00 and the source BaseQuantity
        /// negated.
        /// </summary>
        private void AddArticleValues(cArticleMovement documentDetailComponent, string ReportOperationType, int EntityCode, string FormattedDocumentInfo, DateTime DocumentDate)
        {
            cArticleMovement articleMovement = new cArticleMovement
            {
                ArticleCode = documentDetailComponent.ArticleCode,
                ArticleDesignation = documentDetailComponent.ArticleDesignation,
                FamilyCode = documentDetailComponent.FamilyCode,
                FamilyDesignation = documentDetailComponent.FamilyDesignation,
                SubFamilyCode = documentDetailComponent.SubFamilyCode,
                SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
                SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
                UnitCode = documentDetailComponent.UnitCode,
                Discount1 = documentDetailComponent.Discount1,
                Discount2 = documentDetailComponent.Discount2,
                EntityCode = EntityCode,
                Document = FormattedDocumentInfo,
                DocumentDate = DocumentDate.ToShortDateString()
            };

            if (ReportOperationType == "+")
            {
                //Increment Quantity
                articleMovement.Quantity += documentDetailComponent.Quantity;

                //Total
                articleMovement.Total += documentDetailComponent.Total;

                //Base Quantity
                articleMovement.BaseQuantity += documentDetailComponent.BaseQuantity;
            }
            else if (ReportOperationType == "-")
            {
                //Decrement Quantity
                articleMovement.Quantity -= documentDetailComponent.Quantity;

                //Total
                articleMovement.Total -= documentDetailComponent.Total;

                //Base Quantity
                articleMovement.BaseQuantity -= documentDetailComponent.BaseQuantity;
            }

            // Rows are not merged, so an article that appears on three lines gives three rows.
            listArticleMovements.Add(articleMovement);
        }

        /// <summary>
        /// Reads the lines of the closed supplier orders of the chosen period that pass the page's
        /// filters, builds the report rows from them and runs the report into rpt; the caller
        /// sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds take the wide defaults that BindReport puts in the boxes, so the checks
            // below see an untouched range and add no condition. The from-bounds of article, user
            // and sales person stay empty, since an empty string already sorts before any text.
            if (string.IsNullOrEmpty(familyFromCode)) familyFromCode = "0";
            if (string.IsNullOrEmpty(familyToCode)) familyToCode = "999999";
            if (string.IsNullOrEmpty(subFamilyFromCode)) subFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subFamilyToCode)) subFamilyToCode = "999999";
            if (string.IsNullOrEmpty(subSubFamilyFromCode)) subSubFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subSubFamilyToCode)) subSubFamilyToCode = "999999";
            if (string.IsNullOrEmpty(articleToCode)) articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(supplierFromCode)) supplierFromCode = "0";
            if (string.IsNullOrEmpty(supplierToCode)) supplierToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // Helpers are built on the database passed in, so currency reads, conversions and
            // document numbers use the same database as the query.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // Report currency: the local one, or the one whose code is in txtCurrencyCode when
            // converting.
            Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);
            // Only the Composition choice breaks compositions into components; with any other
            // choice a composition line becomes one row like any article.
            bool expandCompositions = articlesShow == eArticlesShow.Composition;

            // Example: From 01/01 and To 31/03 give fromDate 01/01 00:00 and toDate 01/04 00:00,
            // so every line dated through 31/03 at 23:59 is kept.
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

            // Bounds are parsed before they go into the query; warehouse codes are parsed as
            // short, so text that is out of that range or not numeric throws here, and
            // ProcessReport shows a running error.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                short warehouseFrom = Convert.ToInt16(warehouseFromCode), warehouseTo = Convert.ToInt16(warehouseToCode);
                detailQuery = detailQuery.Where(vrdd => vrdd.WarehouseSourceCode >= warehouseFrom && vrdd.WarehouseSourceCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                // Terminal and supplier bounds are parsed as int in the same way, outside the
                // lambda, so the query only compares stored values.
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                detailQuery = detailQuery.Where(vrdd => vrdd.TerminalCode >= terminalFrom && vrdd.TerminalCode <= terminalTo);
            }
            if (supplierFromCode != "0" || supplierToCode != "9999999")
            {
                int supplierFrom = Convert.ToInt32(supplierFromCode), supplierTo = Convert.ToInt32(supplierToCode);
                detailQuery = detailQuery.Where(vrdd => vrdd.EntityCode >= supplierFrom && vrdd.EntityCode <= supplierTo);
            }
            // User and sales person bounds are text ranges; a condition is added only when a bound
            // differs from its empty or Z default.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
                detailQuery = detailQuery.Where(vrdd => string.Compare(vrdd.UserLogin, userFromCode) >= 0 && string.Compare(vrdd.UserLogin, userToCode) <= 0);
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
                detailQuery = detailQuery.Where(vrdd => string.Compare(vrdd.SalesPersonCode, salesPersonFromCode) >= 0 && string.Compare(vrdd.SalesPersonCode, salesPersonToCode) <= 0);

            // With compositions broken into their components, a composition line passes the article
            // and family filters: its components are filtered on their own codes.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                detailQuery = detailQuery.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || (string.Compare(vrdd.ArticleCode, articleFromCode) >= 0 && string.Compare(vrdd.ArticleCode, articleToCode) <= 0));
            // The composition exception applies only when compositions are being expanded;
            // otherwise a composition line must fall in the family range like any other line.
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
            // With all options chosen no condition is added, so every line passes this filter. A
            // line with no shipping type is compared as an empty code.
            if (!selectedShippingTypes.isAllSelected)
                detailQuery = detailQuery.Where(vrdd => selectedShippingTypes.valuesList.Contains(vrdd.ShippingTypeCode == null ? "" : vrdd.ShippingTypeCode));
            (List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // The screen lists the supplier's document types, so with all of them chosen every
            // order shows, and a narrower choice keeps the orders of those types.
            if (!selectedDocumentTypeCodes.isAllSelected)
                detailQuery = detailQuery.Where(vrdd => selectedDocumentTypeCodes.valuesList.Contains(vrdd.DocumentTypeCode));
            (List<string> valuesList, bool isAllSelected) selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            // Currencies filter on the document's own currency code, before any conversion to the
            // report currency.
            if (!selectedCurrencyCodes.isAllSelected)
                detailQuery = detailQuery.Where(vrdd => selectedCurrencyCodes.valuesList.Contains(vrdd.CurrencyCode));

            // Lines arrive in date, document and line order and are read into a list first, so the
            // lookups for each line run after this query has finished. The later sort is stable,
            // so this is the order the lines of an article keep.
            foreach (ViewReportDocumentDetail detail in detailQuery.OrderBy(vrdd => vrdd.DocumentDate).ThenBy(vrdd => vrdd.DocumentHeaderID).ThenBy(vrdd => vrdd.SortOrder).ToList())
            {
                // A tare line counts against the order, so its sign is turned round.
                string reportOperationType = detail.ReportOperationType;
                // Example: a tare line with '+' becomes '-', and one with '-' becomes '+'; any
                // other value passes through unchanged.
                if (detail.IsTare)
                    reportOperationType = reportOperationType == "+" ? "-" : reportOperationType == "-" ? "+" : reportOperationType;

                // Each line converts from its own document currency into the report currency,
                // using the line's triangulation price for both rates, rounded as a document
                // purchase value.
                Currency documentCurrency = bfCurrency.GetCurrencyInfo(detail.DocumentCurrencyID);
                Func<decimal, decimal> convert = value => bfCalculation.ConvertCurrency(documentCurrency, value, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, detail.TriangulationCurrencyPrice, detail.TriangulationCurrencyPrice);
                // Visual document number built from type, number parts, year, warehouse, serial,
                // SAF-T code and terminal of the line's document.
                string documentNumber = bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, eEntityType.Supplier, detail.DocumentTypeID, detail.DocumentNumber, detail.DocumentNumberPartNumber, detail.DocumentNumberPartSerial, detail.DocumentYear, detail.SourceWarehouseID, detail.DocumentSerialID, detail.DocumentTypeSAFTCode, detail.TerminalConfigurationID);
                string formattedDocumentInfo = string.Format("{0} {1}", detail.DocumentTypeCode, documentNumber);
                // A line with no supplier code is reported under 0.
                int entityCode = detail.EntityCode ?? 0;
                // A composition broken into its components adds its leaf components instead of itself.
                if (expandCompositions && detail.ArticleType == (byte)eArticleType.Composition)
                {
                    // Top-level components are those with no parent composition. Each total is its
                    // per-unit total times the parent quantity. Example: 1.50 per unit on a line
                    // of 4 gives 6.00, which is then converted.
                    var components = reportCompanyDatabase.ViewReportDocumentDetailCompositions
                        .Where(vrcm => vrcm.DocumentDetailID == detail.DocumentDetailID && vrcm.ParentDocumentDetailCompositionID == null)
                        .Select(vrcm => new cArticleMovement
                        {
                            ID = vrcm.ID,
                            ArticleCode = vrcm.ArticleCode,
                            ArticleDesignation = vrcm.ArticleDesignation,
                            ArticleType = (eArticleType)vrcm.ArticleType,
                            FamilyCode = vrcm.FamilyCode,
                            FamilyDesignation = vrcm.FamilyDesignation ?? "",
                            SubFamilyCode = vrcm.SubFamilyCode ?? 0,
                            SubFamilyDesignation = vrcm.SubFamilyDesignation ?? "",
                            SubSubFamilyCode = vrcm.SubSubFamilyCode ?? 0,
                            SubSubFamilyDesignation = vrcm.SubSubFamilyDesignation ?? "",
                            UnitCode = vrcm.UnitCode,
                            Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity,
                            BaseQuantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                            Total = vrcm.TotalWithoutTaxes * (decimal)vrcm.ParentTotalQuantity
                        }).ToList();
                    // Totals are converted before the row is passed on, so AddArticleValues stores
                    // the value in the report currency.
                    foreach (cArticleMovement component in components)
                    {
                        component.Total = convert(component.Total);
                        if (component.ArticleType == eArticleType.Composition)
                            AddArticleValuesFromComponent(reportCompanyDatabase, component, reportOperationType, entityCode, formattedDocumentInfo, detail.DocumentDate);
                        else
                            AddArticleValues(component, reportOperationType, entityCode, formattedDocumentInfo, detail.DocumentDate);
                    }
                    // The composition line itself adds no row; its components stand in for it.
                    continue;
                }
                // A plain line, or any line when compositions are not broken up, becomes one row
                // with its own discounts and converted total.
                AddArticleValues(new cArticleMovement
                {
                    ArticleCode = detail.ArticleCode,
                    ArticleDesignation = detail.ArticleDesignation,
                    ArticleType = (eArticleType)detail.ArticleType,
                    FamilyCode = detail.FamilyCode,
                    FamilyDesignation = detail.FamilyDesignation,
                    SubFamilyCode = detail.SubFamilyCode ?? 0,
                    SubFamilyDesignation = detail.SubFamilyDesignation ?? "",
                    SubSubFamilyCode = detail.SubSubFamilyCode ?? 0,
                    SubSubFamilyDesignation = detail.SubSubFamilyDesignation ?? "",
                    UnitCode = detail.UnitCode,
                    Discount1 = (decimal)detail.DiscountPercentage1,
                    Discount2 = (decimal)detail.DiscountPercentage2,
                    Quantity = detail.Quantity,
                    BaseQuantity = detail.BaseQuantity,
                    Total = convert(detail.TotalWithoutTaxes)
                }, reportOperationType, entityCode, formattedDocumentInfo, detail.DocumentDate);
            }

            // The layout is loaded only after all rows are built; a ddlCustomReport value of 1
            // picks the company's custom layout.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            // Output goes through printRpt with the terminal's report printer, or through the
            // export call, in ProcessReport.
            rpt.Document.Printer.PrinterName = "";
            // Grouped by family the groups run in family code order; the chosen order applies inside them
            // and the lines of an article keep their document order.
            IOrderedEnumerable<cArticleMovement> rows = listArticleMovements.OrderBy(am => groupedByFamily ? am.FamilyCode : 0);
            // Example: with grouping off, every row has key 0, so only the chosen order decides;
            // with grouping on, family 3 rows come before family 7 rows, each family sorted by the
            // chosen field.
            rows = Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Designation ? rows.ThenBy(am => am.ArticleDesignation) : rows.ThenBy(am => am.ArticleCode);
            rpt.DataSource = rows.ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            // The family group sections follow the grouping choice, so the layout's groups
            // disappear when grouping is off.
            ReportMethod.SetReportSectionVisibility(rpt, "GroupHeader1", groupedByFamily);
            ReportMethod.SetReportSectionVisibility(rpt, "GroupFooter1", groupedByFamily);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The value format follows the report currency's document decimals, so converted
            // totals print with that currency's precision.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // The filter summary printed in the heading is rebuilt from scratch; the to-date shown
            // is toDate minus the added day, the last day the user chose.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + fromDate.ToShortDateString() + " " + Resource.GetString("ReportToDate") + " " + toDate.AddDays(-1).ToShortDateString());
            // Bounds are printed after the defaults were applied, so an emptied box shows as its
            // full default range.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamilyCode") + " " + familyFromCode + " " + Resource.GetString("ReportToFamilyCode") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamilyCode") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamilyCode") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentShow") + ": " + ddlDocumentShow.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + ddlOrder.SelectedItem.Text);
            // Currency lines are printed only when a transaction currency option is licensed,
            // matching the rows Page_Load shows.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.valuesList));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + ": " + (currencyToUse == eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // A note is added when the query ran against the read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report into rpt; ProcessReport decides where it goes.
            rpt.Run(false);
        }

        /// <summary>
        /// Handles Confirm: when all three multi-select dropdowns pass SelectionIsValid with their
        /// validators, it opens the progress box and starts ProcessReport on a new thread. The
        /// checks stop at the first failing dropdown, and nothing runs in that case.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) &&
                     bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) &&
                     bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    // Saved first, since the worker thread formats this request when it logs an
                    // error.
                    PageRequest = this.Page.Request;
                    Global.CallMethodInANewThread(ProcessReport);
                }
            }
        }

        /// <summary>
        /// Reads the form into the page fields, runs the report against the read-only database
        /// chosen for the period's last day, then prints or exports it and reports the outcome in
        /// the progress box. Steps count out of 2: 0 while preparing, 1 while printing or
        /// exporting, and 2 on close. An exception from runRpt, or an error returned by the print
        /// or export call, is logged with the saved request and shown as an error, and the method
        /// returns without closing the box.
        /// </summary>
        private void ProcessReport()
        {
            string scriptJS = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // An empty From date becomes the earliest SQL date. An empty To date becomes the
            // latest SQL date minus one day, so adding one day stays in range. Example: To 31/03
            // gives toDate 01/04 00:00.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);
            // Box values are copied into the fields runRpt reads; runRpt fills in any empty ones.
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
            supplierFromCode = txtSupplierFromCode.Text;
            supplierToCode = txtSupplierToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            articlesShow = (eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);
            groupedByFamily = cbGroupedByFamily.Checked;

            // Increments the run counter used for the export ID and the viewer window name.
            ViewState["ordersSuppliersArticleMovementsWindowID"] = (int)ViewState["ordersSuppliersArticleMovementsWindowID"] + 1;

            // The database is chosen from the period's last day, toDate minus the added day.
            DorneTiaDataContext ReadOnlyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            Exception ex = null;
            // Exceptions are caught here, on the worker thread, so they can be logged and shown in
            // the progress box.
            try
            {
                runRpt(ReadOnlyDatabase);
            }
            catch (Exception _ex)
            {
                ex = _ex;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (ex == null)
            {
                // Printer sends the report to the terminal's report printer. Any other destination
                // exports it in the chosen format with the terminal's zoom and this run's window
                // ID.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer) ex = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                else
                {
                    ex = ReportMethod.exportRpt(CurrentSession.Company,
                        CurrentSession.TerminalConfiguration,
                        CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                        (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports,
                        rpt,
                        report,
                        CurrentSession.TerminalConfiguration.Code,
                        (int)ViewState["ordersSuppliersArticleMovementsWindowID"]);
                    // Only a successful export builds the viewer window script; printing leaves it
                    // empty, so the box just closes.
                    if (ex == null) scriptJS = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["ordersSuppliersArticleMovementsWindowID"].ToString(), "|OrdersSuppliersArticleMovementsReport", ReportMethod.FullHTTPExportFilename));
                }

                // The report and its helper are released once the output call returns, whether it
                // failed or not.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (ex != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // After a successful export, the box runs the viewer script and closes; otherwise it
            // simply closes.
            if (!String.IsNullOrEmpty(scriptJS)) ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, scriptJS);
            else ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2);
        }

        /// <summary>
        /// Typing a from-family copies it to the to-family box, so a single family is selected and
        /// the sub-family boxes can open; the user can still widen the range in the to box.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        /// <summary>
        /// A changed to-family reruns the check; a range that no longer covers one family disables
        /// and clears the sub-family boxes.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();
            if(txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Enables the sub-family boxes only when from and to name the same existing family. In
        /// every case it clears both lower levels and disables the sub-sub-family boxes. Example:
        /// 12 to 12 with family 12 present opens the sub-family boxes, with help lists narrowed to
        /// that family's ID; 12 to 15 keeps them closed and empty, which runRpt reads as the full 0
        /// to 999999 range.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family Family = null;
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                // The family code is compared as text with the box content.
                IQueryable<DorneTia.Family> FamilyQuery = from f in CompanyDatabase.Families
                                                                        where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                                                                        select f;
                if (FamilyQuery.Any()) Family = FamilyQuery.First();
            }

            txtFromSubFamilyCode.Enabled = Family != null;
            wucHelpListFromSubFamilyCode.Visible = Family != null;
            txtToSubFamilyCode.Enabled = Family != null;
            wucHelpListToSubFamilyCode.Visible = Family != null;

            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;

            if (Family != null)
            {
                // Stored in Session, so ApplySubFamilyFilter can push them into the help lists now
                // and on every later load.
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", Family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", Family.Designation);
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", Family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", Family.Designation);

                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Copies the stored query and title into both sub-family help lists and refreshes them. It
        /// returns when the from-query key is absent, as after the first load; the other three keys
        /// are set together with it in ChangedFamilyFilter.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null) return;
            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();
            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

        /// <summary>
        /// Same pattern one level down: the from sub-family is copied to the to box, and the
        /// sub-sub-family boxes are rechecked.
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
        /// The family is looked up from the from-family box alone, and the sub-family must match
        /// the box text within that family. Example: family 12 with sub-family 3 in both boxes
        /// opens the sub-sub-family boxes, with help lists narrowed to that sub-family's ID;
        /// different from and to sub-families keep them closed. The sub-sub-family boxes are
        /// cleared either way.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family Family = null;
            IQueryable<DorneTia.Family> FamilyQuery = from f in CompanyDatabase.Families
                                                                    where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                                                                    select f;
            if (FamilyQuery.Any()) Family = FamilyQuery.First();

            DorneTia.SubFamily SubFamily = null;
            if (Family != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                IQueryable<DorneTia.SubFamily> SubFamilyQuery = from sf in CompanyDatabase.SubFamilies
                                                                              where sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == Family.ID
                                                                              select sf;
                if (SubFamilyQuery.Any()) SubFamily = SubFamilyQuery.First();
            }

            txtFromSubSubFamilyCode.Enabled = SubFamily != null;
            wucHelpListFromSubSubFamilyCode.Visible = SubFamily != null;
            txtToSubSubFamilyCode.Enabled = SubFamily != null;
            wucHelpListToSubSubFamilyCode.Visible = SubFamily != null;

            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            if (SubFamily != null)
            {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", SubFamily.ID);
                // Help list titles are formatted with both the family and the sub-family
                // designations.
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", Family.Designation, SubFamily.Designation);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", SubFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", Family.Designation, SubFamily.Designation);

                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Same as ApplySubFamilyFilter for the sub-sub-family help lists; it does nothing until
        /// ChangedSubFamilyFilter has stored a query.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null) return;
            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();
            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// The lowest level copies the from code into the to box and opens nothing further.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// Resizes the form window and shows or hides the export row and the format dropdown for
        /// the chosen destination; Page_Load calls it once with null arguments on the first load.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(640, 540, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Wide default bounds for every range box. runRpt and AddArticleValuesFromComponent
        /// compare the fields against exactly these values to decide whether to add a condition, so
        /// a change here must be matched in both.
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
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtSupplierFromCode.Text = "0";
            txtSupplierToCode.Text = "9999999";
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
