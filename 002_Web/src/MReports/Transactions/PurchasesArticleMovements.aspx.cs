/*
 * Builds and prepares the filter form for a purchases article-movements report. OnInit runs first
 * on every request: it adds the multi-select CSS and script, creates the BFFamily filter helper
 * from the page's family-range controls, and attaches the confirm button handler. Page_Load then
 * creates BFReports; on the first request it fills the lists, sets default dates and options, and
 * shows or hides rows by license and configuration. On every request it registers the help lists,
 * applies the family filters, sets the currency code field from the currency mode, and emits the
 * client scripts for the three multi-select lists. ViewState carries the local currency code from
 * the first request to later postbacks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Web.BusinessFunctions;
using System.Data.SqlClient;
using Web.ReportTools;
using System.Data.Linq;
using Web.WebUserControls;

namespace Web.MReports.Transactions
{
    public partial class PurchasesArticleMovements : WebUIBasePage
    {
        /// <summary>
        /// Returns a constant key that identifies this report page; it depends on no page state.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "reportTransactionsPurchasesArticleMovements";
            }
        }
        /// <summary>
        /// Created in OnInit, so it exists before Page_Load uses it on every request, postbacks
        /// included.
        /// </summary>
        private BFFamily bfFamily;
        /// <summary>
        /// Rebuilt at the start of each Page_Load, because page instances and their fields do not
        /// survive between requests.
        /// </summary>
        private BFReports bfReports;

        private DateTime fromDate;
        private DateTime toDate;
        private eCurrencyToUse currencyToUse;
        private eArticlesShow articlesShow;

        HttpRequest PageRequest;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdateProgress UpdateProgress1;
        protected Panel panelFormFields;
        protected UpdatePanel UpdatePanel1;
        protected Label lblFromDate;
        protected TextBox txtFromDate;
        protected wucCalendar wucCalendar1;
        protected CompareValidator CompareValidator1;
        protected Label lblToDate;
        protected TextBox txtToDate;
        protected wucCalendar wucCalendar2;
        protected CompareValidator CompareValidator2;
        /// <summary>
        /// The family range and the three subfamily ranges each have a from and a to pair made of a
        /// textbox and a help list. GetFamilyFilterfields hands these pairs to BFFamily.
        /// </summary>
        protected Label lblFromFamilyCode;
        protected TextBox txtFromFamilyCode;
        protected wucHelpList wucHLFromFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblToFamilyCode;
        protected TextBox txtToFamilyCode;
        protected wucHelpList wucHLToFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected HtmlTableRow TRSubFamily;
        protected Label lblFromSubFamilyCode;
        protected TextBox txtFromSubFamilyCode;
        protected wucHelpList wucHelpListFromSubFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected Label lblToSubFamilyCode;
        protected TextBox txtToSubFamilyCode;
        protected wucHelpList wucHelpListToSubFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected HtmlTableRow TRSubSubFamily;
        protected Label lblFromSubSubFamilyCode;
        protected TextBox txtFromSubSubFamilyCode;
        protected wucHelpList wucHelpListFromSubSubFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator5;
        protected Label lblToSubSubFamilyCode;
        protected TextBox txtToSubSubFamilyCode;
        protected wucHelpList wucHelpListToSubSubFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator6;
        protected HtmlTableRow TRSubSubSubFamily;
        protected Label lblFromSubSubSubFamilyCode;
        protected TextBox txtFromSubSubSubFamilyCode;
        protected wucHelpList wucHelpListFromSubSubSubFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator7;
        protected Label lblToSubSubSubFamilyCode;
        protected TextBox txtToSubSubSubFamilyCode;
        protected wucHelpList wucHelpListToSubSubSubFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator8;
        protected Label lblFromArticleCode;
        protected TextBox txtArticleFromCode;
        protected wucHelpList wucArticleHelpListFromCode;
        protected Label lblToArticle;
        protected TextBox txtArticleToCode;
        protected wucHelpList wucArticleHelpListToCode;
        protected Label lblWarehouseFromCode;
        protected TextBox txtWarehouseFromCode;
        protected wucHelpList wucWarehouseHelpListFromCode;
        protected RangeValidator rvWarehouseFromCode;
        protected Label lblTo;
        protected TextBox txtWarehouseToCode;
        protected wucHelpList wucWarehouseHelpListToCode;
        protected RangeValidator rvWarehouseToCode;
        protected Label lblFromSupplierCode;
        protected TextBox txtSupplierFromCode;
        protected wucHelpList wucSupplierHelpListFromCode;
        protected RangeValidator rvSupplierFromCode;
        protected Label lblToSupplierCode;
        protected TextBox txtSupplierToCode;
        protected wucHelpList wucSupplierHelpListToCode;
        protected RangeValidator rvSupplierToCode;
        protected Label lblDocumentTypes;
        protected HtmlSelect ddlDocumentType;
        protected CustomValidator cvDocumentTypes;
        protected Label lblTerminalFromCode;
        protected TextBox txtTerminalFromCode;
        protected wucNumericUpDown wucNUDTerminalFromCode;
        protected RangeValidator rvTerminalFromCode;
        protected Label lblTerminalToCode;
        protected TextBox txtTerminalToCode;
        protected wucNumericUpDown wucNUDTerminalToCode;
        protected RangeValidator rvTerminalToCode;
        protected Label lblUserFrom;
        protected TextBox txtUserFrom;
        protected wucHelpList wucUserHelpListFrom;
        protected Label lblUserTo;
        protected TextBox txtUserTo;
        protected wucHelpList wucUserHelpListTo;
        protected Label shippingTypesLabel;
        protected HtmlSelect ddlShippingTypes;
        protected CustomValidator cvShippingTypes;
        protected HtmlTableRow TRCurrencyCode;
        protected Label CurrenciesLabels;
        protected HtmlSelect ddlCurrencies;
        protected CustomValidator cvCurrencies;
        protected HtmlTableRow TRCurrencyToUse;
        protected Label lblCurrencyToUse;
        protected DropDownList ddlCurrencyToUse;
        protected HtmlTableRow TRCurrency;
        protected Label lblCurrency;
        protected TextBox txtCurrencyCode;
        protected wucHelpList wucCurrencyHelpListCode;
        protected HtmlTableRow TRArticlesShow;
        protected Label lblArticlesShow;
        protected DropDownList ddlArticlesShow;
        protected Label lblGroupedByFamily;
        protected CheckBox cbGroupedByFamily;
        protected HtmlTableRow TRShowBatches;
        protected Label lblShowBatches;
        protected CheckBox cbShowBatches;
        protected HtmlTableRow TRShowSerialNumbers;
        protected Label lblShowSerialNumbers;
        protected CheckBox cbShowSerialNumbers;
        protected Label lblOrderBy;
        protected DropDownList ddlOrder;
        protected Label lblSendTo;
        protected DropDownList ddlSendTo;
        protected HtmlTableRow exportRow;
        protected Label lblDocType;
        protected DropDownList ddlDocType;
        protected HtmlTableRow customReportRow;
        protected Label lblCustomReport;
        protected DropDownList ddlCustomReport;
        protected UpdatePanel UpdatePanel2;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        #region INIT_LOAD

        protected override void OnInit(EventArgs e)
        {
            // The base class initialisation runs before any of this page's setup.
            base.OnInit(e);

            // These multi-select assets serve the ddlDocumentType, ddlCurrencies and
            // ddlShippingTypes selects, whose init scripts are registered at the end of Page_Load.
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect, null);

            // Instance of Family BusinnessFunctions
            bfFamily = new BFFamily(CompanyDatabase).SetupFilter("FamilyReport", this, GetFamilyFilterfields(), true);

            // The handler is attached on every request, postbacks included. Each request creates a
            // new page instance, and the click event can only reach a handler that is attached to
            // that instance.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(this,
                Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Copies references to sixteen controls into one object: four levels (family, subfamily,
        /// sub-subfamily, sub-sub-subfamily), each with from and to, each made of a textbox and a
        /// help list. The family-level help lists, named wucHL* on this page, go into the
        /// wucHelpList* members.
        /// </summary>
        private BFFamily.FamilyFilterFields GetFamilyFilterfields() {
            
            BFFamily.FamilyFilterFields familyFilterFields = new BFFamily.FamilyFilterFields();
            familyFilterFields.txtFromFamilyCode = txtFromFamilyCode;
            familyFilterFields.wucHelpListFromFamilyCode = wucHLFromFamilyCode;
            familyFilterFields.txtToFamilyCode = txtToFamilyCode;
            familyFilterFields.wucHelpListToFamilyCode = wucHLToFamilyCode;
            familyFilterFields.txtFromSubFamilyCode = txtFromSubFamilyCode;
            familyFilterFields.wucHelpListFromSubFamilyCode = wucHelpListFromSubFamilyCode;
            familyFilterFields.txtToSubFamilyCode = txtToSubFamilyCode;
            familyFilterFields.wucHelpListToSubFamilyCode = wucHelpListToSubFamilyCode;
            familyFilterFields.txtFromSubSubFamilyCode = txtFromSubSubFamilyCode;
            familyFilterFields.wucHelpListFromSubSubFamilyCode = wucHelpListFromSubSubFamilyCode;
            familyFilterFields.txtToSubSubFamilyCode = txtToSubSubFamilyCode;
            familyFilterFields.wucHelpListToSubSubFamilyCode = wucHelpListToSubSubFamilyCode;
            familyFilterFields.txtFromSubSubSubFamilyCode = txtFromSubSubSubFamilyCode;
            familyFilterFields.wucHelpListFromSubSubSubFamilyCode = wucHelpListFromSubSubSubFamilyCode;
            familyFilterFields.txtToSubSubSubFamilyCode = txtToSubSubSubFamilyCode;
            familyFilterFields.wucHelpListToSubSubSubFamilyCode = wucHelpListToSubSubSubFamilyCode;

            return familyFilterFields;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // This is created before the IsPostBack branch because both the first-request filling
            // and the script registration at the end use it.
            bfReports = new BFReports(CompanyDatabase, Resource);

            // The setup in this block runs only on the first request. On postbacks the control
            // values and items come back from view state.
            if (!IsPostBack)
            {

                BindReport();

                // Only the Supplier entity type is passed, so the document-type list is limited to
                // supplier-side documents for the company's certification country.
                List<eEntityType> docs = new List<eEntityType>();
                docs.Add(eEntityType.Supplier);
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, docs, false, true);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // This row is shown only when the articles-composition license option is present.
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);

                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {

                    //Esconder o Selecionar moeda se a licença não estiver disponível
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;

                }

                cbShowBatches.Checked = false;
                // Both the batch row and the serial-number row depend on the same license option,
                // and both checkboxes start unchecked on each fresh open.
                TRShowBatches.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches);

                cbShowSerialNumbers.Checked = false;
                TRShowSerialNumbers.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches);

                // Envio de Report
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The Printer option is left out in the SaaS working model, so the list has two
                // items there and three otherwise. Screen is always the default selection.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));                
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();
                // The window-ID entry starts at 0 in view state when the page is first opened.
                ViewState["purchasesArticleMovementsWindowID"] = 0;

                // Clears the family filter state kept in session before this first request applies
                // the filters further down.
                bfFamily.RemoveFilterSessions();

                // The from date is 1 January of the working date's year and the to date is the
                // working date itself. Both use the current culture's short date format.
                DateTime workingDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = new DateTime(workingDate.Year, 1, 1).ToShortDateString();
                txtToDate.Text = workingDate.ToShortDateString();

                // When a company-specific version of the report file exists, the custom-report row
                // is shown and its second item is selected. Otherwise the row is hidden and the
                // first item is selected.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
                {
                    // the custom report can be open
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;

                }
                else
                {
                    // no custom report can be open
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // order by
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ReportTools.eOrderBy.Code.GetHashCode().ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), ReportTools.eOrderBy.Designation.GetHashCode().ToString()));

                // The image sits inside the UpdateProgress template, so FindControl may return
                // null; the null check skips the path change in that case.
                HtmlImage ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null)
                {
                    ajaxProgress.Src = $"{CurrentSession.Style.ImagesPath}ajaxload2.gif";
                }


                // An unset configuration value counts as level 2. With level 2, the subfamily and
                // sub-subfamily rows show and the sub-sub-subfamily row is hidden; with 0, all
                // three are hidden.
                byte MaximumSubFamilyLevel = this.generalConfiguration.MaximumSubFamilyLevel ?? (byte)2;

                TRSubFamily.Visible = MaximumSubFamilyLevel >= 1;
                TRSubSubFamily.Visible = MaximumSubFamilyLevel >= 2;
                TRSubSubSubFamily.Visible = MaximumSubFamilyLevel >= 3;

                // Stores the local currency code in view state so it is still available on
                // postbacks, where the non-single-currency branch below writes it back into the
                // textbox.
                ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID).CurrencyCode;
                // Called directly with null arguments after ddlSendTo has been filled and set to
                // Screen, and after the currency code is stored.
                ddlSendTo_SelectedIndexChanged(null, null);


            }
            // Help lists are registered on every request, not only the first, so each article,
            // warehouse, supplier, user and currency textbox stays linked to its list after
            // postbacks.
            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
            RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // These run on every request, after the OnInit setup of bfFamily and, on a first
            // request, after the session filters have been cleared.
            bfFamily.SetupHelpOptions()
                .RegisterTextboxHelp()
                .ApplyFilters();

            // The selected value is parsed as a byte and compared with the SingleCurrency number.
            // Only in that mode can the user type or pick a currency code.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (int)eCurrencyToUse.SingleCurrency)
            {

                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;

            }
            else
            {

                // In any other mode the code is forced back to the local currency held in view
                // state, so a code typed earlier under single-currency mode does not remain.
                txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();

                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;

            }

            // Escape runs the same window-close script that the Cancel button uses.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Each list gets its own script key. Registering against the page with ScriptManager
            // also sends the script with partial-page updates, so the multi-selects are set up
            // again after an UpdatePanel refresh.
            var documentTypesScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesScript, true);

            var currenciesScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesScript, true);

            var shippingTypesScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesScript, true);
        }

        #endregion
    }
}
