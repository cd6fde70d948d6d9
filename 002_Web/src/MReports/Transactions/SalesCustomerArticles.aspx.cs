/*
 * An ASP.NET Web Forms page that gathers the filters and output options for a sales report grouped
 * by customer and article. OnInit runs first on every request: it adds the jQuery multiselect
 * assets, routes the confirm button's click to wucButton_OnCommand and sets up the progress box.
 * Page_Load builds a report helper on every request. On the first request only, it fills the
 * dropdowns, hides rows the license does not cover, sets default dates and saves the local
 * currency code in ViewState. On every request, postbacks included, it registers the help lists,
 * applies the family filters, sets the currency field's state and registers the multiselect
 * startup scripts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Web.MReports.Transactions
{
    /// <summary>
    /// Page to confirm parameters for printing the report.
    /// </summary>
    public partial class SalesCustomerArticles : WebUIBasePage
    {
        #region Private variables

        /// <summary>
        /// Report helper that fills the select lists and builds their client scripts. Page fields
        /// do not survive between requests, so Page_Load creates it again each time, before any of
        /// its uses further down.
        /// </summary>
        private Web.BusinessFunctions.BFReports bfReports;
        private DateTime fromDate;
        private DateTime toDate;
        /// <summary>
        /// Starts false, so the report is not grouped by unit until something sets this field.
        /// </summary>
        private bool groupedByUnit = false;
        /// <summary>
        /// Starts as the local currency, the same currency whose code Page_Load saves in ViewState.
        /// </summary>
        private ReportTools.eCurrencyToUse currencyToUse = ReportTools.eCurrencyToUse.Local;
        private System.Web.HttpRequest PageRequest;
        private ReportTools.eArticlesShow articlesShow;
        private ReportTools.eArticlesOfTypeMenu articlesOfTypeMenu;
        #endregion Private variables

        #region Controls

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        protected System.Web.UI.WebControls.Panel panelFormFields;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Label lblFromDate;
        protected System.Web.UI.WebControls.TextBox txtFromDate;
        /// <summary>
        /// Calendar picker paired with txtFromDate. wucCalendar2 plays the same role for txtToDate.
        /// </summary>
        protected Web.WebUserControls.wucCalendar wucCalendar1;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.Label lblToDate;
        protected System.Web.UI.WebControls.TextBox txtToDate;
        protected Web.WebUserControls.wucCalendar wucCalendar2;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected System.Web.UI.WebControls.Label lblFromFamilyCode;
        protected System.Web.UI.WebControls.TextBox txtFromFamilyCode;
        /// <summary>
        /// Help list that lets the user pick a family code into txtFromFamilyCode. Page_Load ties
        /// each text box to its help list like this on every request.
        /// </summary>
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
        protected System.Web.UI.WebControls.Label lblWarehouseFromCode;
        protected System.Web.UI.WebControls.TextBox txtWarehouseFromCode;
        protected Web.WebUserControls.wucHelpList wucWarehouseHelpListFromCode;
        protected System.Web.UI.WebControls.RangeValidator rvWarehouseFromCode;
        protected System.Web.UI.WebControls.Label lblTo;
        protected System.Web.UI.WebControls.TextBox txtWarehouseToCode;
        protected Web.WebUserControls.wucHelpList wucWarehouseHelpListToCode;
        protected System.Web.UI.WebControls.RangeValidator rvWarehouseToCode;
        protected System.Web.UI.WebControls.Label lblFromCustomerCode;
        protected System.Web.UI.WebControls.TextBox txtCustomerFromCode;
        protected Web.WebUserControls.wucHelpList wucCustomerHelpListFromCode;
        protected System.Web.UI.WebControls.RangeValidator rvCustomerFromCode;
        protected System.Web.UI.WebControls.Label lblToCustomerCode;
        protected System.Web.UI.WebControls.TextBox txtCustomerToCode;
        protected Web.WebUserControls.wucHelpList wucCustomerHelpListToCode;
        protected System.Web.UI.WebControls.RangeValidator rvCustomerToCode;
        protected System.Web.UI.WebControls.Label lblDocumentTypes;
        /// <summary>
        /// Plain HTML select rather than a server DropDownList. Page_Load fills it on the first
        /// request and turns it into a multiselect widget with a startup script on every request.
        /// </summary>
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
        /// <summary>
        /// Sales person filter row. Page_Load shows it only when a sales person license option is
        /// present.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow TRSalesPerson;
        protected System.Web.UI.WebControls.Label lblFromSalesPersonCode;
        protected System.Web.UI.WebControls.TextBox txtSalesPersonFromCode;
        protected Web.WebUserControls.wucHelpList wucSalesPersonHelpListFromCode;
        protected System.Web.UI.WebControls.Label lblSalesPersonTo;
        protected System.Web.UI.WebControls.TextBox txtSalesPersonToCode;
        protected Web.WebUserControls.wucHelpList wucSalesPersonHelpListToCode;
        protected System.Web.UI.WebControls.Label shippingTypesLabel;
        protected System.Web.UI.HtmlControls.HtmlSelect ddlShippingTypes;
        protected System.Web.UI.WebControls.CustomValidator cvShippingTypes;
        /// <summary>
        /// This row, TRCurrencyToUse and TRCurrency are all hidden together when no transaction
        /// currency license option is present.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow TRCurrencyCode;
        protected System.Web.UI.WebControls.Label CurrenciesLabels;
        protected System.Web.UI.HtmlControls.HtmlSelect ddlCurrencies;
        protected System.Web.UI.WebControls.CustomValidator cvCurrencies;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRCurrencyToUse;
        protected System.Web.UI.WebControls.Label lblCurrencyToUse;
        /// <summary>
        /// Its selected value decides whether the user may type a currency code or gets the local
        /// one, read on every Page_Load.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlCurrencyToUse;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRCurrency;
        protected System.Web.UI.WebControls.Label lblCurrency;
        protected System.Web.UI.WebControls.TextBox txtCurrencyCode;
        protected Web.WebUserControls.wucHelpList wucCurrencyHelpListCode;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRArticlesShow;
        protected System.Web.UI.WebControls.Label lblArticlesShow;
        protected System.Web.UI.WebControls.DropDownList ddlArticlesShow;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRArticleMenu;
        protected System.Web.UI.WebControls.Label lblArticlesOfTypeMenu;
        protected System.Web.UI.WebControls.DropDownList ddlArticlesOfTypeMenu;
        protected System.Web.UI.WebControls.Label lblGroupedByUnit;
        protected System.Web.UI.WebControls.CheckBox cbGroupedByUnit;
        protected System.Web.UI.WebControls.Label lblOrderBy;
        protected System.Web.UI.WebControls.DropDownList ddlOrder;
        protected System.Web.UI.WebControls.Label lblSendTo;
        protected System.Web.UI.WebControls.DropDownList ddlSendTo;
        protected System.Web.UI.HtmlControls.HtmlTableRow exportRow;
        protected System.Web.UI.WebControls.Label lblDocType;
        protected System.Web.UI.WebControls.DropDownList ddlDocType;
        /// <summary>
        /// Row with the choice between the standard and the company's custom report layout. It is
        /// shown only when a custom version of the report file exists.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow customReportRow;
        protected System.Web.UI.WebControls.Label lblCustomReport;
        protected System.Web.UI.WebControls.DropDownList ddlCustomReport;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        /// <summary>
        /// Confirm button. Its click handler is attached in OnInit, and its label is set in
        /// Page_Load on the first request.
        /// </summary>
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        #endregion Controls

        /// <summary>
        /// Identifier of the page option.
        /// </summary>
        public override string PageOptionID { get { return "reportTransactionsSalesCustomerArticles"; } }

        #region UI Events

        #region Init

        /// <summary>
        /// Init the information to be shown to the user. Called after the page has been initialized.
        /// </summary>
        /// <param name="e">Information about the event.</param>
        protected override void OnInit(System.EventArgs e)
        {
            #region Base

            // Runs the base page's initialization before this page adds its own assets and
            // handlers.
            base.OnInit(e);

            #endregion Base

            #region CSS and Javascript dependencies

            #region CSS

            // Stylesheet for the multiselect widgets that the startup scripts at the end of
            // Page_Load build on the HTML selects.
            AddCSS(CurrentSession.Style.jQueryMultiSelect);

            #endregion CSS

            #region JS

            // Script library those startup scripts call, so it has to be on the page before they
            // run.
            AddJS(CurrentSession.Script.JQueryMultiSelect, null);

            #endregion JS

            #endregion CSS and Javascript dependencies

            #region Assign events

            // Event handlers are not kept between requests, so this one is attached in OnInit on
            // every request. Without it, a postback from the confirm button would not reach
            // wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            #endregion Assign events

            #region Progress Box

            // The last argument, "Confirm", matches the name given to wucButtonConfirm in
            // InitButton, so the progress box is tied to that button.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");

            #endregion Progress Box
        }

        #endregion Init

        #region Page_Load

        /// <summary>
        /// Instantiate the necessary information when the page is loaded.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Information about the event.</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Built before the IsPostBack check because both the first-load fill calls and the
            // script registrations at the end of the method use it.
            bfReports = new BusinessFunctions.BFReports(CompanyDatabase, Resource);

            // Everything in this block runs once. On postbacks the control values and list items
            // come back from ViewState, and running the block again would add the dropdown items a
            // second time.
            if (!IsPostBack)
            {
                #region BindData() - First Time Initialization

                BindReport();
                // Both buttons start enabled. Cancel gets the window-close script as its client
                // click, so it never posts back.
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Passes when any of the sales person license options is present, unlike the
                // articles row below, which needs that one specific option.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(
                    cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                // This module cannot work if the article is not in the license     
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(
                    cApplicationInfo.eLicenseOptionType.ArticlesComposition);

                // Without a currency license the three currency rows are hidden. The currency code
                // field is still set from ViewState further down, so the local code is used.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(
                    cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;

                }

                // Each send-to item's value is the enum member cast to byte and written as text,
                // so the code that reads the choice can convert it back.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // Printing is not offered when the application runs as SaaS. The dropdown then has
                // only Screen and File.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                // Screen is always available, so selecting it works in every working model.
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                // The menu option offers either the menu itself or its ingredients, with enum byte
                // values like the send-to list.
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowMenu"),
                    ((byte)ReportTools.eArticlesOfTypeMenu.Menu).ToString()));
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowComponents"),
                    ((byte)ReportTools.eArticlesOfTypeMenu.Ingredients).ToString()));

                // Preselects the choice from the company's general configuration. The helper is
                // given the dropdown by reference and the configured value as an int.
                Global.SetSafeDropdownValue(ref ddlArticlesOfTypeMenu, (int)generalConfiguration.ReportPrintArticleMenuContent);

                // Puts the cursor in the first filter field when the page opens.
                txtFromDate.Focus();
                // Starts the window ID kept in ViewState at 0 for this page instance.
                ViewState["salesCustomerArticlesWindowID"] = 0;

                // Inicializar dados na primeira vez que a página é carregada
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                // Clears the custom query and title that the sub-sub-family help lists keep in
                // Session, so values left by earlier use do not carry into this page's lookups.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // The working date comes from the general, terminal and company settings, not from
                // the server clock.
                DateTime currentDateTime =
                    Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // The default range runs from 1 January of the working date's year up to the
                // working date. For example, a working day in mid-June gives 1 January to that
                // day. Both dates are formatted in the current culture's short date pattern.
                txtFromDate.Text = new DateTime(currentDateTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentDateTime.ToShortDateString();

                #region Check custom version of report

                // When a custom version of the report file exists for this company, the row is
                // shown and index 1 is preselected. Otherwise the row is hidden and index 0, the
                // first item, stays selected.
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

                #endregion Check custom version of report

                // Order options are code, designation and tax payer ID, each stored as its byte
                // value from the report helper's ordering enum.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)BusinessFunctions.BFReports.eOrderByCriteria.Code).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), ((byte)BusinessFunctions.BFReports.eOrderByCriteria.Designation).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByTaxPayerID"), ((byte)BusinessFunctions.BFReports.eOrderByCriteria.TaxPayerID).ToString()));

                // FindControl returns null if the template has no control with that ID, so the
                // image path is set only when the control is found.
                HtmlImage ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress is object) ajaxProgress.Src = $"{CurrentSession.Style.ImagesPath}ajaxload2.gif";

                // Saves the local currency's code in ViewState. The currency check below reads it
                // back on this and every later postback, so this line must run before that check
                // on the first load.
                ViewState["CurrencyCode"] = new BusinessFunctions.BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Runs the send-to change handler once, with null sender and arguments, so the
                // page starts in the state that matches the Screen default. The handler therefore
                // must not use its parameters.
                ddlSendTo_SelectedIndexChanged(null, null);

                // Fill dropdown lists
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                // Only Customer is passed as an entity type, so the document type choices are tied
                // to customer documents. They also depend on the company's certification country.
                List<eEntityType> switchEntityTypes = new List<eEntityType>
                {
                    eEntityType.Customer,
                };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, switchEntityTypes, true, false);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);

                #endregion BindData() - First Time Initialization
            }

            #region Register WebUserControls Textbox Help

            // Runs on every request, not just the first, because the link between each text box
            // and its help list is not kept across postbacks.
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

            #endregion Register WebUserControls Textbox Help

            // Both filters run on every load, postbacks included. The sub-family and
            // sub-sub-family help lists are refreshed after the text box registrations above.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            // ddlCurrencyToUse must have a selected value that converts to a byte, or
            // Convert.ToByte throws. With Default the user may type or look up a currency code.
            // Any other choice puts the saved local code in the field and locks it.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == ((byte)ReportTools.eCurrencyToUse.Default))
            {
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                // On every load where the choice is not Default, this overwrites whatever the user
                // typed with the code saved in ViewState on the first load.
                txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            #region Keyboard Shortcuts

            // adds a script that will override the form's default "escape key" behavior
            OverrideFormKeyEscape(Window.GetCloseScript());

            #endregion Keyboard Shortcuts
            // Startup scripts registered through ScriptManager also run after partial UpdatePanel
            // postbacks, so the multiselect widgets are built again. Each script uses its own key,
            // because a second registration with the same type and key would be ignored.
            string documentTypeSelectScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", documentTypeSelectScript, addScriptTags: true);

            // Same pattern for the currency select, rebuilt on every request alongside the other
            // two.
            string currencySelectScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", currencySelectScript, addScriptTags: true);

            string shippingTypesListScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            // Last of the three registrations. All of them rely on the multiselect library added
            // in OnInit being loaded first.
            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", shippingTypesListScript, addScriptTags: true);
        }

        #endregion Page_Load

        #endregion UI Events
    }
}
