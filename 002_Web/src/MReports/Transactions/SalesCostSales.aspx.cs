/*
 * Builds and runs the filter form for a sales and cost-of-sales transactions report. OnInit
 * subscribes the confirm button's click event and loads the jQuery multi-select assets. Page_Load
 * fills the dropdowns, applies license-based row visibility, sets default dates and chooses the
 * custom-report option, but only on the first request. On every request it links text boxes to
 * their help lists, re-applies the family filters, locks or unlocks the currency code and
 * registers the client scripts that turn the three HtmlSelect lists into multi-selects. The local
 * currency code is saved in ViewState on the first load and read back on every later request.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;

namespace Web.MReports.Transactions
{
    /// <summary>
    /// Class to service the SalesCostSales report
    /// </summary>
    public partial class SalesCostSales : WebUIBasePage
    {
        /// <summary>
        /// Assigned at the start of every Page_Load. Page instance fields do not survive between
        /// requests, so it cannot be created only on the first load.
        /// </summary>
        private BFReports bfReports;
        private BFCalculation bfCalculation;
        private BFCurrency bfCurrency;
        private BFArticle bfArticle;
        private DateTime fromDate;
        private DateTime toDate;
        private Boolean groupedByUnit;
        private eCurrencyToUse currencyToUse;
        private eArticlesShow articlesShow;
        private eArticlesOfTypeMenu articlesOfTypeMenu;
        private HttpRequest PageRequest;
        private eCalculationType calculationType;

        /// <summary>
        /// Protected fields that ASP.NET binds by ID to the server controls declared in the page
        /// markup; an ID that does not match leaves its field null.
        /// </summary>
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Panel panelFormFields;
        protected Label lblFromDate;
        protected TextBox txtFromDate;
        protected wucCalendar wucCalendar1;
        protected CompareValidator CompareValidator1;
        protected Label lblToDate;
        protected TextBox txtToDate;
        protected wucCalendar wucCalendar2;
        protected CompareValidator CompareValidator2;
        protected Label lblFromFamilyCode;
        protected TextBox txtFromFamilyCode;
        protected wucHelpList wucHLFromFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblToFamilyCode;
        protected TextBox txtToFamilyCode;
        protected wucHelpList wucHLToFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Label lblFromSubFamilyCode;
        protected TextBox txtFromSubFamilyCode;
        protected wucHelpList wucHelpListFromSubFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected Label lblToSubFamilyCode;
        protected TextBox txtToSubFamilyCode;
        protected wucHelpList wucHelpListToSubFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected Label lblFromSubSubFamilyCode;
        protected TextBox txtFromSubSubFamilyCode;
        protected wucHelpList wucHelpListFromSubSubFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator5;
        protected Label lblToSubSubFamilyCode;
        protected TextBox txtToSubSubFamilyCode;
        protected wucHelpList wucHelpListToSubSubFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator6;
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
        protected Label lblFromCustomerCode;
        protected TextBox txtCustomerFromCode;
        protected wucHelpList wucCustomerHelpListFromCode;
        protected RangeValidator rvCustomerFromCode;
        protected Label lblToCustomerCode;
        protected TextBox txtCustomerToCode;
        protected wucHelpList wucCustomerHelpListToCode;
        protected RangeValidator rvCustomerToCode;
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
        protected HtmlTableRow TRSalesPerson;
        protected Label lblFromSalesPersonCode;
        protected TextBox txtSalesPersonFromCode;
        protected wucHelpList wucSalesPersonHelpListFromCode;
        protected Label lblSalesPersonTo;
        protected TextBox txtSalesPersonToCode;
        protected wucHelpList wucSalesPersonHelpListToCode;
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
        protected HtmlTableRow TRArticleMenu;
        protected Label lblArticlesOfTypeMenu;
        protected DropDownList ddlArticlesOfTypeMenu;
        protected Label lblTotalsToShow;
        protected DropDownList ddlTotalsToShow;
        protected Label lblCalculationType;
        protected DropDownList ddlCalculationType;
        protected Label lblGroupedByFamily;
        protected CheckBox cbGroupedByFamily;
        protected Label lblGroupedByUnit;
        protected CheckBox cbGroupedByUnit;
        protected Label lblSendTo;
        protected DropDownList ddlSendTo;
        protected HtmlTableRow exportRow;
        protected Label lblDocType;
        protected DropDownList ddlDocType;
        protected HtmlTableRow customReportRow;
        protected Label lblCustomReport;
        protected DropDownList ddlCustomReport;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;


        /// <summary>
        /// Fixed identifier that this page exposes to WebUIBasePage through the overridden
        /// property.
        /// </summary>
        public override string PageOptionID { get { return "reportTransactionsSalesCostSales"; } }

        /// <summary>
        /// Method to subscribe to the form's ok (confirm) button’s events
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // The base initialisation runs first, so that the subscription and the CSS/JS
            // registration below build on a fully initialised base page.
            base.OnInit(e);

            // Event subscriptions are not kept between requests, so this runs on every request.
            // Doing it in OnInit means it is in place before the click is raised later in the page
            // lifecycle.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            // Loads the multi-select stylesheet and script that the startup scripts registered at
            // the end of Page_Load depend on.
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect, null);
            // Attaches the progress message box to the button identified as "Confirm", the same ID
            // passed to InitButton.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), String.Empty, "Confirm");
        }


        /// <summary>
        /// Method called on page load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel runs the same close-window script that is also bound to the Escape key
                // further down.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Visibility is set only on the first load; the Visible property is kept in
                // ViewState, so the hidden rows stay hidden on postbacks.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);

                // Without the transaction-currencies license, all three currency rows are hidden
                // together.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // Item values are the byte codes of eReportSendTo written as strings. For example,
                // Screen is stored as its numeric code, which is also used to preselect it at the
                // end of this block.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The Printer option is left out when the application runs in the SaaS working
                // model, so the list then offers only Screen and File.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowMenu"), ((byte)eArticlesOfTypeMenu.ShowMenu).ToString()));
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowComponents"), ((byte)eArticlesOfTypeMenu.ShowComponents).ToString()));
                // Preselects the article-menu content option configured in the general
                // configuration.
                Global.SetSafeDropdownValue(ref ddlArticlesOfTypeMenu, (int)generalConfiguration.ReportPrintArticleMenuContent);

                txtFromDate.Focus();

                // Starts the window ID kept in ViewState at 0 on each fresh load of the page.
                this.ViewState["salesCostSalesWindowID"] = 0;
                // Clears the custom queries and titles kept in Session for the sub-sub-family help
                // lists, so that a filter from an earlier visit does not carry over into this one.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // The working date comes from the general, terminal and company settings rather
                // than directly from the system clock.
                DateTime currentDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // The default range runs from 1 January of the working year up to the working date
                // itself. For example, a working date in March gives the whole year so far. Both
                // dates are formatted in the current culture's short date pattern.
                txtFromDate.Text = (new DateTime(currentDate.Year, 1, 1)).ToShortDateString();
                txtToDate.Text = currentDate.ToShortDateString();

                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);

                // Offers only document types that apply to customers, filtered by the company's
                // certification country.
                bfReports.FillDocumentTypesSelectOptions
                (
                    ddlDocumentType,
                    CurrentSession.CompanyCertificationCountry,
                    new List<eEntityType> { eEntityType.Customer },
                    true,
                    true
                );

                bfReports.FillCurrencySelectOptions(ddlCurrencies);

                // When the company has its own version of this report file, the custom-report row
                // is shown with index 1 preselected. Otherwise the row is hidden and index 0 is
                // selected.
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
                // The local currency code is looked up once and kept in ViewState, because later
                // postbacks use it to refill the currency box without querying the database again.
                ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Calls the handler directly with null arguments, so that it applies the default
                // Screen selection. The handler must therefore not depend on its sender or event
                // arguments.
                ddlSendTo_SelectedIndexChanged(null, null);

            } // if (!IsPostBack)

            // These help-list registrations run on every request, outside the first-load branch,
            // so each text box stays linked to its help list after postbacks.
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

            // The sub-family filter is applied before the sub-sub-family filter, and both run on
            // every request so that the help lists reflect the codes currently entered.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            // A selected value of 1 lets the user type or pick a currency. Any other value resets
            // the box to the local currency code saved on the first load and locks it.
            // Convert.ToByte throws if the selected value is empty or not numeric, and the
            // ViewState entry must already exist.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == 1)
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

            // Makes the Escape key run the same close-window script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Startup scripts are registered through ScriptManager on every request, so the
            // multi-select widgets are set up again after both full and partial postbacks. Each
            // list uses its own key, so no registration replaces another, and the final true wraps
            // each script in script tags.
            string clientScriptDocumentTypesDropdown = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", clientScriptDocumentTypesDropdown, true);

            string clientScriptCurrenciesDropdown = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", clientScriptCurrenciesDropdown, true);

            string clientScriptShippingTypeDropdown = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", clientScriptShippingTypeDropdown, true);
        }
    }
}
