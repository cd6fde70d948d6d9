/*
 * Builds a report of supplier order totals per article. The page collects date, code-range,
 * multi-select and grouping options, and on Confirm hands ProcessReport to
 * Global.CallMethodInANewThread while a progress box is shown. ProcessReport copies the control
 * values into page fields, and runRpt reads the closed supplier order lines that pass those
 * filters. AddArticleValues and AddArticleValuesFromComponent fold each line, or each leaf
 * component of a composition, into one cArticleMovement row per article, which is sorted, bound to
 * an ActiveReports layout and run before ProcessReport prints or exports it. The family,
 * sub-family and sub-sub-family pickers are chained: a lower level is enabled only once the level
 * above is narrowed to one existing code, and its help-list queries are kept in Session so every
 * postback can reapply them.
 */
using DataDynamics.ActiveReports.Document;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;
using Unit = DorneTia.Unit;

namespace Web.MReports.Transactions
{
    public partial class OrdersSuppliersArticleTotals : WebUIBasePage
    {
        #region Implementation of WebUIBasePage Members
        /// <summary>
        /// Returned to WebUIBasePage as this page's option identifier.
        /// </summary>
        public override string PageOptionID { get { return "reportTransactionsOrdersSuppliersArticleTotals"; } }
        #endregion
        #region Implementation of WebUIBasePage Events
        #region Load

        /// <summary>
        /// Runs before Page_Load, so the multi-select assets and the Confirm handler are in place
        /// before postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The multi-select CSS and script back the document type, currency and shipping type
            // lists, which Page_Load initialises with startup scripts.
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            // Confirm clicks reach wucButton_OnCommand; Cancel has no server handler and only runs
            // the close script set in Page_Load.
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            // Registers the client function for the progress box with its localised title;
            // wucButton_OnCommand later starts it with the command name.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// The block inside the IsPostBack test runs once to set defaults; everything after it runs
        /// on every request, because help-list bindings, the currency field state and the startup
        /// scripts must be restored after each postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // bfReports is a plain field, so it does not survive between requests and is rebuilt
            // against the company database each time.
            bfReports = new BFReports(this.CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                // BindReport fills the code ranges with the same wide defaults that runRpt treats
                // as no filter.
                BindReport();

                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                // Cancel only runs the window close script.
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // Sales person and article-composition rows are shown only when the licence has
                // the matching option; hidden rows keep their controls' default values, which
                // ProcessReport still reads.
                this.TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionSalesPerson });
                this.TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);

                // Without the transaction currencies option all three currency rows are hidden.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionCurrencies }))
                {
                    this.TRCurrencyCode.Visible = false;
                    this.TRCurrencyToUse.Visible = false;
                    this.TRCurrency.Visible = false;
                }

                // The item values 0, 1 and 2 are cast to eReportSendTo in
                // ddlSendTo_SelectedIndexChanged and ProcessReport; the printer choice is not
                // offered when the application runs as SaaS.
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), "0"));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), "1"));
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), "2"));
                this.ddlSendTo.SelectedValue = "0";

                // Document types are limited to those for suppliers in the company's certification
                // country.
                bfReports.FillShippingTypesSelectOptions(this.ddlShippingTypes);
                bfReports.FillDocumentTypesSelectOptions(this.ddlDocumentType, CurrentSession.CompanyCertificationCountry, new List<eEntityType>() { eEntityType.Supplier }, false, false);
                bfReports.FillCurrencySelectOptions(this.ddlCurrencies);

                this.txtFromDate.Focus();

                // Counter that ProcessReport raises on each run and appends to the report window
                // name, e.g. ViewReportOrdersSuppliersArticleTotals1 for the first run and ...2
                // for the second.
                this.ViewState["ordersSuppliersArticleTotalsWindowID"] = 0;

                // Clears the sub-family and sub-sub-family help-list settings an earlier visit
                // left in Session; otherwise ApplySubFamilyFilter and ApplySubSubFamilyFilter
                // would reapply them on this fresh page.
                this.Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                this.Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                this.Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                this.Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");
                this.Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                this.Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                this.Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                this.Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // The default period runs from 1 January of the working date's year to the working
                // date itself, e.g. a working date of 15 March gives 1 January to 15 March of that
                // year.
                DateTime workingDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                this.txtFromDate.Text = new DateTime(workingDate.Year, 1, 1).ToShortDateString();
                this.txtToDate.Text = workingDate.ToShortDateString();

                // When the company has its own version of this report file, the custom-report
                // choice is shown and preselected at index 1; runRpt loads the custom layout when
                // the selected value is 1.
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

                // Value 0 sorts the rows by article code and 1 by designation; runRpt tests for
                // "1" and treats anything else as code order.
                this.ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), "0"));
                this.ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), "1"));

                // FindControl returns null when the progress template has no AjaxProgress image,
                // and that case is skipped.
                HtmlImage ajaxProgress = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null)
                    ajaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // The local currency code is kept in ViewState because every request puts it back
                // into txtCurrencyCode while local currency is chosen.
                this.ViewState["CurrencyCode"] = new BFCurrency(this.CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called directly so the window size and export row match the initially selected
                // output.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Each code text box is linked to its help list on every request, postbacks included.
            RegisterTextboxHelp(this.txtFromFamilyCode, this.wucHLFromFamilyCode);
            RegisterTextboxHelp(this.txtToFamilyCode, this.wucHLToFamilyCode);
            RegisterTextboxHelp(this.txtFromSubFamilyCode, this.wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(this.txtToSubFamilyCode, this.wucHelpListToSubFamilyCode);
            RegisterTextboxHelp(this.txtFromSubSubFamilyCode, this.wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(this.txtToSubSubFamilyCode, this.wucHelpListToSubSubFamilyCode);
            RegisterTextboxHelp(this.txtArticleFromCode, this.wucArticleHelpListFromCode);
            RegisterTextboxHelp(this.txtArticleToCode, this.wucArticleHelpListToCode);
            RegisterTextboxHelp(this.txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(this.txtWarehouseToCode, this.wucWarehouseHelpListToCode);
            RegisterTextboxHelp(this.txtSupplierFromCode, this.wucSupplierHelpListFromCode);
            RegisterTextboxHelp(this.txtSupplierToCode, this.wucSupplierHelpListToCode);
            RegisterTextboxHelp(this.txtUserFrom, this.wucUserHelpListFrom);
            RegisterTextboxHelp(this.txtUserTo, this.wucUserHelpListTo);
            RegisterTextboxHelp(this.txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(this.txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(this.txtCurrencyCode, this.wucCurrencyHelpListCode);

            // Reapplies the help-list queries held in Session, since the controls do not keep them
            // between requests; each call returns at once when no query has been stored yet.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            // Value 1 lets the user type or pick a report currency; any other value locks the
            // field to the local currency code, overwriting whatever was typed.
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

            // Escape runs the same close script as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // The multi-select startup scripts are registered on every request so the three lists
            // are set up again after each postback.
            string documentTypesScript = bfReports.GetDropdownListClientScript(this.ddlDocumentType);
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", documentTypesScript, true);
            string currenciesScript = bfReports.GetDropdownListClientScript(this.ddlCurrencies);
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", currenciesScript, true);
            string shippingTypesScript = bfReports.GetDropdownListClientScript(this.ddlShippingTypes);
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", shippingTypesScript, true);
        }

        #endregion
        #region Controls Events
        #region Filter

        /// <summary>
        /// Copying the from-code into the to-code turns one entry into a single-family range, which
        /// is what ChangedFamilyFilter needs to enable the sub-family fields.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;

            ChangedFamilyFilter();

            this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Changing only the upper bound also re-evaluates the sub-family fields, so widening the
        /// range disables them again.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
                this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Enables the sub-family fields only when both family bounds hold the same non-empty code
        /// that matches an existing family, e.g. 12 to 12; a range such as 12 to 15, or an unknown
        /// code, disables them. Every change clears the sub-family and sub-sub-family entries and
        /// disables the sub-sub-family level, since they belonged to the earlier family.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            Family familyFrom = null;

            if (this.txtFromFamilyCode.Text.Length > 0 && this.txtFromFamilyCode.Text == this.txtToFamilyCode.Text)
            {
                // The code is compared as text after ToString, so an entry such as 012 does not
                // match family 12.
                var resultFamily = this.CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == this.txtFromFamilyCode.Text);

                if (resultFamily.Any())
                    familyFrom = resultFamily.First();
            }

            this.txtFromSubFamilyCode.Enabled = (familyFrom != null);
            this.wucHelpListFromSubFamilyCode.Visible = (familyFrom != null);

            this.txtToSubFamilyCode.Enabled = (familyFrom != null);
            this.wucHelpListToSubFamilyCode.Visible = (familyFrom != null);

            this.txtFromSubFamilyCode.Text = "";
            this.txtToSubFamilyCode.Text = "";
            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";
            this.txtFromSubSubFamilyCode.Enabled = false;
            this.wucHelpListFromSubSubFamilyCode.Visible = false;
            this.txtToSubSubFamilyCode.Enabled = false;
            this.wucHelpListToSubSubFamilyCode.Visible = false;

            // The sub-family help lists are limited to the chosen family by a FamilyID query and
            // titled with its designation; the values go to Session so Page_Load can reapply them
            // on later requests.
            if (familyFrom != null)
            {
                this.Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", familyFrom.ID);
                this.Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", familyFrom.Designation);

                this.Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", familyFrom.ID);
                this.Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", familyFrom.Designation);

                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Copies the sub-family query and title from Session into both help lists and refreshes
        /// them; nothing changes until ChangedFamilyFilter has stored a query. It reads the title
        /// keys whenever the query key is set, as ChangedFamilyFilter writes all four together.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (this.Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null) return;

            this.wucHelpListFromSubFamilyCode.CustomQuery = this.Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubFamilyCode.TitleOrResourceID = this.Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubFamilyCode.Update();

            this.wucHelpListToSubFamilyCode.CustomQuery = this.Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubFamilyCode.TitleOrResourceID = this.Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubFamilyCode.Update();
        }

        /// <summary>
        /// Same single-code shortcut as for families, one level down.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;

            ChangedSubFamilyFilter();

            this.txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
                this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Looks up the family from the from-code only, then enables the sub-sub-family fields when
        /// both sub-family bounds hold the same code and that code exists within the family, e.g.
        /// family 12 with sub-family 3 to 3. The sub-family lookup matches both code and FamilyID,
        /// so a sub-family code is searched inside the chosen family only.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            Family family = null;
            SubFamily subFamily = null;

            var resultFamily = this.CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == this.txtFromFamilyCode.Text);

            if (resultFamily.Any())
                family = resultFamily.First();

            if (family != null &&
                this.txtFromSubFamilyCode.Text.Length > 0 && this.txtFromSubFamilyCode.Text == this.txtToSubFamilyCode.Text)
            {
                var resultSubFamily = this.CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == this.txtFromSubFamilyCode.Text && sf.FamilyID == family.ID);

                if (resultSubFamily.Any())
                    subFamily = resultSubFamily.First();
            }

            this.txtFromSubSubFamilyCode.Enabled = (subFamily != null);
            this.wucHelpListFromSubSubFamilyCode.Visible = (subFamily != null);

            this.txtToSubSubFamilyCode.Enabled = (subFamily != null);
            this.wucHelpListToSubSubFamilyCode.Visible = (subFamily != null);

            // Both sub-sub-family entries are cleared on every change, whether or not the new
            // sub-family exists.
            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";

            if (subFamily != null)
            {
                // The sub-sub-family help lists are limited by a SubFamilyID query and titled with
                // both the family and the sub-family designation.
                this.Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                this.Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);

                this.Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                this.Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);

                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Same as ApplySubFamilyFilter, for the sub-sub-family help lists and their Session keys.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (this.Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null) return;

            this.wucHelpListFromSubSubFamilyCode.CustomQuery = this.Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubSubFamilyCode.TitleOrResourceID = this.Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubSubFamilyCode.Update();

            this.wucHelpListToSubSubFamilyCode.CustomQuery = this.Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubSubFamilyCode.TitleOrResourceID = this.Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Only copies the bound; there is no lower level to enable.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;

            this.txtToSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// Resizes the form to 640 by 580 and passes the report's content type, company number,
        /// name and chosen output, with the export row and document type list by reference;
        /// Page_Load calls it with null arguments, which it does not read.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(640, 580, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, this.report, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), ref this.exportRow, ref this.ddlDocType, this.ReportMethod, this.panelFormFields);
        }
        #endregion
        #region Confirm

        /// <summary>
        /// Only the Confirm command starts a run, and only when all three multi-select lists pass
        /// SelectionIsValid with their validators; otherwise nothing is started.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                //Validate dropdown lists
                if (bfReports.SelectionIsValid(this.ddlDocumentType, this.cvDocumentTypes) &&
                    bfReports.SelectionIsValid(this.ddlCurrencies, this.cvCurrencies) &&
                    bfReports.SelectionIsValid(this.ddlShippingTypes, this.cvShippingTypes)
                    )
                {
                    // The progress box script is registered before the work is handed off, so the
                    // client shows it when this postback returns; ProcessReport then updates it
                    // through ProgressBox.SetInfo.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);
                    // The request is kept so ProcessReport can pass it to
                    // Global.GetFormatedException when it logs an error.
                    this.PageRequest = Page.Request;
                    // ProcessReport is handed to Global.CallMethodInANewThread rather than called
                    // here.
                    Global.CallMethodInANewThread(ProcessReport);
                }
            }
        }

        /// <summary>
        /// Copies every filter from the controls into page fields, runs the report, then prints or
        /// exports it. Progress moves from step 0 to 2 of 2. A failure in runRpt, or in printing or
        /// exporting, is logged as a fatal error, the progress box switches to its error state with
        /// a localised message, and the method returns without opening anything.
        /// </summary>
        private void ProcessReport()
        {
            string errorOpenFunctionScript = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // The end is stored as the day after the entered date and used as an exclusive bound,
            // so 31/12 becomes 01/01 of the next year and every time on 31/12 is included. The
            // second arguments are the SQL minimum, and the SQL maximum less one day so that
            // adding the day back stays inside SQL's date range.
            this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtFromDate.Text, System.Data.SqlTypes.SqlDateTime.MinValue.Value).Value;
            this.toDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtToDate.Text, System.Data.SqlTypes.SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            // Texts are copied as typed; runRpt replaces empty bounds with its defaults.
            familyFromCode = this.txtFromFamilyCode.Text;
            familyToCode = this.txtToFamilyCode.Text;
            subFamilyFromCode = this.txtFromSubFamilyCode.Text;
            subFamilyToCode = this.txtToSubFamilyCode.Text;
            subSubFamilyFromCode = this.txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = this.txtToSubSubFamilyCode.Text;

            articleFromCode = this.txtArticleFromCode.Text;
            articleToCode = this.txtArticleToCode.Text;

            warehouseFromCode = this.txtWarehouseFromCode.Text;
            warehouseToCode = this.txtWarehouseToCode.Text;

            supplierFromCode = this.txtSupplierFromCode.Text;
            supplierToCode = this.txtSupplierToCode.Text;

            terminalFromCode = this.txtTerminalFromCode.Text;
            terminalToCode = this.txtTerminalToCode.Text;

            userFromCode = this.txtUserFrom.Text;
            userToCode = this.txtUserTo.Text;
            salesPersonFromCode = this.txtSalesPersonFromCode.Text;
            salesPersonToCode = this.txtSalesPersonToCode.Text;

            // The selected values are cast straight to eCurrencyToUse and eArticlesShow.
            currencyToUse = (Web.ReportTools.eCurrencyToUse)Convert.ToByte(this.ddlCurrencyToUse.SelectedValue);
            currencyCode = this.txtCurrencyCode.Text;

            articlesShow = (Web.ReportTools.eArticlesShow)Convert.ToByte(this.ddlArticlesShow.SelectedValue);

            groupedByFamily = this.cbGroupedByFamily.Checked;

            groupedByUnit = this.cbGroupedByUnit.Checked;

            includeTaxes = this.cbIncludeTaxes.Checked;

            // Raised before the run, so the window name built after the export uses the new
            // number.
            this.ViewState["ordersSuppliersArticleTotalsWindowID"] = (int)ViewState["ordersSuppliersArticleTotalsWindowID"] + 1;

            #region File Creation

            //Get database
            DorneTiaDataContext reportCompanyDatabase = this.GetReadOnlyDatabase(this.toDate.AddDays(-1));
            // An exception from runRpt is kept rather than rethrown, so the progress box can be
            // moved to its error state afterwards.
            Exception ex = null;

            try
            {
                runRpt(reportCompanyDatabase);
            }
            catch (Exception exc)
            {
                ex = exc;
            }
            // Step 1 is reported before the outcome is checked, so it shows even when runRpt
            // failed.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (ex == null)
            {
                Exception exportEx = null;

                // Printer output goes to the terminal's report printer; any other choice is
                // exported with the format from ddlDocType, the terminal's default zoom, its code
                // and the window counter.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    exportEx = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exportEx = ReportMethod.exportRpt(this.CurrentSession.Company, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Path, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue),
                        this.CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, this.CurrentSession.TerminalConfiguration.Code, (int)ViewState["ordersSuppliersArticleTotalsWindowID"]);

                    // The window-opening script is built only after a successful export, from the
                    // export file's full HTTP name; a printed report leaves the script empty.
                    if (exportEx == null)
                    {
                        errorOpenFunctionScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["ordersSuppliersArticleTotalsWindowID"]?.ToString(), "|OrdersSuppliersArticleTotalsReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                //Disposes our instance of the Data Report
                rpt.Dispose();
                // The report and ReportMethod are released after one run; the page object serves
                // one request, and both fields are created afresh with the next.
                rpt = null;
                ReportMethod = null;

                // The message depends on whether printing was chosen.
                if (exportEx != null)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, exportEx.Message, Global.GetFormatedException(exportEx, this.PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                this.LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, this.PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
            #endregion

            // A non-empty script means an exported report: the progress box runs it to open the
            // report window and closes; otherwise it just closes.
            if (!string.IsNullOrEmpty(errorOpenFunctionScript))
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, errorOpenFunctionScript);
            else
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }
        #endregion
        #endregion

        /// <summary>
        /// Reads the lines of the closed supplier orders of the chosen period that pass the page's
        /// filters, builds the report rows from them and runs the report into rpt; the caller
        /// sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds get the same wide defaults that BindReport puts in the boxes; the
            // filters below compare against these exact strings and add no condition while a range
            // still equals them, e.g. warehouses left at 0 to 9999. Empty article, user and sales
            // person lower bounds stay empty, which string.Compare ranks below any code.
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

            // All helpers work on the report database, which may be read-only, as
            // IsReadOnlyDatabase checks below.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // The local currency, unless another was chosen, in which case it is looked up from
            // the typed code.
            Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);
            // When articles are shown by composition, composition lines are replaced by their
            // components below.
            bool expandCompositions = articlesShow == eArticlesShow.Composition;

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

            // Numeric bounds are parsed only when a range differs from its default; a non-numeric
            // entry makes Convert throw, which ProcessReport catches and reports as a run error.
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
            if (supplierFromCode != "0" || supplierToCode != "9999999")
            {
                int supplierFrom = Convert.ToInt32(supplierFromCode), supplierTo = Convert.ToInt32(supplierToCode);
                detailQuery = detailQuery.Where(vrdd => vrdd.EntityCode >= supplierFrom && vrdd.EntityCode <= supplierTo);
            }
            // Text ranges include both bounds, e.g. users A to C take logins from A up to C
            // itself.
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
            // A line with no shipping type is matched as an empty code.
            if (!selectedShippingTypes.isAllSelected)
                detailQuery = detailQuery.Where(vrdd => selectedShippingTypes.valuesList.Contains(vrdd.ShippingTypeCode == null ? "" : vrdd.ShippingTypeCode));
            (List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // Document types are applied even when all are selected, so only lines whose type code
            // is in the list pass.
            detailQuery = detailQuery.Where(vrdd => selectedDocumentTypeCodes.valuesList.Contains(vrdd.DocumentTypeCode));
            (List<string> valuesList, bool isAllSelected) selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            // Currencies filter only when not all are selected.
            if (!selectedCurrencyCodes.isAllSelected)
                detailQuery = detailQuery.Where(vrdd => selectedCurrencyCodes.valuesList.Contains(vrdd.CurrencyCode));

            // The totals need every unit at hand for the stock unit of each article.
            foreach (Unit unit in reportCompanyDatabase.Units)
                dicUnitCache[unit.ID] = unit;

            // Lines are taken in date, document and line order, so the first line of each article
            // sets the document, date and supplier shown on its row.
            foreach (ViewReportDocumentDetail detail in detailQuery.OrderBy(vrdd => vrdd.DocumentDate).ThenBy(vrdd => vrdd.DocumentHeaderID).ThenBy(vrdd => vrdd.SortOrder).ToList())
            {
                // A tare line counts against the order, so its sign is turned round.
                string reportOperationType = detail.ReportOperationType;
                // Only + and - are swapped; any other operation type is kept and later adds
                // nothing in AddArticleValues.
                if (detail.IsTare)
                    reportOperationType = reportOperationType == "+" ? "-" : reportOperationType == "-" ? "+" : reportOperationType;

                // Each line is converted from its own document currency into the report currency,
                // with document rounding, purchase prices and the line's triangulation price.
                Currency documentCurrency = bfCurrency.GetCurrencyInfo(detail.DocumentCurrencyID);
                Func<decimal, decimal> convert = value => bfCalculation.ConvertCurrency(documentCurrency, value, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, detail.TriangulationCurrencyPrice, detail.TriangulationCurrencyPrice);
                // The document type code and visible document number form the Document text kept
                // on an article's first row.
                string documentNumber = bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, eEntityType.Supplier, detail.DocumentTypeID, detail.DocumentNumber, detail.DocumentNumberPartNumber, detail.DocumentNumberPartSerial, detail.DocumentYear, detail.SourceWarehouseID, detail.DocumentSerialID, detail.DocumentTypeSAFTCode, detail.TerminalConfigurationID);
                string formattedDocumentInfo = string.Format("{0} {1}", detail.DocumentTypeCode, documentNumber);
                // A line without a supplier code is recorded with 0.
                int entityCode = detail.EntityCode ?? 0;
                // A composition broken into its components adds its leaf components instead of itself.
                if (expandCompositions && detail.ArticleType == (byte)eArticleType.Composition)
                {
                    // Only top-level components are read here; nested ones are reached through
                    // AddArticleValuesFromComponent. Amounts are scaled by ParentTotalQuantity: a
                    // component quantity of 2 in a composition line of 3 gives 6, and with a unit
                    // absolute value of 12 a base quantity of 72. Components take their total
                    // without taxes, whatever includeTaxes says.
                    var components = reportCompanyDatabase.ViewReportDocumentDetailCompositions
                        .Where(vrcm => vrcm.DocumentDetailID == detail.DocumentDetailID && vrcm.ParentDocumentDetailCompositionID == null)
                        .Select(vrcm => new cArticleMovement
                        {
                            ID = vrcm.ID,
                            ArticleID = vrcm.ArticleID,
                            ArticleCode = vrcm.ArticleCode,
                            ArticleDesignation = vrcm.ArticleDesignation,
                            ArticleType = (eArticleType)vrcm.ArticleType,
                            FamilyCode = vrcm.FamilyCode,
                            FamilyDesignation = vrcm.FamilyDesignation ?? "",
                            SubFamilyCode = vrcm.SubFamilyCode ?? 0,
                            SubFamilyDesignation = vrcm.SubFamilyDesignation ?? "",
                            SubSubFamilyCode = vrcm.SubSubFamilyCode ?? 0,
                            SubSubFamilyDesignation = vrcm.SubSubFamilyDesignation ?? "",
                            BaseUnitCode = vrcm.BaseUnitCode ?? vrcm.UnitCode ?? "",
                            BaseUnitDesignation = vrcm.BaseUnitDesignation ?? vrcm.UnitDesignation ?? "",
                            Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity,
                            BaseQuantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                            Total = vrcm.TotalWithoutTaxes * (decimal)vrcm.ParentTotalQuantity
                        }).ToList();
                    foreach (cArticleMovement component in components)
                    {
                        component.Total = convert(component.Total);
                        // A component that is itself a composition is expanded further; a plain
                        // component is added to the totals.
                        if (component.ArticleType == eArticleType.Composition)
                            AddArticleValuesFromComponent(reportCompanyDatabase, component, reportOperationType, entityCode, formattedDocumentInfo, detail.DocumentDate);
                        else
                            AddArticleValues(component, reportOperationType, entityCode, formattedDocumentInfo, detail.DocumentDate);
                    }
                    // The composition line itself adds nothing.
                    continue;
                }
                // A plain line, or a composition when compositions are not broken up, is added as
                // it stands, with its discounts and the total with or without taxes as chosen.
                AddArticleValues(new cArticleMovement
                {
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
                    BaseUnitCode = detail.BaseUnitCode ?? detail.UnitCode ?? "",
                    BaseUnitDesignation = detail.BaseUnitDesignation ?? detail.UnitDesignation ?? "",
                    Discount1 = (decimal)detail.DiscountPercentage1,
                    Discount2 = (decimal)detail.DiscountPercentage2,
                    Quantity = detail.Quantity,
                    BaseQuantity = detail.BaseQuantity,
                    Total = convert(includeTaxes ? detail.TotalWithTaxes : detail.TotalWithoutTaxes)
                }, reportOperationType, entityCode, formattedDocumentInfo, detail.DocumentDate);
            }

            // The layout is the custom version when ddlCustomReport is 1, otherwise the standard
            // one; it is loaded first because the section and label settings below refer to it.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // Grouped by family the groups run in family code order, grouped by unit the articles of a
            // unit come together; the chosen order applies inside them.
            IOrderedEnumerable<cArticleMovement> rows = listArticleMovements.OrderBy(am => groupedByFamily ? am.FamilyCode : 0).ThenBy(am => groupedByUnit ? am.BaseUnitCode : "");
            // Value 1 sorts by designation inside the groups and any other value by code, e.g.
            // grouped by family, family 3 rows come before family 5 rows, each in the chosen
            // order.
            rows = ddlOrder.SelectedValue == "1" ? rows.ThenBy(am => am.ArticleDesignation) : rows.ThenBy(am => am.ArticleCode);
            // The sorted rows are copied into a list and bound to the report.
            rpt.DataSource = rows.ToList();
            rpt.Restart();

            // Localises the layout's texts, then shows the family group header and footer only
            // when grouping by family.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportSectionVisibility(rpt, "GroupHeader1", groupedByFamily);
            ReportMethod.SetReportSectionVisibility(rpt, "GroupFooter1", groupedByFamily);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The value format follows the report currency's document decimals.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // The dynamic query lines print the chosen filters on the report; the end date is
            // shown as entered, one day before the exclusive toDate.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + fromDate.ToShortDateString() + " " + Resource.GetString("ReportToDate") + " " + toDate.AddDays(-1).ToShortDateString());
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
            // Currency lines appear only with the transaction currencies option.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.valuesList));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + ": " + (currencyToUse == eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // A note is added when the data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            ReportMethod.ApplyDynamicQuery(rpt);

            // Generates the report; ProcessReport prints or exports rpt afterwards.
            rpt.Run(false);
        }

        /// <summary>
        /// Default ranges cover every code; runRpt recognises these exact strings as no filter, so
        /// changing one here needs the matching change there.
        /// </summary>
        private void BindReport()
        {
            this.txtFromFamilyCode.Text = "0";
            this.txtToFamilyCode.Text = "999999";
            this.txtFromSubFamilyCode.Text = "0";
            this.txtToSubFamilyCode.Text = "999999";
            this.txtFromSubSubFamilyCode.Text = "0";
            this.txtToSubSubFamilyCode.Text = "999999";

            this.txtArticleFromCode.Text = "";
            this.txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            this.txtWarehouseFromCode.Text = "0";
            this.txtWarehouseToCode.Text = "9999";

            this.txtSupplierFromCode.Text = "0";
            this.txtSupplierToCode.Text = "9999999";
            this.txtTerminalFromCode.Text = "0";
            this.txtTerminalToCode.Text = "9999";

            this.txtUserFrom.Text = "";
            this.txtUserTo.Text = "ZZZZZZZZZZ";

            this.txtSalesPersonFromCode.Text = "";
            this.txtSalesPersonToCode.Text = "ZZZ";
        }
        #endregion

        #region Variables
        /// <summary>
        /// Built in Page_Load on each request.
        /// </summary>
        private BFReports bfReports;
        /// <summary>
        /// Inclusive start and exclusive end of the period, set by ProcessReport.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;
        private bool groupedByUnit;
        private bool includeTaxes;
        private Web.ReportTools.eCurrencyToUse currencyToUse;
        private Web.ReportTools.eArticlesShow articlesShow;
        /// <summary>
        /// Request captured on Confirm for error logging in ProcessReport.
        /// </summary>
        private HttpRequest PageRequest;

        /// <summary>
        /// Created with the page and filled by runRpt; ProcessReport disposes it after one use.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Loads the layout, holds the dynamic query lines, and prints or exports the report.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Report name used for the layout file, the custom-version check and the report window
        /// name.
        /// </summary>
        string report = "OrdersSuppliersArticleTotals";

        /// <summary>
        /// Filter bounds as text, copied from the controls by ProcessReport; runRpt replaces empty
        /// ones with defaults and prints them on the report.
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

        /// <summary>
        /// Overwritten from cbGroupedByFamily before each run.
        /// </summary>
        bool groupedByFamily = true;
        string currencyCode = "";

        #endregion
        #region Caching

        /// <summary>
        /// Serves both as one movement read from a document line or composition entry and as the
        /// accumulated per-article row bound to the report. ID is the composition entry's ID, used
        /// to find its children.
        /// </summary>
        class cArticleMovement
        {
            public int ID;
            public int ArticleID;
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
            public double StockUnitAbsoluteValue { get; set; }
            public decimal Discount1 { get; set; }
            public decimal Discount2 { get; set; }
            public double Quantity { get; set; }
            public double BaseQuantity { get; set; }
            public double StockUnitQuantity { get; set; }
            public decimal Total { get; set; }
            public int EntityCode { get; set; }
            public string Document { get; set; }
            public string DocumentDate { get; set; }
        }

        /// <summary>
        /// Units by ID, filled by runRpt before any row is built so AddArticleValues can find an
        /// article's stock unit without a query.
        /// </summary>
        Dictionary<int, Unit> dicUnitCache = new Dictionary<int, Unit>();

        /// <summary>
        /// One row per article, or per article and family when grouping by family; runRpt sorts and
        /// binds it.
        /// </summary>
        List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();

        /// <summary>
        /// Walks the components below one composition entry recursively. Each level is filtered on
        /// the article and family ranges, compositions always pass so their own children can be
        /// checked, and leaf components are added to the totals. Quantities are scaled by
        /// ParentTotalQuantity as for top-level components, and discounts are zero.
        /// </summary>
        private void AddArticleValuesFromComponent(DorneTiaDataContext reportCompanyDatabase, cArticleMovement recordComposition, string ReportOperationType, int EntityCode, string FormattedDocumentInfo, DateTime DocumentDate)
        {
            var resultDocumentDetailComposition = reportCompanyDatabase.ViewReportDocumentDetailCompositions.Where(vrcm => vrcm.ParentDocumentDetailCompositionID == recordComposition.ID);

            IQueryable<cArticleMovement> resultArticle = resultDocumentDetailComposition.Select(vrcm => new cArticleMovement()
            {
                ID = vrcm.ID,
                ArticleID = vrcm.ArticleID,
                ArticleDesignation = vrcm.ArticleDesignation,
                ArticleCode = vrcm.ArticleCode,
                ArticleType = (eArticleType)vrcm.ArticleType,
                FamilyCode = vrcm.FamilyCode,
                FamilyDesignation = (vrcm.FamilyDesignation != null) ? vrcm.FamilyDesignation : "",
                SubFamilyCode = (vrcm.SubFamilyCode == null) ? 0 : vrcm.SubFamilyCode,
                SubFamilyDesignation = (vrcm.SubFamilyDesignation != null) ? vrcm.SubFamilyDesignation : "",
                SubSubFamilyCode = (vrcm.SubSubFamilyCode == null) ? 0 : vrcm.SubSubFamilyCode,
                SubSubFamilyDesignation = (vrcm.SubSubFamilyDesignation != null) ? vrcm.SubSubFamilyDesignation : "",
                BaseUnitCode = (vrcm.BaseUnitCode != null) ? vrcm.BaseUnitCode : (vrcm.UnitCode != null) ? vrcm.UnitCode : "",
                BaseUnitDesignation = (vrcm.BaseUnitDesignation != null) ? vrcm.BaseUnitDesignation : (vrcm.UnitDesignation != null) ? vrcm.UnitDesignation : "",
                Discount1 = 0,
                Discount2 = 0,
                Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity,
                BaseQuantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                Total = vrcm.TotalWithoutTaxes
            });

            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                resultArticle = resultArticle.Where(dsc => dsc.ArticleType == eArticleType.Composition || (string.Compare(dsc.ArticleCode, articleFromCode) >= 0 && string.Compare(dsc.ArticleCode, articleToCode) <= 0));

            if (familyFromCode != "0" || familyToCode != "999999")
                resultArticle = resultArticle.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));

            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                resultArticle = resultArticle.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));

            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                resultArticle = resultArticle.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));

            // A nested composition recurses again, so the depth follows the composition tree.
            foreach (var resultLine in resultArticle)
            {
                if (resultLine.ArticleType == eArticleType.Composition)
                    AddArticleValuesFromComponent(reportCompanyDatabase, resultLine, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate);
                else
                    AddArticleValues(resultLine, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate);
            }
        }

        /// <summary>
        /// Adds one movement to the row of its article, creating that row the first time the
        /// article appears. A new row takes its descriptive fields, discounts, supplier, document
        /// and date from this first movement; later movements change only the quantities and total.
        /// </summary>
        private void AddArticleValues(cArticleMovement documentDetailComponent, string ReportOperationType, int EntityCode, string FormattedDocumentInfo, DateTime DocumentDate)
        {
            cArticleMovement tabSalesByArticle = null;
            bool newRow = false;

            // Rows match on article code, and also on family code when grouping by family, so one
            // article filed under two families gives two rows. The checkbox itself is read here,
            // not the groupedByFamily field.
            var resultSearch = listArticleMovements.Where(tsba => tsba.ArticleCode == documentDetailComponent.ArticleCode && (!cbGroupedByFamily.Checked || tsba.FamilyCode == documentDetailComponent.FamilyCode));

            if ((resultSearch.Count()) > 0)
            {
                tabSalesByArticle = resultSearch.First();
            }
            else
            {
                // The stock unit comes from the article in CompanyDatabase, not the report
                // database; Single throws when no article matches the ID, and the cache lookup
                // throws for an unknown unit, both ending the run as a report error.
                var resultArticle = this.CompanyDatabase.Articles.Single(a => a.ID == documentDetailComponent.ArticleID);
                var articleStockUnit = dicUnitCache[resultArticle.StockUnitID];
                newRow = true;

                tabSalesByArticle = new cArticleMovement()
                {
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
                    StockUnitCode = articleStockUnit.UnitCode,
                    StockUnitDesignation = articleStockUnit.Designation,
                    StockUnitAbsoluteValue = articleStockUnit.AbsoluteValue
                };
            }

            // + adds and - subtracts quantity, base quantity and total; any other operation type
            // leaves the row's amounts unchanged.
            if (ReportOperationType == "+")
            {
                tabSalesByArticle.Quantity += documentDetailComponent.Quantity;
                tabSalesByArticle.Total += documentDetailComponent.Total;
                tabSalesByArticle.BaseQuantity += documentDetailComponent.BaseQuantity;
            }
            else if (ReportOperationType == "-")
            {
                tabSalesByArticle.Quantity -= documentDetailComponent.Quantity;
                tabSalesByArticle.Total -= documentDetailComponent.Total;
                tabSalesByArticle.BaseQuantity -= documentDetailComponent.BaseQuantity;
            }

            // Stock quantity is recomputed from the running base quantity each time, e.g. a base
            // quantity of 72 with a stock unit absolute value of 12 gives 6.
            tabSalesByArticle.StockUnitQuantity = tabSalesByArticle.BaseQuantity / tabSalesByArticle.StockUnitAbsoluteValue;

            // Only a new row is appended; an existing one was changed in place.
            if (newRow)
                listArticleMovements.Add(tabSalesByArticle);
        }
        #endregion
    }
}
