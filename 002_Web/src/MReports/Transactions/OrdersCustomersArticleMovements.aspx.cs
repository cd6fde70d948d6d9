/*
 * Builds a report of customer order lines and prints or exports it, taking only lines that are
 * closed, not deleted and within the date, article, family, warehouse, terminal, customer, user,
 * sales person, shipping type, document type and currency choices on the form. Page_Load sets up
 * the form on the first request, and on every request it registers the help lists and client
 * scripts again. The family text boxes narrow the sub-family help lists through Session keys.
 * Confirm starts ProcessReport on a new thread; it reads the form into the range fields, calls
 * runRpt, then outputs the ActiveReport while updating a progress box. runRpt turns each order
 * line, or each component of a composition when asked, into a signed cArticleMovement, sorts these
 * and binds them to the layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using static Web.LogTools;
using System.Threading;
using System.Text;
using System.Data.SqlTypes;
using DorneTia;

namespace Web.MReports.Transactions {
    public partial class OrdersCustomersArticleMovements : WebUIBasePage {

        /// <summary>
        /// Business helper for filling and reading the multi-select lists and building their
        /// scripts; Page_Load creates it again on each request, so it is ready before any event
        /// handler or the report thread uses it.
        /// </summary>
        BusinessFunctions.BFReports bfReports;

        /// <summary>
        /// The single report this page builds; ProcessReport disposes it and sets it to null after
        /// printing or exporting, so each page instance can output it once.
        /// </summary>
        ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Shared helper for loading the layout, adding the filter summary and printing or
        /// exporting; ProcessReport sets it to null after output, like rpt.
        /// </summary>
        ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Report name, used to find the layout and any company-specific custom layout, to name the
        /// export, and to build the viewer window name.
        /// </summary>
        string report = "OrdersCustomersArticleMovements";

        /// <summary>
        /// Inclusive start of the document date range, read from txtFromDate by ProcessReport; an
        /// empty box gives the SQL minimum date.
        /// </summary>
        DateTime fromDate;
        /// <summary>
        /// Exclusive end of the range: ProcessReport adds one day to the typed date so that the
        /// whole last day is included by the "&lt;" test in runRpt.
        /// </summary>
        DateTime toDate;
        /// <summary>
        /// The from/to code fields below hold the text box values copied by ProcessReport. runRpt
        /// replaces the empty ones with the defaults that BindReport also writes.
        /// AddArticleValuesFromComponent and InArticleRanges read these fields later, so they must
        /// be filled and defaulted before either helper is called.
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
        string customerFromCode = "";
        string customerToCode = "";
        string userFromCode = "";
        string userToCode = "";
        string salesPersonFromCode = "";
        string salesPersonToCode = "";
        /// <summary>
        /// When true, rows are first sorted by family, sub-family and sub-sub-family, and the
        /// family group header and footer sections are shown.
        /// </summary>
        bool groupedByFamily = true;
        /// <summary>
        /// Local or a chosen currency; it decides which currency all totals are converted to in
        /// runRpt.
        /// </summary>
        eCurrencyToUse currencyToUse;
        string currencyCode = "";
        /// <summary>
        /// With the Composition choice, composition lines are replaced by rows for their component
        /// articles.
        /// </summary>
        eArticlesShow articlesShow;
        /// <summary>
        /// Request captured on the page thread before the report thread starts, so that the error
        /// logs written in ProcessReport can still format the exception with request details.
        /// </summary>
        HttpRequest PageRequest;

        /// <summary>
        /// One report row: an order line or a component article, with its family path, unit,
        /// discounts, signed quantities and total, the customer code and the formatted document
        /// number and date. ID holds the detail or composition ID, which
        /// AddArticleValuesFromComponent uses to find a composition's children.
        /// </summary>
        private class cArticleMovement {
            public int ID;
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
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
            public double Quantity { get; set; }
            public double BaseQuantity { get; set; }
            public decimal Total { get; set; }
            public int EntityCode { get; set; }
            public string Document { get; set; }
            /// <summary>
            /// Kept as the short date string written by AddArticleValues; the sort in runRpt parses
            /// it back with Convert.ToDateTime.
            /// </summary>
            public string DocumentDate { get; set; } 
        }

        /// <summary>
        /// Only ever added to, through AddArticleValues. A page instance serves one request, so
        /// each report run starts from an empty list.
        /// </summary>
        private List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();//all the single articles (for every article where articleType = Component, its component-articles are projected one by one)
    
        /// <summary>
        /// Identifier of this page among the application's options, as returned to the base page.
        /// </summary>
        public override string PageOptionID {
            get { return "reportTransactionsOrdersCustomersArticleMovements"; }
        }
        /// <summary>
        /// Runs before Page_Load, so the Confirm handler is already attached when postback events
        /// are raised.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            base.OnInit(e);

            // Styles and script for the jQuery multi-select used by the shipping type, document
            // type and currency lists.
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers the client function that shows the progress box; the report thread later
            // updates that box through ProgressBox.SetInfo.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"),"", "Confirm"); 
        }
        /// <summary>
        /// Everything inside the IsPostBack test runs once, on the first request; the help list,
        /// filter and script registration after it run on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            bfReports = new BFReports(this.CompanyDatabase, this.Resource);

            if (!IsPostBack) {
                // Puts the default range bounds into the text boxes; runRpt applies the same
                // literals to boxes left empty.
                BindReport();
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Sales person, composition display and currency rows are shown only when the
                // matching licence option is present; runRpt adds the same sections to the filter
                // summary under the same licence tests.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies)) { TRCurrencyCode.Visible = false; TRCurrencyToUse.Visible = false; TRCurrency.Visible = false; }

                // Output choices: screen and file always, printer only when the application is not
                // run as SaaS.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((Byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS) ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((Byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((Byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((Byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();
                // Counter of report runs in this window; ProcessReport increments it so that each
                // viewer window and export gets a distinct name.
                ViewState["ordersCustomersArticleMovementsWindowID"] = 0;

                // Clears the sub-family and sub-sub-family help list filters left in Session, so a
                // fresh form does not start with a help list narrowed to an earlier family.
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // Default period runs from 1 January of the current working year to the current
                // working date, e.g. a working date of 14 May gives 1 January to 14 May of that
                // year.
                DateTime currentDate = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);
                txtFromDate.Text = new DateTime(currentDate.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentDate.ToShortDateString();


                // Fills the multi-select lists; document types are limited to those for customers
                // and the company's certification country.
                this.bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                List<eEntityType> entityTypes = new List<eEntityType> { eEntityType.Customer };
                this.bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypes, false, false);
                this.bfReports.FillCurrencySelectOptions(ddlCurrencies);

                // When the company has its own version of the layout it is offered and preselected
                // (index 1); runRpt loads the custom file when the selected value is 1.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report)) {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }
            
                // Sort choices; runRpt tests the selected value against eOrderBy.Code and treats
                // anything else as sorting by designation.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((Byte)ReportTools.eOrderBy.Code).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), ((Byte)ReportTools.eOrderBy.Designation).ToString()));


                // The progress image is looked up inside UpdateProgress1 and given the current
                // style's path only when it is found.
                HtmlImage ajaxProgresImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgresImage != null)
                    ajaxProgresImage.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // Local currency code, kept in ViewState because every later request writes it
                // back into txtCurrencyCode when no other currency is chosen.
                ViewState["CurrencyCode"] = (new BFCurrency(CompanyDatabase)).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;
                // Sizes the window and the export row for the default Screen choice, as if the
                // user had just picked it.
                ddlSendTo_SelectedIndexChanged(null,null);
            }

            // Ties each range text box to its help list; this is repeated on every request,
            // postbacks included.
            this.RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            this.RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);
            this.RegisterTextboxHelp(txtFromSubFamilyCode, wucHelpListFromSubFamilyCode);
            this.RegisterTextboxHelp(txtToSubFamilyCode, wucHelpListToSubFamilyCode);
            this.RegisterTextboxHelp(txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode);
            this.RegisterTextboxHelp(txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode);
            this.RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            this.RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);
            this.RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            this.RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            this.RegisterTextboxHelp(txtCustomerFromCode, wucCustomerHelpListFromCode);
            this.RegisterTextboxHelp(txtCustomerToCode, wucCustomerHelpListToCode);
            this.RegisterTextboxHelp(txtUserFrom, this.wucUserHelpListFrom);
            this.RegisterTextboxHelp(txtUserTo, this.wucUserHelpListTo);
            this.RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            this.RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);
            this.RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Applies the narrowed sub-family and sub-sub-family help list queries stored in
            // Session again on every request; both methods return at once when no query is stored.
            this.ApplySubFamilyFilter();
            this.ApplySubSubFamilyFilter();

            // Only a Defined currency leaves the code editable; otherwise the box is locked and
            // reset to the local currency code, so the value ProcessReport reads matches the
            // choice.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)eCurrencyToUse.Defined) {
                this.txtCurrencyCode.Enabled = true;
                this.wucCurrencyHelpListCode.Visible = true;
            }
            else {
                this.txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
                this.txtCurrencyCode.Enabled = false;
                this.wucCurrencyHelpListCode.Visible = false;
            }

            // Escape closes the window; the three startup scripts set up the client side of the
            // multi-select lists.
            OverrideFormKeyEscape(Window.GetCloseScript());
            String clientClickingScript = bfReports.GetDropdownListClientScript(this.ddlDocumentType);
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", clientClickingScript, true);

            String clientScriptBlocks = bfReports.GetDropdownListClientScript(this.ddlCurrencies);
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", clientScriptBlocks, true);

            String clientShippingBlocks = bfReports.GetDropdownListClientScript(this.ddlShippingTypes);
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", clientShippingBlocks, true);
        }
        /// <summary>
        /// Recursively projects a nested composition into leaf article rows. recordComposition.ID
        /// is the composition row whose direct children are queried. A child quantity is the
        /// per-parent quantity times ParentTotalQuantity, e.g. 2 per parent with a parent total of
        /// 3 gives 6, and with UnitAbsoluteValue 12 a base quantity of 72. Sign, customer, document
        /// and date are passed unchanged down every level.
        /// </summary>
        private void AddArticleValuesFromComponent(DorneTiaDataContext reportCompanyDatabase, cArticleMovement recordComposition, string ReportOperationType, int EntityCode, string FormattedDocumentInfo, DateTime DocumentDate) {
            var recordComponents = from vrcm in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                                   where vrcm.ParentDocumentDetailCompositionID == recordComposition.ID
                                   select new cArticleMovement {
                                       ID = vrcm.ID,
                                       ArticleDesignation = vrcm.ArticleDesignation,
                                       ArticleCode = vrcm.ArticleCode,
                                       ArticleType = (eArticleType)vrcm.ArticleType,
                                       FamilyCode = vrcm.FamilyCode,
                                       FamilyDesignation = vrcm.FamilyDesignation == null ? "" : vrcm.FamilyDesignation,
                                       SubFamilyCode = vrcm.SubFamilyCode == null ? Convert.ToInt32(0) : vrcm.SubFamilyCode,
                                       SubFamilyDesignation = vrcm.SubFamilyDesignation == null ? "" : vrcm.SubFamilyDesignation,
                                       SubSubFamilyCode = vrcm.SubSubFamilyCode == null ? Convert.ToInt32(0) : vrcm.SubSubFamilyCode,
                                       SubSubFamilyDesignation = vrcm.SubSubFamilyDesignation == null ? "" : vrcm.SubSubFamilyDesignation,
                                       UnitCode = vrcm.UnitCode == null ? "" : vrcm.UnitCode,
                                       Discount1 = 0,
                                       Discount2 = 0,
                                       Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity,
                                       BaseQuantity = (vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue),
                                       Total = vrcm.TotalWithoutTaxes
                                   };
            // Range filters are added only when a bound differs from the defaults set in runRpt.
            // Composition children always pass, so their own components are still reached and
            // checked one level further down. The filters here are not tied to expandCompositions;
            // this method is called only when compositions are expanded.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                recordComponents = recordComponents.Where(dsc => dsc.ArticleType == eArticleType.Composition || (String.Compare(dsc.ArticleCode, articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, articleToCode) <= 0));
            if (familyFromCode != "0" || familyToCode != "999999")
                recordComponents = recordComponents.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                recordComponents = recordComponents.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                recordComponents = recordComponents.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));

            // Enumerating runs the query, so one database query is made for each composition met
            // in the tree.
            foreach (cArticleMovement recordComponent in recordComponents) {
                if (recordComponent.ArticleType == eArticleType.Composition)
                    this.AddArticleValuesFromComponent(reportCompanyDatabase, recordComponent, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate);
                else
                    this.AddArticleValues(recordComponent, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate);
            }
        }

        /// <summary>
        /// Appends a row carrying the article, family, unit and discount data of
        /// documentDetailComponent together with the given customer, document text and date. ID and
        /// ArticleType are not copied, so they keep their defaults in the list.
        /// </summary>
        private void AddArticleValues(cArticleMovement documentDetailComponent, string ReportOperationType, int EntityCode, string FormattedDocumentInfo, DateTime DocumentDate) {
            cArticleMovement recordArticle = new cArticleMovement() {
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
            // The new row starts at zero, so "+" copies quantity, total and base quantity and "-"
            // negates them, e.g. 5 units for 40.00 become -5 and -40.00. Any other operation type
            // leaves all three at zero, but the row is still added.
            if (ReportOperationType == "+"){
                recordArticle.Quantity += documentDetailComponent.Quantity;
                recordArticle.Total += documentDetailComponent.Total;
                recordArticle.BaseQuantity += documentDetailComponent.BaseQuantity;
            }
            else if (ReportOperationType == "-"){
                recordArticle.Quantity -= documentDetailComponent.Quantity;
                recordArticle.Total -= documentDetailComponent.Total;
                recordArticle.BaseQuantity -= documentDetailComponent.BaseQuantity;
            }
            listArticleMovements.Add(recordArticle);
        }

        /// <summary>
        /// Runs the report only for Confirm and when the shipping type, document type and currency
        /// lists each pass SelectionIsValid, which is given the list's validator.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument) {
            if (command == "Confirm" && bfReports.SelectionIsValid(this.ddlDocumentType, this.cvDocumentTypes)
                && bfReports.SelectionIsValid(this.ddlCurrencies, this.cvCurrencies) && this.bfReports.SelectionIsValid(ddlShippingTypes, this.cvShippingTypes)) {
                // Shows the progress box on the client at once; its first message is set by
                // ProcessReport.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);//the first information to be displayed is set in the function ProcessReport
                // Captured here because the report thread needs the request for error logging.
                PageRequest = this.Page.Request;

                //Start the Thread that runs the report printing: inside of it we can call functions to print/export the report
                Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
            }
        }

        /// <summary>
        /// Runs on a background thread in three progress steps: preparing (0 of 2), output (1 of
        /// 2), then close (2 of 2). It reads the controls into the range fields, builds the report,
        /// and prints or exports it. Any error is logged and shown in the progress box; otherwise
        /// the box closes or runs the script that opens the viewer.
        /// </summary>
        private void ProcessReport() {
            string jsCommand = "";
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);//display the information about what operation this Thread is processing

            // An empty or unreadable from date falls back to the SQL minimum date.
            this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // The to date is pushed one day forward to make the upper bound exclusive, e.g. 31/12
            // becomes 1/1 of the next year. An empty box gives the SQL maximum less one day, so
            // adding the day stays within SQL range.
            this.toDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);
            this.familyFromCode = txtFromFamilyCode.Text;
            this.familyToCode = txtToFamilyCode.Text;
            this.subFamilyFromCode = txtFromSubFamilyCode.Text;
            this.subFamilyToCode = txtToSubFamilyCode.Text;
            this.subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            this.subSubFamilyToCode = txtToSubSubFamilyCode.Text;
            this.articleFromCode = txtArticleFromCode.Text;
            this.articleToCode = txtArticleToCode.Text;
            this.warehouseFromCode = txtWarehouseFromCode.Text;
            this.warehouseToCode = txtWarehouseToCode.Text;
            this.customerFromCode = txtCustomerFromCode.Text;
            this.customerToCode = txtCustomerToCode.Text;
            this.terminalFromCode = txtTerminalFromCode.Text;
            this.terminalToCode = txtTerminalToCode.Text;
            this.userFromCode = txtUserFrom.Text;
            this.userToCode = txtUserTo.Text;
            this.salesPersonFromCode = txtSalesPersonFromCode.Text;
            this.salesPersonToCode = txtSalesPersonToCode.Text;
            this.currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            this.currencyCode = txtCurrencyCode.Text;
            this.articlesShow = (eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);
            this.groupedByFamily = cbGroupedByFamily.Checked;
            // Each run gets the next window number, used by both the export and the viewer window
            // name.
            ViewState["ordersCustomersArticleMovementsWindowID"] = (int)ViewState["ordersCustomersArticleMovementsWindowID"] + 1;
            // The database is picked for the last day actually covered (toDate minus the added
            // day); runRpt states in the filter summary when it is a read-only copy.
            DorneTiaDataContext reportCompanyDatabase = this.GetReadOnlyDatabase(toDate.AddDays(-1));
            Exception runException = null;
            // Exceptions from runRpt, including FormatException or OverflowException from range
            // text that cannot be parsed as numbers, are kept and reported after the progress step
            // below.
            try {
                this.runRpt(reportCompanyDatabase);
            }
            catch (Exception ex) {
                runException = ex;
            }
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);//display the information that the print of the report has begun

            if (runException == null) {
                Exception exception = null;
                // Printer output prints directly to the terminal's report printer; screen and file
                // go through exportRpt with the chosen format and zoom.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (Byte)eReportSendTo.Printer) {
                    exception = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);//generic print
                }
                else {
                    exception = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, this.CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, this.CurrentSession.TerminalConfiguration.Code, (int)ViewState["ordersCustomersArticleMovementsWindowID"]);//generic export
                    // Only a successful export produces the script that opens the exported file in
                    // a window named after the report and run number.
                    if (exception == null) {
                        jsCommand = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["ordersCustomersArticleMovementsWindowID"].ToString(), "|OrdersCustomersArticleMovementsReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }
                // The report and helper are released after output; on an output error the error is
                // logged and shown, and the method returns before the final close step.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;
                if (exception != null) {//in case the print or the export of the report produces an error
                    LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest), null);
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (Byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else {
                // A failure while building the report skips output and leaves the progress box in
                // the error state.
                LogTools.Add(LogTools.eType.FatalError, runException.Message, Global.GetFormatedException(runException, PageRequest), null);
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // Finishes the progress box: it runs the viewer script when there is one (export) and
            // simply closes otherwise (printer).
            if (!String.IsNullOrEmpty(jsCommand))
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, jsCommand);
            else
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        #region Events
        /// <summary>
        /// Copies the from family to the to family, which makes a single-family range and so may
        /// enable the sub-family boxes.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e) {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            this.ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e) {
            this.ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled) txtToFamilyCode.Focus();
        }
        /// <summary>
        /// Sub-family boxes and their help lists are enabled only when from and to hold the same
        /// non-empty code of an existing family, e.g. 5..5 with family 5 present. Lower levels are
        /// always cleared; empty boxes become the full default ranges in runRpt. For a matching
        /// family the help lists are restricted to it through Session, so later requests can apply
        /// the restriction again.
        /// </summary>
        private void ChangedFamilyFilter() {
            DorneTia.Family family = null;

            if (this.txtFromFamilyCode.Text.Length > 0 && this.txtFromFamilyCode.Text == this.txtToFamilyCode.Text) {
                // Compares the family code as text, so "05" does not match family 5 and leaves the
                // sub-family boxes disabled.
                var familyByCode = from f in this.CompanyDatabase.Families
                                   where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                                   select f;
                if (familyByCode.Any())
                    family = familyByCode.First();
            }

            txtFromSubFamilyCode.Enabled = family != null;
            wucHelpListFromSubFamilyCode.Visible = family != null;
            txtToSubFamilyCode.Enabled = family != null;
            wucHelpListToSubFamilyCode.Visible = family != null;
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            // Sub-sub-families stay disabled until ChangedSubFamilyFilter finds a single
            // sub-family.
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;
            if (family != null) {
                // Stored in Session instead of only on the controls so that ApplySubFamilyFilter
                // can restore them on every later request.
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);
                this.ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Copies the stored query and title for both sub-family help lists and refreshes them; it
        /// does nothing until ChangedFamilyFilter has stored a query. Both the from and the to
        /// entries are read once the from query exists.
        /// </summary>
        private void ApplySubFamilyFilter() {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null) return;

            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();

            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies the from sub-family to the to box before checking, which makes a single
        /// sub-family range.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e) {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            this.ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }
        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e) {
            this.ChangedSubFamilyFilter();
            if (txtFromSubFamilyCode.Enabled) txtToFamilyCode.Focus();
        }

        /// <summary>
        /// The family is looked up again from the from family box. Sub-sub-family boxes are enabled
        /// only when that family exists and both sub-family boxes hold the same non-empty code of a
        /// sub-family of that family. The sub-sub-family boxes are always cleared, and for a match
        /// their help lists are restricted through Session.
        /// </summary>
        private void ChangedSubFamilyFilter() {
            DorneTia.Family family = null;
            DorneTia.SubFamily subFamily = null;

            var familyByCode = from f in this.CompanyDatabase.Families
                               where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                               select f;
            if (familyByCode.Any()) family = familyByCode.First();
            if (family != null && this.txtFromSubFamilyCode.Text.Length > 0 && this.txtFromSubFamilyCode.Text == this.txtToSubFamilyCode.Text) {
                var subFamilyByCode = from sf in this.CompanyDatabase.SubFamilies
                                      where sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == family.ID
                                      select sf;
                if (subFamilyByCode.Any())
                    subFamily = subFamilyByCode.First();
            }

            txtFromSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListFromSubSubFamilyCode.Visible = subFamily != null;
            txtToSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListToSubSubFamilyCode.Visible = subFamily != null;
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            if (subFamily != null) {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
                this.ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Same as ApplySubFamilyFilter for the sub-sub-family help lists, using the Session keys
        /// written by ChangedSubFamilyFilter.
        /// </summary>
        private void ApplySubSubFamilyFilter() {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null) return;

            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();

            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies the from value to the to box, giving a single sub-sub-family range by default.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e) {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }

        #region runRpt

        /// <summary>
        /// One row a line of the customers' orders in the chosen ranges (a composition shown by its
        /// components when asked), article by article, in the report currency.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds take the same literals BindReport writes, so the checks below can test
            // against them to see whether a range was narrowed. For example, the cleared
            // sub-family boxes become 0..999999 and add no filter. The article, user and sales
            // person lower bounds stay "", which sorts before any code.
            if (string.IsNullOrEmpty(familyFromCode)) familyFromCode = "0";
            if (string.IsNullOrEmpty(familyToCode)) familyToCode = "999999";
            if (string.IsNullOrEmpty(subFamilyFromCode)) subFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subFamilyToCode)) subFamilyToCode = "999999";
            if (string.IsNullOrEmpty(subSubFamilyFromCode)) subSubFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subSubFamilyToCode)) subSubFamilyToCode = "999999";
            if (string.IsNullOrEmpty(articleToCode)) articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(customerFromCode)) customerFromCode = "0";
            if (string.IsNullOrEmpty(customerToCode)) customerToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // All totals are converted into this currency, local or the one typed in
            // txtCurrencyCode.
            Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // With compositions shown by their components, a composition line passes the article
            // ranges here and its components are checked one by one.
            bool expandCompositions = articlesShow == eArticlesShow.Composition;

            // Half-open date test: fromDate is inclusive and toDate is exclusive, as set by
            // ProcessReport.
            IQueryable<ViewReportDocumentDetail> details = reportCompanyDatabase.ViewReportDocumentDetails
                .Where(vrdd => vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate &&
                    vrdd.TransactionType == (byte)eTransactionType.Order &&
                    vrdd.EntityType == (byte)eEntityType.Customer &&
                    vrdd.IsDeleted == false && vrdd.IsClosed == true);

            // Each range adds a filter only when a bound differs from its default. In the family
            // filters "&&" binds tighter than "||", so an expanded composition line passes
            // whatever its own codes are, and its components are checked instead.
            if (familyFromCode != "0" || familyToCode != "999999")
            {
                int familyFrom = Convert.ToInt32(familyFromCode), familyTo = Convert.ToInt32(familyToCode);
                details = details.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || vrdd.FamilyCode >= familyFrom && vrdd.FamilyCode <= familyTo);
            }
            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                int subFamilyFrom = Convert.ToInt32(subFamilyFromCode), subFamilyTo = Convert.ToInt32(subFamilyToCode);
                // A line without a sub-family counts as 0. With a range of 3..5 it is dropped;
                // with a lower bound of 0 it is kept.
                details = details.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || (vrdd.SubFamilyCode ?? 0) >= subFamilyFrom && (vrdd.SubFamilyCode ?? 0) <= subFamilyTo);
            }
            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                int subSubFamilyFrom = Convert.ToInt32(subSubFamilyFromCode), subSubFamilyTo = Convert.ToInt32(subSubFamilyToCode);
                details = details.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || (vrdd.SubSubFamilyCode ?? 0) >= subSubFamilyFrom && (vrdd.SubSubFamilyCode ?? 0) <= subSubFamilyTo);
            }
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                details = details.Where(vrdd => (expandCompositions && vrdd.ArticleType == (byte)eArticleType.Composition) || string.Compare(vrdd.ArticleCode, articleFromCode) >= 0 && string.Compare(vrdd.ArticleCode, articleToCode) <= 0);
            }
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                // Warehouse codes are parsed as Int16, so bounds above 32767 or non-numeric text
                // throw before the query runs.
                short warehouseFrom = Convert.ToInt16(warehouseFromCode), warehouseTo = Convert.ToInt16(warehouseToCode);
                details = details.Where(vrdd => vrdd.WarehouseSourceCode >= warehouseFrom && vrdd.WarehouseSourceCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                details = details.Where(vrdd => vrdd.TerminalCode >= terminalFrom && vrdd.TerminalCode <= terminalTo);
            }
            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                int customerFrom = Convert.ToInt32(customerFromCode), customerTo = Convert.ToInt32(customerToCode);
                // Lines without a customer count as customer 0.
                details = details.Where(vrdd => (vrdd.EntityCode ?? 0) >= customerFrom && (vrdd.EntityCode ?? 0) <= customerTo);
            }
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                details = details.Where(vrdd => string.Compare(vrdd.UserLogin, userFromCode) >= 0 && string.Compare(vrdd.UserLogin, userToCode) <= 0);
            }
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                // A missing sales person counts as "", which falls below any typed lower bound, so
                // such lines drop out as soon as a from code is given.
                details = details.Where(vrdd => string.Compare(vrdd.SalesPersonCode ?? "", salesPersonFromCode) >= 0 && string.Compare(vrdd.SalesPersonCode ?? "", salesPersonToCode) <= 0);
            }
            // When Item2 of the selection is true no shipping filter is added; otherwise the
            // line's shipping code (missing treated as "") must be among the selected codes.
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.Item2)
            {
                details = details.Where(vrdd => selectedShippingTypes.Item1.Contains(vrdd.ShippingTypeCode ?? ""));
            }
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // Document types are always filtered by the selected codes, with no skip flag as the
            // other lists have.
            details = details.Where(vrdd => selectedDocumentTypeCodes.Item1.Contains(vrdd.DocumentTypeCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                details = details.Where(vrdd => selectedCurrencyCodes.Item1.Contains(vrdd.CurrencyCode));
            }

            // Materialises the lines before the loop, because the loop makes further database
            // calls for currencies, document numbers and compositions.
            foreach (ViewReportDocumentDetail detail in details.ToList())
            {
                // A tare document counts the other way round.
                string reportOperationType = detail.ReportOperationType;
                // For a tare line "+" and "-" are swapped; any other value is left unchanged.
                if (detail.IsTare)
                {
                    reportOperationType = reportOperationType == "+" ? "-" : "+";
                }
                // Looked up once per line, since each document can have its own currency.
                Currency documentCurrency = bfCurrency.GetCurrencyInfo(detail.DocumentCurrencyID);
                string documentNumber = bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, (eEntityType)detail.EntityType, detail.DocumentTypeID, detail.DocumentNumber, detail.DocumentNumberPartNumber, detail.DocumentNumberPartSerial, detail.DocumentYear, detail.SourceWarehouseID, detail.DocumentSerialID, detail.DocumentTypeSAFTCode, detail.TerminalConfigurationID);
                // Document text shown on the row, e.g. document type code followed by the number
                // in its display form.
                string formattedDocumentInfo = string.Format("{0} {1}", detail.DocumentTypeCode, documentNumber);
                int entityCode = detail.EntityCode ?? 0;
                // Converts the line total without taxes from the document currency to the report
                // currency with document rounding and sale prices, passing the line's
                // triangulation price for both price arguments.
                decimal total = bfCalculation.ConvertCurrency(documentCurrency, detail.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, detail.TriangulationCurrencyPrice, detail.TriangulationCurrencyPrice);

                // Compositions are split only when Composition display is chosen; otherwise the
                // composition line itself becomes a single row below.
                if (expandCompositions && detail.ArticleType == (byte)eArticleType.Composition)
                {
                    // The composition's first level; deeper levels are reached from each component.
                    var components = reportCompanyDatabase.ViewReportDocumentDetailCompositions
                        .Where(vrddc => vrddc.DocumentDetailID == detail.DocumentDetailID && vrddc.ParentDocumentDetailCompositionID == null)
                        .ToList();
                    foreach (var component in components)
                    {
                        // First-level component row: no discounts, quantity scaled by the parent
                        // total (e.g. 2 per parent × 3 = 6), base quantity scaled again by the
                        // unit factor, and total converted like the line total.
                        var componentRow = new cArticleMovement
                        {
                            ID = component.ID,
                            ArticleCode = component.ArticleCode,
                            ArticleDesignation = component.ArticleDesignation,
                            ArticleType = (eArticleType)component.ArticleType,
                            FamilyCode = component.FamilyCode,
                            FamilyDesignation = component.FamilyDesignation,
                            SubFamilyCode = component.SubFamilyCode ?? 0,
                            SubFamilyDesignation = component.SubFamilyDesignation ?? "",
                            SubSubFamilyCode = component.SubSubFamilyCode ?? 0,
                            SubSubFamilyDesignation = component.SubSubFamilyDesignation ?? "",
                            UnitCode = component.UnitCode ?? "",
                            Discount1 = 0,
                            Discount2 = 0,
                            Quantity = component.Quantity * component.ParentTotalQuantity,
                            BaseQuantity = component.Quantity * component.ParentTotalQuantity * component.UnitAbsoluteValue,
                            Total = bfCalculation.ConvertCurrency(documentCurrency, component.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, detail.TriangulationCurrencyPrice, detail.TriangulationCurrencyPrice)
                        };
                        // A component that is itself a composition skips the range test here; its
                        // leaf articles are tested inside AddArticleValuesFromComponent.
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
                    // Ordinary line: its discounts are converted to decimal and its base quantity
                    // is quantity times the unit factor, e.g. 4 boxes of 12 give 48.
                    AddArticleValues(new cArticleMovement
                    {
                        ID = detail.DocumentDetailID,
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
                        BaseQuantity = detail.Quantity * detail.UnitAbsoluteValue,
                        Total = total
                    }, reportOperationType, entityCode, formattedDocumentInfo, detail.DocumentDate);
                }
            }

            // Article by article (within its family, when grouped) by the chosen order, each with its orders by date.
            bool byCode = Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code;
            // Sorting by the constant 0 puts every row in one group without grouping by family;
            // because OrderBy and ThenBy keep equal keys in order, the article, date and document
            // sort keys below still apply.
            IOrderedEnumerable<cArticleMovement> rows = groupedByFamily
                ? (byCode ? listArticleMovements.OrderBy(l => l.FamilyCode).ThenBy(l => l.SubFamilyCode).ThenBy(l => l.SubSubFamilyCode)
                    : listArticleMovements.OrderBy(l => l.FamilyDesignation).ThenBy(l => l.SubFamilyDesignation).ThenBy(l => l.SubSubFamilyDesignation))
                : listArticleMovements.OrderBy(l => 0);
            // With the designation choice, the article code breaks ties between articles with the
            // same designation.
            rows = byCode ? rows.ThenBy(l => l.ArticleCode) : rows.ThenBy(l => l.ArticleDesignation).ThenBy(l => l.ArticleCode);
            // Within an article, rows are sorted by the parsed document date and then by the
            // document text.
            rows = rows.ThenBy(l => Convert.ToDateTime(l.DocumentDate)).ThenBy(l => l.Document);

            // A selected value of 1 loads the company's custom layout file instead of the standard
            // one.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The sorted list is materialised once here and used as the report's data source;
            // Restart is called after the data source is set.
            rpt.DataSource = rows.ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            // The family group header and footer sections exist in the layout and are only hidden
            // when grouping is off.
            rpt.Sections["ghFamily"].Visible = groupedByFamily;
            rpt.Sections["gfFamily"].Visible = groupedByFamily;
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByFamily", groupedByFamily.ToString());
            // Number formats passed to the layout: quantity decimals from the general
            // configuration and value decimals of the report currency.
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblArticlesShow", Convert.ToByte(articlesShow).ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // Builds the filter summary from the defaulted bounds and current selections, so empty
            // boxes are listed with their default values.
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
            // Sections for sales person, currency and composition display are added under the same
            // licence tests that show their form rows in Page_Load.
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
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + ddlOrder.SelectedItem.Text);
            // Notes in the summary when the data came from the read-only database chosen in
            // ProcessReport.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Generates the pages here on the report thread; ProcessReport then prints or exports
            // the generated document.
            rpt.Run(false);
        }

        #endregion

        /// <summary>
        /// Whether a component of a composition falls inside the article and family ranges chosen.
        /// </summary>
        private bool InArticleRanges(string articleCode, int familyCode, int? subFamilyCode, int? subSubFamilyCode)
        {
            return string.Compare(articleCode, articleFromCode) >= 0 && string.Compare(articleCode, articleToCode) <= 0 &&
                familyCode >= Convert.ToInt32(familyFromCode) && familyCode <= Convert.ToInt32(familyToCode) &&
                (subFamilyCode ?? 0) >= Convert.ToInt32(subFamilyFromCode) && (subFamilyCode ?? 0) <= Convert.ToInt32(subFamilyToCode) &&
                (subSubFamilyCode ?? 0) >= Convert.ToInt32(subSubFamilyFromCode) && (subSubFamilyCode ?? 0) <= Convert.ToInt32(subSubFamilyToCode);
        }

        /// <summary>
        /// Resizes the form window and shows or hides the export format row for the chosen
        /// destination; Page_Load calls it once with null arguments for the default Screen choice.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e) {
            ReportMethods.SetReportsFormWindowSize(640, 540, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, this.ReportMethod, this.panelFormFields);
        }

        /// <summary>
        /// Default bounds shown on a fresh form; runRpt applies the same literals to boxes left
        /// empty, and a range at these values adds no filter.
        /// </summary>
        private void BindReport() {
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
            txtCustomerFromCode.Text = "0";
            txtCustomerToCode.Text = "9999999";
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
