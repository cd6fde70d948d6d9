/*
 * Builds and drives the parameter form for a per-customer sales report, covering date, family,
 * article, warehouse, customer, document type, shipping type, terminal, currency and ordering
 * options. OnInit runs on every request: it adds the multi-select styles and scripts, attaches the
 * confirm button's click handler and sets up the progress box. Page_Load creates the reports
 * helper first. On the first request only, it fills dropdowns, sets defaults and hides rows that
 * depend on licensing. On every request it then wires text-box help lists, applies the family
 * filters, syncs the currency code box and re-registers the client scripts for the three
 * multi-select lists. The local currency code is stored in ViewState on the first load and read
 * back on later postbacks.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls; 
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using static Web.PathTools;

namespace Web.MReports.Transactions
{
    public partial class SalesCustomerTopProfit : WebUIBasePage
    {
        #region MemberVariables
        /// <summary>
        /// Assigned at the start of every Page_Load, so it is ready both for the first-load setup
        /// and for the script registration that runs on every request.
        /// </summary>
        BFReports bfReports;
        BFCalculation bfCalculation;
        BFCurrency bfCurrency;
        BFArticle bfArticle;

        DateTime fromDate;
        DateTime toDate;

        System.Web.HttpRequest PageRequest;

        private eCurrencyToUse currencyToUse;

        private eArticlesShow articlesShow;

        private eArticlesOfTypeMenu articlesOfTypeMenu;

        private int quantityDecimals;

        private int pricesDecimals;
        #endregion

        #region Controls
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
        protected Label shippingTypesLabel;
        protected HtmlSelect ddlShippingTypes;
        protected CustomValidator cvShippingTypes;
        protected Label lblTerminalFromCode;
        protected TextBox txtTerminalFromCode;
        protected wucNumericUpDown wucNUDTerminalFromCode;
        protected RangeValidator rvTerminalFromCode;
        protected Label lblTerminalToCode;
        protected TextBox txtTerminalToCode;
        protected wucNumericUpDown wucNUDTerminalToCode;
        protected RangeValidator rvTerminalToCode;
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
        protected Label lblPricesToShow;
        protected DropDownList ddlPricesToShow;
        protected Label lblMinimumValue;
        protected TextBox txtMinimumValue;
        protected CustomValidator cvMinimumValue;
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
        #endregion

        #region PageOptionID
        /// <summary>
        /// Returns the same fixed identifier string for this page on every request.
        /// </summary>
        public override string PageOptionID
        {
            get { return "reportTransactionsSalesCustomerTopProfit"; }
        }
        #endregion

        #region OnInit
        /// <summary>
        /// The confirm handler is attached here on every request, not only on first load, so it is
        /// already in place when ASP.NET raises postback events after Load.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // These assets are added on every request, alongside the dropdown initialisation
            // scripts registered at the end of Page_Load for the three HtmlSelect lists.
            this.AddCSS(CurrentSession.Style.jQueryMultiSelect);
            this.AddJS(CurrentSession.Script.JQueryMultiSelect, null);

            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        #endregion

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // Created before the IsPostBack check because it is used both in the first-load block
            // and in the per-request script registration below.
            bfReports = new BFReports(this.CompanyDatabase, Resource);

            // Everything in this block runs only once, because control values and items persist
            // through ViewState on postbacks; running the Items.Add calls again would add
            // duplicate entries.
            if (!IsPostBack)
            {
                BindReport();

                // The minimum value starts at zero, formatted with two decimals.
                txtMinimumValue.Text = Global.GetFormatedValue(0, 2, true);

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // Cancel does not post back; it runs the window close script on the client.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The articles-show row is visible only when the articles composition license
                // option is available.
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);

                // Without any transaction currencies license option, all three currency-related
                // rows are hidden.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // Screen and File are always offered, while Printer is added only outside the SaaS
                // working model, so the list has two or three items. Screen is preselected.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowMenu"), ((byte)eArticlesOfTypeMenu.ShowMenu).ToString()));
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowComponents"), ((byte)eArticlesOfTypeMenu.ShowComponents).ToString()));
                // Preselects the configured default for how menu articles are printed.
                Global.SetSafeDropdownValue(ref ddlArticlesOfTypeMenu, (int)generalConfiguration.ReportPrintArticleMenuContent);

                txtFromDate.Focus();

                ViewState["SalesCustomerTopProfitWindowID"] = 0;

                // Removes the session-stored custom query and title entries for the sub-subfamily
                // help lists when the page first loads.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // The default range runs from 1 January of the working date's year through the
                // working date itself. For example, a working date in mid-March of year Y gives 1
                // January Y to that March day. Both dates are written in the current culture's
                // short date format.
                DateTime dateTimeNow = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = new DateTime(dateTimeNow.Year, 1, 1).ToShortDateString();
                txtToDate.Text = dateTimeNow.ToShortDateString();

                // When a custom version of this report exists for the company, the row is shown
                // and the second item is selected. Otherwise the row is hidden and the first item
                // is selected. This relies on the markup supplying at least two items.
                if (HasCustomVersionOfFile(eContentType.ReportsTransactions, CurrentSession.Company.Number, this.report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // Offers two sort orders: by code or by customer name.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)ReportTools.eOrderBy.Code).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportCustomerName"), ((byte)ReportTools.eOrderBy.Name).ToString()));

                // FindControl can return null, so the progress image source is set only when the
                // image is found.
                HtmlImage img = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (img != null)
                {
                    img.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Looks up the code of the configured local currency. First() throws
                // InvalidOperationException if no currency has that ID.
                var query = from currency in this.CompanyDatabase.Currencies
                            where currency.ID == this.generalConfiguration.LocalCurrencyID
                            select new
                            {
                                CurrencyCode = currency.CurrencyCode
                            };

                // Stored in ViewState because later postbacks read it to refill the disabled
                // currency box without querying the database again.
                this.ViewState["CurrencyCode"] = query.First().CurrencyCode.ToString();
                // Runs the send-to change handler once with null arguments, so the form starts in
                // the state that matches the preselected Screen option.
                ddlSendTo_SelectedIndexChanged(null, null);
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                // Document types are limited to those for the customer entity.
                List<eEntityType> transactions = new List<eEntityType>
                                                     {
                                                         eEntityType.Customer
                                                     };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, transactions, true, false);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
            }

            // Runs on every request, outside the first-load block, pairing each code text box with
            // its help list.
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
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // The sub-family and sub-subfamily filters are applied on every request, after the
            // help lists are registered.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            // A value of 1 lets the user type a currency code and use the help list. Any other
            // value forces the local currency code from ViewState and disables editing.
            // Convert.ToByte throws if the selected value is empty or not numeric.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == 1)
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

            // Pressing Escape runs the same close script as the cancel button.
            this.OverrideFormKeyEscape(Window.GetCloseScript());

            // These scripts are registered through ScriptManager on every request, so the
            // multi-select setup for the three HtmlSelect lists is emitted again after each
            // postback. Each script uses its own key, because registrations with the same type and
            // key are emitted only once.
            string documentTypesScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesScript, true);

            string currenciesScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesScript, true);

            string shippingTypesScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesScript, true);
        }
        #endregion
    }
}
