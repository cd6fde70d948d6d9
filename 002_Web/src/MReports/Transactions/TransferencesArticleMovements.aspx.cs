/*
 * Builds a report of the article movements on closed, non-deleted transfer documents, filtered by
 * date, family hierarchy, article, source and target warehouse, entity, terminal, user, sales
 * person, document type and currency. On the first request Page_Load fills the form with default
 * ranges and shows or hides option rows according to the licence, and the family text-change
 * handlers narrow the subfamily and sub-subfamily help lists through Session keys that Page_Load
 * re-applies on every postback. Confirm starts ProcessReport through
 * Global.CallMethodInANewThread. ProcessReport copies the form values into the page fields, runs
 * runRpt against a read-only database chosen by the end date, and then prints or exports the
 * result. runRpt turns each matching line into rows in listArticleMovements through
 * AddArticleValues and the recursive AddArticleValuesFromComponent, then sorts the list and binds
 * it to the report layout.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DataDynamics.ActiveReports;
using Web.ReportTools;
using System.Data.Linq.SqlClient;
using Web.BusinessFunctions;
using static Web.LogTools;
using Web.WebUserControls;
using DorneTia;

namespace Web.MReports.Transactions
{
    public partial class TransferencesArticleMovements : WebUIBasePage
    {
        #region Fields
        /// <summary>
        /// Report object that runRpt loads the layout into and runs. ProcessReport disposes it and
        /// sets it to null after output, so one page instance produces a single report run.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Helper used for the layout, the labels, the dynamic filter lines and the print or
        /// export. ProcessReport sets it to null after output, together with rpt.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Created again in every Page_Load before anything else uses it. It fills and validates
        /// the multi-select document-type and currency lists and builds their client scripts.
        /// </summary>
        private BFReports bfReports;


        /// <summary>
        /// Base report name. It is used to find the layout file and any custom version of it, and
        /// to name the exported file and the window that views it.
        /// </summary>
        private string report = "TransferencesArticleMovements";

        /// <summary>
        /// Inclusive lower bound on DocumentDate, read from txtFromDate in ProcessReport.
        /// </summary>
        private DateTime fromDate;
        /// <summary>
        /// Exclusive upper bound, set to one day after the chosen end day at midnight. For an end
        /// day D, lines dated anywhere on D are below D+1 00:00 and are included.
        /// </summary>
        private DateTime toDate;
        /// <summary>
        /// The range codes below are kept as the text typed in the form. runRpt replaces empty ones
        /// with the default bounds and applies a filter only when a pair differs from those
        /// defaults.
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
        private string entityFromCode = "";
        private string entityToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        /// <summary>
        /// When true, rows are sorted by family, subfamily and sub-subfamily before the article.
        /// The value is also passed to the layout through lblGroupedByFamily.
        /// </summary>
        private bool groupedByFamily = true;
        /// <summary>
        /// Request captured in wucButton_OnCommand before the worker thread starts. ProcessReport
        /// passes it to Global.GetFormatedException when it logs a failure.
        /// </summary>
        private System.Web.HttpRequest PageRequest;
        /// <summary>
        /// InstallationValues makes runRpt report in the local currency. Any other value makes it
        /// look up currencyCode.
        /// </summary>
        private ReportTools.eCurrencyToUse currencyToUse;
        /// <summary>
        /// Currency code typed or defaulted in txtCurrencyCode. It is used only when currencyToUse
        /// is not InstallationValues.
        /// </summary>
        private string currencyCode = "";
        /// <summary>
        /// OnlyBaseElements makes runRpt expand composition lines into their components. The byte
        /// value is also sent to the layout through lblArticlesShow.
        /// </summary>
        private ReportTools.eArticlesShow articlesShow;

        /// <summary>
        /// Rows the report is bound to. runRpt clears the list before its main loop, and
        /// AddArticleValues appends each line's main row followed by that line's batch and
        /// serial-number rows.
        /// </summary>
        private List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();


        #endregion

        #region Auto Generated

        /// <summary>
        /// Controls of the page markup, referenced by the same IDs in the code below.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        protected System.Web.UI.WebControls.Panel panelFormFields;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Label lblFromDate;
        protected System.Web.UI.WebControls.TextBox txtFromDate;
        protected Web.WebUserControls.wucCalendar wucCalendar1;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.Label lblToDate;
        protected System.Web.UI.WebControls.TextBox txtToDate;
        protected Web.WebUserControls.wucCalendar wucCalendar2;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected System.Web.UI.WebControls.Label lblFromFamilyCode;
        protected System.Web.UI.WebControls.TextBox txtFromFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHLFromFamilyCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Label lblToFamilyCode;
        protected System.Web.UI.WebControls.TextBox txtToFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHLToFamilyCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.Label lblFromSubFamilyCode;
        protected System.Web.UI.WebControls.TextBox txtFromSubFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHelpListFromSubFamilyCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected System.Web.UI.WebControls.Label lblToSubFamilyCode;
        protected System.Web.UI.WebControls.TextBox txtToSubFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHelpListToSubFamilyCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected System.Web.UI.WebControls.Label lblFromSubSubFamilyCode;
        protected System.Web.UI.WebControls.TextBox txtFromSubSubFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHelpListFromSubSubFamilyCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
        protected System.Web.UI.WebControls.Label lblToSubSubFamilyCode;
        protected System.Web.UI.WebControls.TextBox txtToSubSubFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHelpListToSubSubFamilyCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
        protected System.Web.UI.WebControls.Label lblFromArticleCode;
        protected System.Web.UI.WebControls.TextBox txtArticleFromCode;
        protected Web.WebUserControls.wucHelpList wucArticleHelpListFromCode;
        protected System.Web.UI.WebControls.Label lblToArticle;
        protected System.Web.UI.WebControls.TextBox txtArticleToCode;
        protected Web.WebUserControls.wucHelpList wucArticleHelpListToCode;
        protected System.Web.UI.WebControls.Label lblSourceWarehouseFromCode;
        protected System.Web.UI.WebControls.TextBox txtSourceWarehouseFromCode;
        protected Web.WebUserControls.wucHelpList wucSourceWarehouseHelpListFromCode;
        protected System.Web.UI.WebControls.RangeValidator rvSourceWarehouseFromCode;
        protected System.Web.UI.WebControls.Label lblToSourceWarehouse;
        protected System.Web.UI.WebControls.TextBox txtSourceWarehouseToCode;
        protected Web.WebUserControls.wucHelpList wucSourceWarehouseHelpListToCode;
        protected System.Web.UI.WebControls.RangeValidator rvSourceWarehouseToCode;
        protected System.Web.UI.WebControls.Label lblTargetWarehouseFromCode;
        protected System.Web.UI.WebControls.TextBox txtTargetWarehouseFromCode;
        protected Web.WebUserControls.wucHelpList wucTargetWarehouseHelpListFromCode;
        protected System.Web.UI.WebControls.RangeValidator rvTargetWarehouseFromCode;
        protected System.Web.UI.WebControls.Label lblToTargetWarehouse;
        protected System.Web.UI.WebControls.TextBox txtTargetWarehouseToCode;
        protected Web.WebUserControls.wucHelpList wucTargetWarehouseHelpListToCode;
        protected System.Web.UI.WebControls.RangeValidator rvTargetWarehouseToCode;
        protected System.Web.UI.WebControls.Label lblFromEntityCode;
        protected System.Web.UI.WebControls.TextBox txtEntityFromCode;
        protected Web.WebUserControls.wucHelpList wucEntityHelpListFromCode;
        protected System.Web.UI.WebControls.RangeValidator rvEntityFromCode;
        protected System.Web.UI.WebControls.Label lblToEntityCode;
        protected System.Web.UI.WebControls.TextBox txtEntityToCode;
        protected Web.WebUserControls.wucHelpList wucEntityHelpListToCode;
        protected System.Web.UI.WebControls.RangeValidator rvEntityToCode;
        protected System.Web.UI.WebControls.Label lblDocumentTypes;
        protected System.Web.UI.HtmlControls.HtmlSelect ddlDocumentType;
        protected System.Web.UI.WebControls.CustomValidator cvDocumentTypes;
        protected System.Web.UI.WebControls.Label lblTerminalFromCode;
        protected System.Web.UI.WebControls.TextBox txtTerminalFromCode;
        protected Web.WebUserControls.wucNumericUpDown wucNUDTerminalFromCode;
        protected System.Web.UI.WebControls.RangeValidator rvTerminalFromCode;
        protected System.Web.UI.WebControls.Label lblTerminalToCode;
        protected System.Web.UI.WebControls.TextBox txtTerminalToCode;
        protected Web.WebUserControls.wucNumericUpDown wucNUDTerminalToCode;
        protected System.Web.UI.WebControls.RangeValidator rvTerminalToCode;
        protected System.Web.UI.WebControls.Label lblUserFrom;
        protected System.Web.UI.WebControls.TextBox txtUserFrom;
        protected Web.WebUserControls.wucHelpList wucUserHelpListFrom;
        protected System.Web.UI.WebControls.Label lblUserTo;
        protected System.Web.UI.WebControls.TextBox txtUserTo;
        protected Web.WebUserControls.wucHelpList wucUserHelpListTo;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRSalesPerson;
        protected System.Web.UI.WebControls.Label lblFromSalesPersonCode;
        protected System.Web.UI.WebControls.TextBox txtSalesPersonFromCode;
        protected Web.WebUserControls.wucHelpList wucSalesPersonHelpListFromCode;
        protected System.Web.UI.WebControls.Label lblSalesPersonTo;
        protected System.Web.UI.WebControls.TextBox txtSalesPersonToCode;
        protected Web.WebUserControls.wucHelpList wucSalesPersonHelpListToCode;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRCurrencyCode;
        protected System.Web.UI.WebControls.Label CurrenciesLabels;
        protected System.Web.UI.HtmlControls.HtmlSelect ddlCurrencies;
        protected System.Web.UI.WebControls.CustomValidator cvCurrencies;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRCurrencyToUse;
        protected System.Web.UI.WebControls.Label lblCurrencyToUse;
        protected System.Web.UI.WebControls.DropDownList ddlCurrencyToUse;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRCurrency;
        protected System.Web.UI.WebControls.Label lblCurrency;
        protected System.Web.UI.WebControls.TextBox txtCurrencyCode;
        protected Web.WebUserControls.wucHelpList wucCurrencyHelpListCode;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRArticlesShow;
        protected System.Web.UI.WebControls.Label lblArticlesShow;
        protected System.Web.UI.WebControls.DropDownList ddlArticlesShow;
        protected System.Web.UI.WebControls.Label lblGroupedByFamily;
        protected System.Web.UI.WebControls.CheckBox cbGroupedByFamily;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRShowBatches;
        protected System.Web.UI.WebControls.Label lblShowBatches;
        protected System.Web.UI.WebControls.CheckBox cbShowBatches;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRShowSerialNumbers;
        protected System.Web.UI.WebControls.Label lblShowSerialNumbers;
        protected System.Web.UI.WebControls.CheckBox cbShowSerialNumbers;
        protected System.Web.UI.WebControls.Label lblOrderBy;
        protected System.Web.UI.WebControls.DropDownList ddlOrder;
        protected System.Web.UI.WebControls.Label lblSendTo;
        protected System.Web.UI.WebControls.DropDownList ddlSendTo;
        protected System.Web.UI.HtmlControls.HtmlTableRow exportRow;
        protected System.Web.UI.WebControls.Label lblDocType;
        protected System.Web.UI.WebControls.DropDownList ddlDocType;
        protected System.Web.UI.HtmlControls.HtmlTableRow customReportRow;
        protected System.Web.UI.WebControls.Label lblCustomReport;
        protected System.Web.UI.WebControls.DropDownList ddlCustomReport;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        #endregion

        /// <summary>
        /// Fixed option key of this report page, returned for the base page.
        /// </summary>
        public override string PageOptionID
        { get { return "reportTransactionsTransferencesArticleMovements"; } }

        #region Methods

        /// <summary>
        /// Runs on every request, postbacks included, so the Confirm handler is wired again each
        /// time the page object is built.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // The base initialisation runs first so that the session data used below is available.
            base.OnInit(e);

            // Base Page Methods
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            // The jQuery multi-select stylesheet and script serve the document-type and currency
            // lists, which are initialised by the startup scripts registered at the end of
            // Page_Load.
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            // Event Handling
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers the client function behind the progress box that the Confirm handler opens
            // with the "Confirm" command.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Sets the defaults on the first request only. On every request it re-registers the help
        /// lists, re-applies the family restrictions stored in Session, updates the currency box
        /// state and registers the multi-select scripts.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Created before the IsPostBack branch because the event handlers and the script
            // registration at the end also use it.
            bfReports = new BFReports(CompanyDatabase, Resource);
            // The form defaults below are set once. Postbacks keep the values the user entered
            // through view state.
            if (!IsPostBack)
            {
                // Fills every range box with the default bounds, which runRpt treats as "no
                // filter".
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel only closes the window through client script and does not post back.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The sales person range row is shown only when some sales-person licence option
                // is available. runRpt adds the matching filter line under the same test.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
                // The articles-show choice is offered only with the composition licence. Without
                // that licence, ddlArticlesShow keeps whatever value the markup gives it.
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);
                // Without any currency licence option, all three currency rows are hidden.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }
                // The batch and serial-number checkboxes start unchecked and are shown only with
                // the serial-numbers-and-batches licence. AddArticleValues checks that licence
                // again before it adds batch or serial rows.
                cbShowBatches.Checked = false;
                TRShowBatches.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches);
                cbShowSerialNumbers.Checked = false;
                TRShowSerialNumbers.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches);

                // The values are eReportSendTo bytes as text, and ProcessReport converts them
                // back. The printer choice is not offered when the application runs as SaaS.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                // Screen is the default destination.
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                // Focus is placed on the from-date box.
                txtFromDate.Focus();
                // Counter that ProcessReport increments on each run. The number goes into the
                // export call and into the name of the viewer window, so that successive runs from
                // this page open separate windows.
                ViewState["transferencesArticleMovementsWindowID"] = 0;

                // Clears subfamily and sub-subfamily restrictions left in Session by an earlier
                // visit. ApplySubFamilyFilter and ApplySubSubFamilyFilter return early when the
                // CustomQuery key is missing, so after this the help lists start unrestricted.
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // The default period runs from the first of January of the current working date's
                // year to the working date itself. For a working date in June, the range covers
                // January 1st to that June day.
                DateTime currentDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = (new DateTime(currentDate.Year, 1, 1)).ToShortDateString();
                txtToDate.Text = currentDate.ToShortDateString();

                // When a custom layout exists for this company, the choice row is shown with index
                // 1 preselected. runRpt loads the custom file when ddlCustomReport's value equals
                // eYesNo.Yes.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    // Without a custom layout, the hidden row keeps index 0, so the standard
                    // layout is used.
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // The order value 0 means by code and 1 means by designation. runRpt tests only
                // for 0.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)0).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), ((byte)1).ToString()));

                // The AJAX progress image is looked up inside the UpdateProgress template. The
                // null check covers a template without that image.
                HtmlImage ajaxProgressImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgressImage != null)
                {
                    ajaxProgressImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                BFCurrency bfCurrency = new BFCurrency(CompanyDatabase);
                // The local currency code is kept in view state so that later postbacks can put it
                // back into txtCurrencyCode when another currency is not selected.
                this.ViewState["CurrencyCode"] = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called directly with null arguments so that the form size and the export row
                // match the default Screen destination on first display.
                ddlSendTo_SelectedIndexChanged(null, null);

                // The document-type list offers types for all entity kinds, using the company's
                // certification country.
                List<eEntityType> selectableExportEntityTypes = new List<eEntityType> { eEntityType.All };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, selectableExportEntityTypes, false, false);

                // Fills the multi-select currency list whose selection runRpt reads.
                bfReports.FillCurrencySelectOptions(ddlCurrencies);

            }

            // The help-list registrations are repeated on every request and are not kept across
            // postbacks.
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


            // Re-applies the family-based restrictions stored in Session on every postback, so the
            // subfamily and sub-subfamily help lists stay limited to the chosen family and
            // subfamily.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            // Another currency enables the code box and its help list. Any other choice puts the
            // local currency code back from view state, so ViewState["CurrencyCode"] must have
            // been set on the first load.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)eCurrencyToUse.AnotherCurrency)
            {
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                txtCurrencyCode.Text = this.ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }


            // Pressing Escape closes the window, the same as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Startup scripts that initialise the two multi-select lists. They are registered on
            // every request because partial postbacks re-render the lists.
            string sValidationScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", sValidationScript, true);

            string currenciesValidationScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesValidationScript, true);

        }

        #endregion

        #region DataOperations


        /// <summary>
        /// Walks one level below a composition entry. It queries the entries whose parent is
        /// recordComposition, applies the article and family ranges, recurses into child
        /// compositions, and adds every other child as a row through AddArticleValues. The sign,
        /// entity, document text, date, warehouses and terminal of the original line are passed
        /// down unchanged. The recursion goes as deep as the compositions nest.
        /// </summary>
        private void AddArticleValuesFromComponent(DorneTiaDataContext reportCompanyDatabase, cArticleMovement recordComposition, string ReportOperationType, int EntityCode, string FormattedDocumentInfo, DateTime DocumentDate, int sourceWareHouseCode, int targetWareHouseCode, int TerminalCode)
        {
            // Children are found by ParentDocumentDetailCompositionID. BaseQuantity multiplies the
            // child quantity by the parent's total quantity and the unit factor; with Quantity 2,
            // ParentTotalQuantity 3 and UnitAbsoluteValue 1, BaseQuantity is 6. Quantity itself is
            // the child's own quantity. Discounts are zero for components.
            var compositionMovements = from vrcm in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                                       where vrcm.ParentDocumentDetailCompositionID == recordComposition.DocumentDetailCompositionID
                                       select new cArticleMovement
                                       {
                                           // Subfamily and sub-subfamily codes of 0 or null become
                                           // null. Once a subfamily range is applied, such a row
                                           // no longer satisfies the >= and <= comparisons and is
                                           // dropped.
                                           ArticleDesignation = vrcm.ArticleDesignation,
                                           ArticleCode = vrcm.ArticleCode,
                                           ArticleType = (eArticleType)vrcm.ArticleType,
                                           FamilyCode = vrcm.FamilyCode,
                                           FamilyDesignation = vrcm.FamilyDesignation,
                                           SubFamilyCode = vrcm.SubFamilyCode == null ? null : (vrcm.SubFamilyCode == 0 ? null : vrcm.SubFamilyCode),
                                           SubFamilyDesignation = vrcm.SubFamilyDesignation == null ? "" : vrcm.SubFamilyDesignation,
                                           SubSubFamilyCode = vrcm.SubSubFamilyCode == null ? null : (vrcm.SubSubFamilyCode == 0 ? null : vrcm.SubSubFamilyCode),
                                           SubSubFamilyDesignation = vrcm.SubSubFamilyDesignation == null ? "" : vrcm.SubSubFamilyDesignation,
                                           UnitCode = vrcm.UnitCode == null ? "" : vrcm.UnitCode,
                                           Discount1 = 0,
                                           Discount2 = 0,
                                           Quantity = vrcm.Quantity,
                                           Total = vrcm.TotalWithoutTaxes,
                                           BaseQuantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                                           IsComponent = true,
                                           DocumentDetailCompositionID = vrcm.ID
                                       };

            // "" and the long Z string are the default article bounds. Composition entries always
            // pass this filter so that their own children can still be tested further down.
            if (this.articleFromCode != "" || this.articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                compositionMovements = compositionMovements.Where(dsc => dsc.ArticleType == eArticleType.Composition || (string.Compare(dsc.ArticleCode, articleFromCode) >= 0 && string.Compare(dsc.ArticleCode, articleToCode) <= 0));
            }

            // The family bounds are converted from text to integers, so the range boxes must hold
            // digits once they differ from the defaults "0" and "999999".
            if (this.familyFromCode != "0" || this.familyToCode != "999999")
            {
                compositionMovements = compositionMovements.Where(dsc => dsc.ArticleType == eArticleType.Composition || ((dsc.FamilyCode >= Convert.ToInt32(familyFromCode)) && (dsc.FamilyCode <= Convert.ToInt32(familyToCode))));
            }
            // The same pattern is used for the subfamily and sub-subfamily ranges, each skipped at
            // its "0" to "999999" default.
            if (this.subFamilyFromCode != "0" || this.subFamilyToCode != "999999")
            {
                compositionMovements = compositionMovements.Where(dsc => dsc.ArticleType == eArticleType.Composition || ((dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode)) && (dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode))));
            }
            if (this.subSubFamilyFromCode != "0" || this.subSubFamilyToCode != "999999")
            {
                compositionMovements = compositionMovements.Where(dsc => dsc.ArticleType == eArticleType.Composition || ((dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode)) && (dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode))));
            }

            // Each surviving child is either expanded further, if it is itself a composition, or
            // written as a report row.
            foreach (cArticleMovement documentDetailComponent in compositionMovements)
            {
                if (documentDetailComponent.ArticleType == eArticleType.Composition)
                {
                    AddArticleValuesFromComponent(reportCompanyDatabase, documentDetailComponent, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate, sourceWareHouseCode, targetWareHouseCode, TerminalCode);
                }
                else
                {
                    AddArticleValues(reportCompanyDatabase, documentDetailComponent, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate, sourceWareHouseCode, targetWareHouseCode, TerminalCode);
                }
            }
        }

        /// <summary>
        /// Appends the main row for one line or component, then, when asked, a row for each of its
        /// batches and serial numbers. Only the main row carries quantity, base quantity and total.
        /// The batch and serial rows carry zeros there, so sums over the rows count each line once.
        /// </summary>
        private void AddArticleValues(DorneTiaDataContext reportCompanyDatabase, cArticleMovement documentDetailComponent, string ReportOperationType, int EntityCode, string FormattedDocumentInfo, DateTime DocumentDate, int sourceWareHouseCode, int targetWareHouseCode, int TerminalCode)
        {

            // Batch and serial fields are zero or empty on the main row. Quantity, Total and
            // BaseQuantity start at their default zero and receive their signed values just below.
            cArticleMovement articleMovement = new cArticleMovement()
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
                DocumentDate = DocumentDate.ToShortDateString(),

                sourceWareHouseCode = sourceWareHouseCode,
                targetWareHouseCode = targetWareHouseCode,
                TerminalCode = TerminalCode,

                IsBatch = 0,
                ArticleBatchDesignation = "",
                DocumentDetailBatchQuantity = 0,
                DocumentDetailBatchQuantityX = 0,
                DocumentDetailBatchQuantityY = 0,
                DocumentDetailBatchQuantityZ = 0,

                IsComponent = documentDetailComponent.IsComponent,

                ArticleSerialNumberID = 0,
                IsSerialNumber = 0,
                ArticleSerialNumber = ""
            };

            // A "+" line keeps the signs of the source values and a "-" line negates them. For
            // example, Quantity 5 and Total 10 on a "-" line give -5 and -10. Any other operation
            // type leaves the row at zero.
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

            // The main row is added before its batch and serial rows. The stable sort in runRpt
            // keeps that order within an article.
            this.listArticleMovements.Add(articleMovement);
            // Holds the batch designation shown on each batch row.
            string articleBatch;

            // Batch rows need both the checkbox and the serial-numbers-and-batches licence.
            if (cbShowBatches.Checked && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                // Set to empty once before the loop. Each batch whose ArticleBatches row exists
                // overwrites it with that row's designation.
                articleBatch = "";
                // When components are shown, a component's batches are stored per composition
                // entry and are looked up by DocumentDetailCompositionID. Otherwise they are
                // stored per document line and are looked up by DocumentDetailID.
                if (documentDetailComponent.IsComponent && ddlArticlesShow.SelectedValue == ((byte)eArticlesShow.OnlyBaseElements).ToString())
                {
                    foreach (DocumentDetailCompositionBatch batch in from ddcb in reportCompanyDatabase.DocumentDetailCompositionBatches
                                                                     where ddcb.DocumentDetailCompositionID == documentDetailComponent.DocumentDetailCompositionID
                                                                     select ddcb)
                    {
                        // The designation comes from the ArticleBatches row referenced by the
                        // batch.
                        var queryArticleBatch = from ab in reportCompanyDatabase.ArticleBatches
                                                where ab.ID == batch.ArticleBatchID
                                                select ab;

                        if (queryArticleBatch.Any())
                        {
                            articleBatch = queryArticleBatch.First().Designation;
                        }

                        // Batch row: IsBatch is 1 and the batch quantities, including X, Y and Z,
                        // are placed in their own fields, while Quantity, Total and BaseQuantity
                        // stay zero.
                        articleMovement = new cArticleMovement()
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
                            DocumentDate =DocumentDate.ToShortDateString(),

                            IsBatch = 1,
                            ArticleBatchDesignation = articleBatch,
                            DocumentDetailBatchQuantity = batch.Quantity,
                            DocumentDetailBatchQuantityX = batch.QuantityX,
                            DocumentDetailBatchQuantityY = batch.QuantityY,
                            DocumentDetailBatchQuantityZ = batch.QuantityZ,

                            IsComponent = true,

                            Quantity = 0,
                            Total = 0,
                            BaseQuantity = 0,

                            ArticleSerialNumberID = 0,
                            IsSerialNumber = 0,
                            ArticleSerialNumber = ""
                        };

                        // Added right after the main row and any earlier batch rows of the same
                        // entry.
                        this.listArticleMovements.Add(articleMovement);
                    }
                }
                else
                {
                    // Path for ordinary lines, and for component rows when components are not
                    // being shown.
                    foreach (DocumentDetailBatch batch in from ddb in reportCompanyDatabase.DocumentDetailBatches
                                                          where ddb.DocumentDetailID == documentDetailComponent.DocumentDetailID
                                                          select ddb)
                    {
                        var queryArticleBatch = from ab in reportCompanyDatabase.ArticleBatches
                                                where ab.ID == batch.ArticleBatchID
                                                select ab;

                        if (queryArticleBatch.Any())
                        {
                            articleBatch = queryArticleBatch.First().Designation;
                        }

                        // Same batch row as above, but with IsComponent false because it belongs
                        // to an ordinary line.
                        articleMovement = new cArticleMovement()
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
                            DocumentDate = DocumentDate.ToShortDateString(),

                            IsBatch = 1,
                            IsComponent = false,
                            ArticleBatchDesignation = articleBatch,
                            DocumentDetailBatchQuantity = batch.Quantity,
                            DocumentDetailBatchQuantityX = batch.QuantityX,
                            DocumentDetailBatchQuantityY = batch.QuantityY,
                            DocumentDetailBatchQuantityZ = batch.QuantityZ,

                            Quantity = 0,
                            Total = 0,
                            BaseQuantity = 0,

                            ArticleSerialNumberID = 0,
                            IsSerialNumber = 0,
                            ArticleSerialNumber = ""
                        };

                        // Added after the main row of the same line.
                        this.listArticleMovements.Add(articleMovement);
                    }
                }
            }

            // Serial-number rows have the same licence test as batch rows, with their own
            // checkbox.
            if (cbShowSerialNumbers.Checked && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                // The serial numbers come from the composition table when components are shown,
                // and from the document line table otherwise.
                if (documentDetailComponent.IsComponent && ddlArticlesShow.SelectedValue == ((byte)eArticlesShow.OnlyBaseElements).ToString())
                {
                    // Serial numbers recorded against this composition entry.
                    var queryArticleSerialNumber = from asn in reportCompanyDatabase.DocumentDetailCompositionSerialNumbers
                                                   where asn.DocumentDetailCompositionID == documentDetailComponent.DocumentDetailCompositionID
                                                   select asn;

                    foreach (DocumentDetailCompositionSerialNumber articleSerialNumber in queryArticleSerialNumber)
                    {
                        // Serial row: IsSerialNumber is 1 and the number and its ID are filled in,
                        // while the quantities stay zero so that line totals are not doubled.
                        articleMovement = new cArticleMovement()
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
                            DocumentDate = DocumentDate.ToShortDateString(),

                            IsBatch = 0,
                            ArticleBatchDesignation = "",
                            DocumentDetailBatchQuantity = 0,
                            DocumentDetailBatchQuantityX = 0,
                            DocumentDetailBatchQuantityY = 0,
                            DocumentDetailBatchQuantityZ = 0,

                            IsComponent = true,
                            Quantity = 0,
                            Total = 0,
                            BaseQuantity = 0,

                            ArticleSerialNumberID = articleSerialNumber.ID,
                            IsSerialNumber = 1,
                            ArticleSerialNumber = articleSerialNumber.SerialNumber
                        };

                        // Serial rows follow any batch rows of the same entry.
                        this.listArticleMovements.Add(articleMovement);
                    }
                }
                else
                {
                    // Serial numbers recorded against the document line.
                    var queryArticleSerialNumber = from asn in reportCompanyDatabase.DocumentDetailSerialNumbers
                                                   where asn.DocumentDetailID == documentDetailComponent.DocumentDetailID
                                                   select asn;

                    foreach (DocumentDetailSerialNumber articleSerialNumber in queryArticleSerialNumber)
                    {
                        // Same serial row as above, but marked as not a component.
                        articleMovement = new cArticleMovement()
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
                            DocumentDate = DocumentDate.ToShortDateString(),

                            IsBatch = 0,
                            ArticleBatchDesignation = "",
                            DocumentDetailBatchQuantity = 0,
                            DocumentDetailBatchQuantityX = 0,
                            DocumentDetailBatchQuantityY = 0,
                            DocumentDetailBatchQuantityZ = 0,

                            IsComponent = false,
                            Quantity = 0,
                            Total = 0,
                            BaseQuantity = 0,

                            ArticleSerialNumberID = articleSerialNumber.ID,
                            IsSerialNumber = 1,
                            ArticleSerialNumber = articleSerialNumber.SerialNumber
                        };

                        // Appended to the shared list in the query's order.
                        this.listArticleMovements.Add(articleMovement);
                    }
                }
            }
        }
        /// <summary>
        /// Lists the article lines of the closed transfer documents in the chosen range, one row
        /// per line (with its batch and serial-number rows), and runs the report on them.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Clears any message from a previous run before the report is built.
            wucMessagePanel1.ClearMessage();

            // Empty range boxes are given the same broad bounds that BindReport fills in.
            if (String.IsNullOrEmpty(familyFromCode)) familyFromCode = "0";
            if (String.IsNullOrEmpty(familyToCode)) familyToCode = "999999";
            if (String.IsNullOrEmpty(subFamilyFromCode)) subFamilyFromCode = "0";
            if (String.IsNullOrEmpty(subFamilyToCode)) subFamilyToCode = "999999";
            if (String.IsNullOrEmpty(subSubFamilyFromCode)) subSubFamilyFromCode = "0";
            if (String.IsNullOrEmpty(subSubFamilyToCode)) subSubFamilyToCode = "999999";
            // articleFromCode, userFromCode and salesPersonFromCode are left as they are because
            // their default lower bound is already the empty string.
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

            // These helpers are bound to the read-only context passed in, not to CompanyDatabase.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            // Turned on before the loop that formats a document number for every line.
            bfDocument.KeepContentInCache();

            // The report currency is the local currency for InstallationValues. Otherwise it is
            // looked up by the typed code, and its decimals set the value format label further
            // down.
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            Currency reportCurrency = currencyToUse == ReportTools.eCurrencyToUse.InstallationValues ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // The join on Warehouses is an inner join, so a line whose TargetWarehouseID has no
            // warehouse row is left out. The dates form a half-open range [fromDate, toDate). Only
            // transfer documents that are closed and not deleted are read. The orderby fixes the
            // order in which rows enter listArticleMovements.
            var queryDocumentDetail = from vrdd in reportCompanyDatabase.ViewReportDocumentDetails
                                      join targetWarehouse in reportCompanyDatabase.Warehouses on vrdd.TargetWarehouseID equals targetWarehouse.ID
                                      where vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate &&
                                            vrdd.TransactionType == (byte)eTransactionType.Transfer &&
                                            vrdd.IsDeleted == false && vrdd.IsClosed == true
                                      orderby vrdd.DocumentDate, vrdd.DocumentHeaderID, vrdd.SortOrder, vrdd.DocumentDetailID
                                      select new
                                      {
                                          // The warehouse codes are cast to int, a missing entity
                                          // becomes 0 and a missing sales person becomes "". As a
                                          // result, lines without an entity fail any entity range
                                          // whose lower bound is above 0.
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
                                          vrdd.ArticleCode,
                                          vrdd.ArticleDesignation,
                                          vrdd.ArticleType,
                                          vrdd.FamilyCode,
                                          vrdd.FamilyDesignation,
                                          vrdd.SubFamilyCode,
                                          SubFamilyDesignation = vrdd.SubFamilyDesignation == null ? "" : vrdd.SubFamilyDesignation,
                                          vrdd.SubSubFamilyCode,
                                          SubSubFamilyDesignation = vrdd.SubSubFamilyDesignation == null ? "" : vrdd.SubSubFamilyDesignation,
                                          UnitCode = vrdd.UnitCode == null ? "" : vrdd.UnitCode,
                                          vrdd.DiscountPercentage1,
                                          vrdd.DiscountPercentage2,
                                          vrdd.Quantity,
                                          vrdd.UnitAbsoluteValue,
                                          vrdd.TotalWithoutTaxes
                                      };

            #region Apply Filter to Report
            // Each range filter is added only when its pair differs from the defaults. The bounds
            // are parsed once, outside the query expression.
            if (sourceWarehouseFromCode != "0" || sourceWarehouseToCode != "9999")
            {
                int warehouseFrom = Convert.ToInt32(sourceWarehouseFromCode), warehouseTo = Convert.ToInt32(sourceWarehouseToCode);
                queryDocumentDetail = queryDocumentDetail.Where(ds => ds.SourceWarehouseCode >= warehouseFrom && ds.SourceWarehouseCode <= warehouseTo);
            }
            // The target warehouse is filtered by the code taken from the joined Warehouses row.
            if (targetWarehouseFromCode != "0" || targetWarehouseToCode != "9999")
            {
                int warehouseFrom = Convert.ToInt32(targetWarehouseFromCode), warehouseTo = Convert.ToInt32(targetWarehouseToCode);
                queryDocumentDetail = queryDocumentDetail.Where(ds => ds.TargetWarehouseCode >= warehouseFrom && ds.TargetWarehouseCode <= warehouseTo);
            }
            // The terminal range has the same "0" to "9999" defaults as the warehouses.
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                queryDocumentDetail = queryDocumentDetail.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
            }
            // The entity range defaults are "0" and "9999999".
            if (entityFromCode != "0" || entityToCode != "9999999")
            {
                int entityFrom = Convert.ToInt32(entityFromCode), entityTo = Convert.ToInt32(entityToCode);
                queryDocumentDetail = queryDocumentDetail.Where(ds => ds.EntityCode >= entityFrom && ds.EntityCode <= entityTo);
            }
            // Users are compared as text between the from and to logins. "" and "ZZZZZZZZZZ" are
            // the defaults that skip the filter.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                queryDocumentDetail = queryDocumentDetail.Where(ds => String.Compare(ds.UserLogin, userFromCode) >= 0 && String.Compare(ds.UserLogin, userToCode) <= 0);
            }
            // Sales persons are compared as text between the bounds, with "" and "ZZZ" as the
            // defaults.
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                queryDocumentDetail = queryDocumentDetail.Where(ds => String.Compare(ds.SalesPersonCode, salesPersonFromCode) >= 0 && String.Compare(ds.SalesPersonCode, salesPersonToCode) <= 0);
            }

            (List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // The document-type filter is always applied: a line passes only if its type code is
            // in the selected list. The Confirm handler validates that selection before a run
            // starts.
            queryDocumentDetail = queryDocumentDetail.Where(ds => selectedDocumentTypeCodes.valuesList.Contains(ds.DocumentTypeCode));

            (List<string> valuesList, bool isAllSelected) selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            // The currency filter is skipped when every currency is selected.
            if (selectedCurrencyCodes.isAllSelected == false)
            {
                queryDocumentDetail = queryDocumentDetail.Where(ds => selectedCurrencyCodes.valuesList.Contains(ds.CurrencyCode));
            }

            // With components shown, composition lines pass the article and family ranges so that
            // their components can still be tested against them.
            bool showComponents = articlesShow == ReportTools.eArticlesShow.OnlyBaseElements;
            // The article range uses text comparison, so codes compare character by character.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                queryDocumentDetail = queryDocumentDetail.Where(ds => (showComponents && ds.ArticleType == (byte)eArticleType.Composition) ||
                                                                      (String.Compare(ds.ArticleCode, articleFromCode) >= 0 && String.Compare(ds.ArticleCode, articleToCode) <= 0));
            }
            // The family range is parsed to int and compared with FamilyCode. With showComponents,
            // composition lines are let through as explained above.
            if (familyFromCode != "0" || familyToCode != "999999")
            {
                int familyFrom = Convert.ToInt32(familyFromCode), familyTo = Convert.ToInt32(familyToCode);
                queryDocumentDetail = queryDocumentDetail.Where(ds => (showComponents && ds.ArticleType == (byte)eArticleType.Composition) ||
                                                                      (ds.FamilyCode >= familyFrom && ds.FamilyCode <= familyTo));
            }
            // Subfamily and sub-subfamily ranges follow the same rule. A line whose code is null
            // fails a range once the range is applied.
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

            // Rows from any earlier run on this page object are discarded.
            listArticleMovements.Clear();
            // ToList runs the main query once, before the loop issues its own queries for headers,
            // compositions, batches and serial numbers.
            foreach (var record in queryDocumentDetail.ToList())
            {
                // For tare lines the sign is swapped, so they count against the totals.
                string ReportOperationType = record.ReportOperationType;
                if (record.IsTare)
                {
                    // For example, a tare line stored as "+" is added as "-".
                    ReportOperationType = record.ReportOperationType == "+" ? "-" : "+";
                }

                // Single requires exactly one header with this ID. If there are none, or more than
                // one, it throws, and ProcessReport logs the failure.
                DocumentHeader documentHeader = reportCompanyDatabase.DocumentHeaders.Single(dh => dh.ID == record.DocumentHeaderID);
                // The Document column is the type code, a space, and the number in the country's
                // display format.
                string FormattedDocumentInfo = String.Format("{0} {1}", record.DocumentTypeCode, bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader));

                // Composition lines are expanded only when OnlyBaseElements is chosen. Otherwise
                // they are reported as one ordinary line.
                if (showComponents && record.ArticleType == (byte)eArticleType.Composition)
                {
                    // The first level of components of the line; AddArticleValuesFromComponent
                    // goes down the nested levels.
                    var queryComposition = from vrddc in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                                           where vrddc.DocumentDetailID == record.DocumentDetailID && vrddc.ParentDocumentDetailCompositionID == null
                                           select new cArticleMovement
                                           {
                                               // Top-level components: Quantity is the component
                                               // quantity times the parent total quantity, and
                                               // BaseQuantity also applies the unit factor. With 2,
                                               // 3 and 0.5 this gives Quantity 6 and BaseQuantity
                                               // 3. Total is the view's TotalWithoutTaxes as
                                               // stored, with no currency conversion on this path.
                                               ArticleDesignation = vrddc.ArticleDesignation,
                                               ArticleCode = vrddc.ArticleCode,
                                               ArticleType = (eArticleType)vrddc.ArticleType,
                                               FamilyCode = vrddc.FamilyCode,
                                               FamilyDesignation = vrddc.FamilyDesignation,
                                               SubFamilyCode = vrddc.SubFamilyCode == 0 ? null : vrddc.SubFamilyCode,
                                               SubFamilyDesignation = vrddc.SubFamilyDesignation == null ? "" : vrddc.SubFamilyDesignation,
                                               SubSubFamilyCode = vrddc.SubSubFamilyCode == 0 ? null : vrddc.SubSubFamilyCode,
                                               SubSubFamilyDesignation = vrddc.SubSubFamilyDesignation == null ? "" : vrddc.SubSubFamilyDesignation,
                                               UnitCode = vrddc.UnitCode == null ? "" : vrddc.UnitCode,
                                               Discount1 = 0,
                                               Discount2 = 0,
                                               Quantity = vrddc.Quantity * vrddc.ParentTotalQuantity,
                                               Total = vrddc.TotalWithoutTaxes,
                                               BaseQuantity = vrddc.Quantity * vrddc.ParentTotalQuantity * vrddc.UnitAbsoluteValue,
                                               IsComponent = true,
                                               DocumentDetailID = vrddc.DocumentDetailID,
                                               DocumentDetailCompositionID = vrddc.ID
                                           };

                    // The ranges are applied to the components as AddArticleValuesFromComponent
                    // applies them to the nested levels.
                    if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                    {
                        // Composition components pass so that their children can be filtered in
                        // AddArticleValuesFromComponent.
                        queryComposition = queryComposition.Where(dsc => dsc.ArticleType == eArticleType.Composition || (String.Compare(dsc.ArticleCode, articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, articleToCode) <= 0));
                    }
                    // The family bounds are parsed once here, outside the query expression.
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

                    // ToList fetches the components before the recursion issues queries of its
                    // own.
                    foreach (cArticleMovement component in queryComposition.ToList())
                    {
                        if (component.ArticleType == eArticleType.Composition)
                        {
                            // A nested composition is expanded further. All other components
                            // become rows with the line's sign and document data.
                            AddArticleValuesFromComponent(reportCompanyDatabase, component, ReportOperationType, record.EntityCode, FormattedDocumentInfo, record.DocumentDate, record.SourceWarehouseCode, record.TargetWarehouseCode, record.TerminalCode);
                        }
                        else
                        {
                            AddArticleValues(reportCompanyDatabase, component, ReportOperationType, record.EntityCode, FormattedDocumentInfo, record.DocumentDate, record.SourceWarehouseCode, record.TargetWarehouseCode, record.TerminalCode);
                        }
                    }
                }
                else
                {
                    // Values are shown in the report's currency.
                    Currency documentCurrency = bfCurrency.GetCurrencyInfo(record.DocumentCurrencyID);
                    // An ordinary line becomes one row. BaseQuantity is Quantity times
                    // UnitAbsoluteValue, so 4 units with a unit value of 12 give 48. Total is
                    // converted from the document currency to the report currency with document
                    // rounding and the purchase price type, and the line's triangulation price is
                    // passed for both price arguments.
                    AddArticleValues(reportCompanyDatabase,
                                     new cArticleMovement
                                     {
                                         DocumentDetailID = record.DocumentDetailID,
                                         ArticleType = (eArticleType)record.ArticleType,
                                         ArticleCode = record.ArticleCode,
                                         ArticleDesignation = record.ArticleDesignation,
                                         FamilyCode = record.FamilyCode,
                                         FamilyDesignation = record.FamilyDesignation,
                                         SubFamilyCode = record.SubFamilyCode == 0 ? null : record.SubFamilyCode,
                                         SubFamilyDesignation = record.SubFamilyDesignation,
                                         SubSubFamilyCode = record.SubSubFamilyCode == 0 ? null : record.SubSubFamilyCode,
                                         SubSubFamilyDesignation = record.SubSubFamilyDesignation,
                                         UnitCode = record.UnitCode,
                                         Discount1 = (decimal)record.DiscountPercentage1,
                                         Discount2 = (decimal)record.DiscountPercentage2,
                                         Quantity = record.Quantity,
                                         BaseQuantity = record.Quantity * record.UnitAbsoluteValue,
                                         Total = bfCalculation.ConvertCurrency(documentCurrency, record.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase,
                                                                               record.TriangulationCurrencyPrice, record.TriangulationCurrencyPrice),
                                         IsComponent = false
                                     },
                                     ReportOperationType, record.EntityCode, FormattedDocumentInfo, record.DocumentDate, record.SourceWarehouseCode, record.TargetWarehouseCode, record.TerminalCode);
                }
            }

            // Load layout
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == (byte)eYesNo.Yes));
            // The printer name on the report document is cleared before the data is bound.
            rpt.Document.Printer.PrinterName = "";

            // The sort is stable, so the movements of one article keep their date order and each
            // line keeps its batch and serial-number rows right after it.
            bool orderByCode = Convert.ToByte(ddlOrder.SelectedValue) == 0;
            // When rows are not grouped by family, OrderBy with a constant key only turns the list
            // into an IOrderedEnumerable. The ThenBy below then sorts by article code or
            // designation alone. Within equal keys, the rows keep the date order of the query.
            IOrderedEnumerable<cArticleMovement> orderedRows = groupedByFamily
                ? (orderByCode
                    ? listArticleMovements.OrderBy(l => l.FamilyCode).ThenBy(l => l.SubFamilyCode ?? 0).ThenBy(l => l.SubSubFamilyCode ?? 0)
                    : listArticleMovements.OrderBy(l => l.FamilyDesignation).ThenBy(l => l.SubFamilyDesignation).ThenBy(l => l.SubSubFamilyDesignation))
                : listArticleMovements.OrderBy(l => 0);
            // The sorted rows are copied into a list that becomes the report's data source.
            rpt.DataSource = (orderByCode ? orderedRows.ThenBy(l => l.ArticleCode) : orderedRows.ThenBy(l => l.ArticleDesignation)).ToList();
            // Restart is called after the data source is set and before the labels and the run.
            rpt.Restart();

            // Apply resource
            ResourceTools.SetResource(Resource, rpt);

            // Apply constant fields
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            // The print time is taken from the server clock when the report is built.
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The layout receives the grouping flag as the text "True" or "False", and the
            // articles-show choice as its byte value.
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByFamily", groupedByFamily.ToString());
            // The quantity format follows the configured number of quantity decimals. The value
            // format follows the report currency's document decimals.
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblArticlesShow", Convert.ToByte(articlesShow).ToString());

            // Apply dynamic fields
            ReportMethod.ClearDynamicQuery();
            // Each AddDynamicQuery adds one line that describes a filter, using the effective
            // values after the defaults have been filled in.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSourceWarehouseFromCode") + " " + sourceWarehouseFromCode + " " + Resource.GetString("ReportSourceWarehouseToCode") + " " + sourceWarehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportTargetWarehouseFromCode") + " " + targetWarehouseFromCode + " " + Resource.GetString("ReportTargetWarehouseToCode") + " " + targetWarehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromEntity") + " " + entityFromCode + " " + Resource.GetString("ReportToEntity") + " " + entityToCode);
            // The selected document types are listed through bfReports.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            // The sales person line appears only when the sales-person licence option is
            // available, as for the form row.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }
            // The currency lines appear only when a currency licence option is available. They
            // show either the local-currency label or the typed code.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.valuesList));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == ReportTools.eCurrencyToUse.InstallationValues ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByFamily") + " : " + (groupedByFamily ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            // The line states whether the rows are ordered by code or by designation.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + (orderByCode ? Resource.GetString("ReportOrderByCode") : Resource.GetString("ReportOrderByDesignation")));
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition))
            {
                // The articles-show line is added only with the composition licence.
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesShowOnly") + " : " + (articlesShow == ReportTools.eArticlesShow.ArticlesOnly ? Resource.GetString("ReportArticles") : Resource.GetString("ReportArticlesComposition")));
            }

            // We warn the user if the database in use was a read only one.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                // This line is added only when the context passed in is a read-only database.
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            // The collected lines are written into the report before Run.
            ReportMethod.ApplyDynamicQuery(rpt);
            // The report is built from the bound list.
            rpt.Run(false);
        }
        #endregion

        #region ButtonsAndControlsEventHandler

        /// <summary>
        /// A run starts only for Confirm and only when both multi-select lists pass validation. It
        /// shows the progress box, captures the request and hands ProcessReport to
        /// Global.CallMethodInANewThread.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm" && bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies))
            {
                // The progress box is shown with the Confirm command substituted into its script.
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                PageRequest = this.Page.Request;
                // ProcessReport reads the form controls and updates the progress box from the
                // thread it is given.
                Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
            }
        }

        /// <summary>
        /// Drives one run. It reports progress step 0 of 2, copies the form into the page fields,
        /// builds the report, reports step 1, prints or exports, and then closes the progress box,
        /// running the viewer script after an export. A failure in the build or in the output is
        /// logged and shown as an error state instead.
        /// </summary>
        private void ProcessReport()
        {
            string WindowScript = "";
            // Step 0 of 2: preparing.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // An unreadable from date falls back to the lowest SQL date. An unreadable to date
            // falls back to one day before the highest SQL date, so adding one day for the
            // exclusive bound stays within the SQL range.
            fromDate = (WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value)).Value;
            toDate = (WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1))).Value.AddDays(1);

            // The range texts are copied into the fields before runRpt, which reads these fields
            // and not the boxes.
            familyFromCode = txtFromFamilyCode.Text;
            familyToCode = txtToFamilyCode.Text;
            subFamilyFromCode = txtFromSubFamilyCode.Text;
            subFamilyToCode = txtToSubFamilyCode.Text;
            subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = txtToSubSubFamilyCode.Text;
            articleFromCode = txtArticleFromCode.Text;
            articleToCode = txtArticleToCode.Text;
            sourceWarehouseFromCode = txtSourceWarehouseFromCode.Text;
            sourceWarehouseToCode = txtSourceWarehouseToCode.Text;
            targetWarehouseFromCode = txtTargetWarehouseFromCode.Text;
            targetWarehouseToCode = txtTargetWarehouseToCode.Text;
            entityFromCode = txtEntityFromCode.Text;
            entityToCode = txtEntityToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;

            // The currency choice, the articles-show choice and the grouping are also taken from
            // the form here.
            currencyToUse = (ReportTools.eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;

            articlesShow = (ReportTools.eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);
            groupedByFamily = cbGroupedByFamily.Checked;

            // The counter is raised before the run. The new number is used for the export and for
            // the viewer window name.
            ViewState["transferencesArticleMovementsWindowID"] = (int)ViewState["transferencesArticleMovementsWindowID"] + 1;

            // The read-only database is chosen by the chosen end day, which is toDate minus the
            // day added above.
            DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(this.toDate.AddDays(-1));

            // The exception is kept rather than thrown, so the error can be logged and shown in
            // the progress box.
            Exception ex = null;
            try
            {
                runRpt(reportCompanyDatabase);
            }
            catch (Exception fEx)
            {
                ex = fEx;
            }

            // Step 1 of 2: printing or exporting.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (ex == null)
            {
                Exception ex1 = null;
                // Printer output goes to the terminal's report printer. Every other destination
                // goes through exportRpt with the chosen document format and zoom.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    ex1 = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    ex1 = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                                                (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports,
                                                rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["transferencesArticleMovementsWindowID"]);

                    if (ex1 == null)
                    {
                        // After a successful export, the script opens the exported file in a
                        // window named after the report and the run counter.
                        WindowScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + this.report + ViewState["transferencesArticleMovementsWindowID"], "|" + "TransferencesArticleMovementsReport",
                                                                                                             ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                // The report and its helper are released here whether or not the output failed.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // An output failure is logged with the captured request. The progress box then
                // shows a printing or a running error, depending on the destination.
                if (ex1 != null)
                {
                    LogTools.Add(Web.LogTools.eType.FatalError, ex1.Message, Global.GetFormatedException(ex1, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else
            {
                // A failure while building the report is logged, and the box shows the running
                // error.
                LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }


            // A window script exists only after a successful export. In that case the box runs it
            // and closes. Otherwise it just closes.
            if (!string.IsNullOrEmpty(WindowScript))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, WindowScript);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "");
            }
        }
        #endregion

        #region FilterEventHandlers

        /// <summary>
        /// A change to the from-family code copies it into the to-family box, so that a single
        /// family is selected. Then the subfamily state is rebuilt and the focus moves to the to
        /// box.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        /// <summary>
        /// A change to the to-family code rebuilds the subfamily state for the new pair.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
            {
                txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// A family is looked up only when the from and to family codes are equal and not empty.
        /// Only then are the subfamily boxes enabled and their help lists restricted to that family
        /// through Session. In every case, the subfamily and sub-subfamily texts are emptied and
        /// the sub-subfamily boxes are disabled. runRpt later turns the emptied texts into the "0"
        /// to "999999" defaults.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            //preenche a informação da família, caso exista
            Family family = null;
            // The match is on the code's text, so "07" does not find family 7.
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                var queryFamily = from f in CompanyDatabase.Families
                                  where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                                  select f;
                if (queryFamily.Any())
                {
                    family = queryFamily.First();
                }
            }

            //preenche as info de subfamília e limpa a seleção de subsubfamílias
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

            // The four Session keys are written together, and ApplySubFamilyFilter reads them on
            // this request and on later postbacks.
            if (family != null)
            {
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString(
                    "ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation
                );

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString(
                    "ReportFamilyFilterToSubFamilyCodeHelp", family.Designation
                );
                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Copies the stored subfamily restriction and title into both help lists and refreshes
        /// them. Only the from key is checked, because ChangedFamilyFilter writes all four keys
        /// together and Page_Load removes them together.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
            {
                return;
            }

            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();

            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

        /// <summary>
        /// A change to the from-subfamily code copies it into the to box, then rebuilds the
        /// sub-subfamily state.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }

        /// <summary>
        /// A change to the to-subfamily code rebuilds the sub-subfamily state for the new pair.
        /// </summary>
        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
            {
                txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// The family is taken from the from-family text alone. A subfamily is looked up only when
        /// that family exists and the from and to subfamily codes are equal and not empty, and it
        /// is matched by code within that family. The sub-subfamily boxes are enabled only when a
        /// subfamily is found, and their texts are always emptied.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            Family family = null;
            SubFamily subFamily = null;

            var queryFamily = from f in CompanyDatabase.Families
                              where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                              select f;
            if (queryFamily.Any())
            {
                family = queryFamily.First();
            }

            //preenche a informação da subfamília, caso exista
            if (family != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                var querySubFamily = from sf in CompanyDatabase.SubFamilies
                                     where sf.Code.ToString() == txtFromSubFamilyCode.Text &&
                                     sf.FamilyID == family.ID
                                     select sf;

                if (querySubFamily.Any())
                {
                    subFamily = querySubFamily.First();
                }
            }

            //preenche a info da subsubfamília e se é visivel ou nao
            txtFromSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListFromSubSubFamilyCode.Visible = subFamily != null;
            txtToSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListToSubSubFamilyCode.Visible = subFamily != null;

            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            // The help-list titles name both the family and the subfamily designations, and the
            // restriction is on SubFamilyID.
            if (subFamily != null)
            {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString(
                    "ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation
                );

                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString(
                    "ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation
                );
                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Mirrors ApplySubFamilyFilter for the sub-subfamily help lists, using the keys written by
        /// ChangedSubFamilyFilter.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
            {
                return;
            }

            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();

            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// A change to the from-sub-subfamily code copies it into the to box. There is no level
        /// below to rebuild.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }
        #endregion


        #region ReportParameters
        /// <summary>
        /// Passes the 640 by 560 form size, the report identity and the chosen destination to
        /// SetReportsFormWindowSize, along with the export row and the format list by reference.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(
               640, 560, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
               ref exportRow, ref ddlDocType, ReportMethod, panelFormFields
            );
        }

        /// <summary>
        /// These defaults are the same sentinel values that runRpt compares with to skip a filter
        /// and fills into empty boxes. A change here needs the same change in runRpt and in
        /// AddArticleValuesFromComponent, or filters stop being skipped.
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

        #region Private class


        /// <summary>
        /// One report row. It is a main row with the signed quantity, base quantity and total, or a
        /// batch row (IsBatch 1) or a serial-number row (IsSerialNumber 1) whose quantity, base
        /// quantity and total are zero.
        /// </summary>
        private class cArticleMovement
        {
            /// <summary>
            /// The ID of the composition entry. It is used to find child entries and the batches
            /// and serial numbers of components.
            /// </summary>
            public int DocumentDetailCompositionID;
            /// <summary>
            /// The ID of the document line. It is used to find the batches and serial numbers of
            /// ordinary lines.
            /// </summary>
            public int DocumentDetailID;
            /// <summary>
            /// Tells composition entries apart from other articles in the filters and in the
            /// recursion.
            /// </summary>
            public eArticleType ArticleType;

            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            /// <summary>
            /// Null when the line has no subfamily (code 0). The sort treats null as 0.
            /// </summary>
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public string UnitCode { get; set; }
            public decimal Discount1 { get; set; }
            public decimal Discount2 { get; set; }
            /// <summary>
            /// Quantity and BaseQuantity are doubles, while Total is a decimal in the report
            /// currency for ordinary lines.
            /// </summary>
            public double Quantity { get; set; }
            public double BaseQuantity { get; set; }
            public decimal Total { get; set; }
            public int EntityCode { get; set; }
            public string Document { get; set; }
            /// <summary>
            /// Stored as short-date text. Sorting relies on the query order, not on this text.
            /// </summary>
            public string DocumentDate { get; set; }
            public int sourceWareHouseCode { get; set; }
            public int targetWareHouseCode { get; set; }
            public int TerminalCode { get; set; }
            public bool IsComponent { get; set; }
            /// <summary>
            /// These are 0/1 flags that the layout uses to tell batch and serial rows from main
            /// rows.
            /// </summary>
            public int IsBatch { get; set; }
            public string ArticleBatchDesignation { get; set; }
            public double DocumentDetailBatchQuantity { get; set; }
            public double DocumentDetailBatchQuantityX { get; set; }
            public double DocumentDetailBatchQuantityY { get; set; }
            public double DocumentDetailBatchQuantityZ { get; set; }
            public int ArticleSerialNumberID { get; set; }
            public int IsSerialNumber { get; set; }
            public string ArticleSerialNumber { get; set; }
        }
    }
    #endregion
}
