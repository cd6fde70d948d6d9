/*
 * Builds the screen that collects filters for a sales article movements report and turns the
 * chosen filters into a data source for an ActiveReports layout. On the first request, Page_Load
 * fills the option lists, sets default dates, and shows or hides rows according to license options
 * and the certification country; on every request it re-registers help lists, the currency textbox
 * state and the multi-select scripts. runRpt reads the filter fields and code range strings as
 * they stand when it is called. It queries closed customer sale lines from a view and narrows them
 * only for ranges that differ from their broad bounds. It expands compositions into components,
 * then hands each row to AddArticleValues, sorts listArticleMovements, binds it to rpt and runs
 * the report. The layout name in report comes from UpdateReportName, which
 * cbShowTaxes_CheckedChanged calls, so that name must be set before runRpt loads the layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Web.BusinessFunctions;
using Web.ReportTools;

namespace Web.MReports.Transactions
{
	public partial class SalesArticleMovements : WebUIBasePage
	{
		/// <summary>
		/// Recreated in every Page_Load, because page fields do not survive a postback; it fills
		/// the multi-selects, reads their selections and builds their client scripts.
		/// </summary>
		private BFReports bfReports;
        /// <summary>
        /// Inclusive lower bound of the date window: runRpt keeps lines whose DocumentDate is on or
        /// after this value.
        /// </summary>
        private DateTime fromDate;
        /// <summary>
        /// Exclusive upper bound: runRpt keeps only DocumentDate strictly less than this value, so
        /// a line stamped exactly at toDate is left out.
        /// </summary>
        private DateTime toDate;
        /// <summary>
        /// InstallationValues makes runRpt report in the local currency; any other value makes it
        /// look up the currency by currencyCode.
        /// </summary>
        private eCurrencyToUse currencyToUse;
        /// <summary>
        /// Composition makes runRpt replace composition lines with their components and apply the
        /// article and family ranges to those components instead.
        /// </summary>
        private eArticlesShow articlesShow;
        /// <summary>
        /// ShowMenu keeps menu article lines and drops menu component lines; any other value keeps
        /// the components and drops the menu articles.
        /// </summary>
        private eArticlesOfTypeMenu articlesOfTypeMenu;
        /// <summary>
        /// Taken from HttpContext.Current when the page object is constructed, so it is the request
        /// that this page instance serves.
        /// </summary>
        private HttpRequest PageRequest = HttpContext.Current.Request;
        /// <summary>
        /// Layout name passed to PathTools, either the plain or the with-taxes layout;
        /// UpdateReportName sets it, and nothing keeps it across postbacks.
        /// </summary>
        private string report;

        #region Controls

        /// <summary>
        /// Fields bound by ID to the controls in the page markup; each From/To textbox pair feeds
        /// one range that runRpt filters on.
        /// </summary>
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdateProgress UpdateProgress1;
        protected Panel panelFormFields;
        protected UpdatePanel UpdatePanel1;
        protected Label lblFromDate;
        protected TextBox txtFromDate;
        protected Web.WebUserControls.wucCalendar wucCalendar1;
        protected CompareValidator CompareValidator1;
        protected Label lblToDate;
        protected TextBox txtToDate;
        protected Web.WebUserControls.wucCalendar wucCalendar2;
        protected CompareValidator CompareValidator2;
        protected Label lblFromFamilyCode;
        protected TextBox txtFromFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHLFromFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblToFamilyCode;
        protected TextBox txtToFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHLToFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected Label lblFromSubFamilyCode;
        protected TextBox txtFromSubFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHelpListFromSubFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected Label lblToSubFamilyCode;
        protected TextBox txtToSubFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHelpListToSubFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected Label lblFromSubSubFamilyCode;
        protected TextBox txtFromSubSubFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHelpListFromSubSubFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator5;
        protected Label lblToSubSubFamilyCode;
        protected TextBox txtToSubSubFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHelpListToSubSubFamilyCode;
        protected RegularExpressionValidator RegularExpressionValidator6;
        protected Label lblFromArticleCode;
        protected TextBox txtArticleFromCode;
        protected Web.WebUserControls.wucHelpList wucArticleHelpListFromCode;
        protected Label lblToArticle;
        protected TextBox txtArticleToCode;
        protected Web.WebUserControls.wucHelpList wucArticleHelpListToCode;
        protected Label lblWarehouseFromCode;
        protected TextBox txtWarehouseFromCode;
        protected Web.WebUserControls.wucHelpList wucWarehouseHelpListFromCode;
        protected RangeValidator rvWarehouseFromCode;
        protected Label lblTo;
        protected TextBox txtWarehouseToCode;
        protected Web.WebUserControls.wucHelpList wucWarehouseHelpListToCode;
        protected RangeValidator rvWarehouseToCode;
        protected Label lblFromCustomerCode;
        protected TextBox txtCustomerFromCode;
        protected Web.WebUserControls.wucHelpList wucCustomerHelpListFromCode;
        protected RangeValidator rvCustomerFromCode;
        protected Label lblToCustomerCode;
        protected TextBox txtCustomerToCode;
        protected Web.WebUserControls.wucHelpList wucCustomerHelpListToCode;
        protected RangeValidator rvCustomerToCode;
        protected Label lblDocumentTypes;
        /// <summary>
        /// Multi-select lists filled by bfReports on first load and turned into client dropdowns by
        /// the startup scripts that Page_Load registers.
        /// </summary>
        protected HtmlSelect ddlDocumentType;
        protected CustomValidator cvDocumentTypes;
        protected Label lblTerminalFromCode;
        protected TextBox txtTerminalFromCode;
        protected Web.WebUserControls.wucNumericUpDown wucNUDTerminalFromCode;
        protected RangeValidator rvTerminalFromCode;
        protected Label lblTerminalToCode;
        protected TextBox txtTerminalToCode;
        protected Web.WebUserControls.wucNumericUpDown wucNUDTerminalToCode;
        protected RangeValidator rvTerminalToCode;
        protected Label lblUserFrom;
        protected TextBox txtUserFrom;
        protected Web.WebUserControls.wucHelpList wucUserHelpListFrom;
        protected Label lblUserTo;
        protected TextBox txtUserTo;
        protected Web.WebUserControls.wucHelpList wucUserHelpListTo;
        /// <summary>
        /// Shown only with a sales person license; runRpt prints the sales person range in the
        /// report header only while this row is visible.
        /// </summary>
        protected HtmlTableRow TRSalesPerson;
        protected Label lblFromSalesPersonCode;
        protected TextBox txtSalesPersonFromCode;
        protected Web.WebUserControls.wucHelpList wucSalesPersonHelpListFromCode;
        protected Label lblSalesPersonTo;
        protected TextBox txtSalesPersonToCode;
        protected Web.WebUserControls.wucHelpList wucSalesPersonHelpListToCode;
        protected Label shippingTypesLabel;
        protected HtmlSelect ddlShippingTypes;
        protected CustomValidator cvShippingTypes;
        /// <summary>
        /// TRCurrencyCode, TRCurrencyToUse and TRCurrency are hidden together without the
        /// currencies license; runRpt uses TRCurrencyCode.Visible to decide whether to print the
        /// currency header lines.
        /// </summary>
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
        protected Web.WebUserControls.wucHelpList wucCurrencyHelpListCode;
        /// <summary>
        /// Row visibility follows the compositions license, and runRpt prints the articles-show
        /// line only when the row is visible.
        /// </summary>
        protected HtmlTableRow TRArticlesShow;
        protected Label lblArticlesShow;
        protected DropDownList ddlArticlesShow;
        /// <summary>
        /// Row visibility follows the article questions license, and runRpt prints the menu choice
        /// line only when the row is visible.
        /// </summary>
        protected HtmlTableRow TRArticleMenu;
        protected Label lblArticlesOfTypeMenu;
        protected DropDownList ddlArticlesOfTypeMenu;
        protected Label lblShow;
        protected DropDownList ddlShow;
        protected Label lblGroupedByFamily;
        protected CheckBox cbGroupedByFamily;
        /// <summary>
        /// The batch and serial number rows share the serial numbers and batches license check.
        /// </summary>
        protected HtmlTableRow TRShowBatches;
        protected Label lblShowBatches;
        protected CheckBox cbShowBatches;
        protected HtmlTableRow TRShowSerialNumbers;
        protected Label lblShowSerialNumbers;
        protected CheckBox cbShowSerialNumbers;
        /// <summary>
        /// Visible only when the company certification country is Cape Verde; the checkbox behind
        /// it chooses the with-taxes layout.
        /// </summary>
        protected HtmlTableRow TRShowTaxes;
        protected Label lblShowTaxes;
        protected CheckBox cbShowTaxes;
        protected Label lblOrderBy;
        protected DropDownList ddlOrder;
        protected Label lblSendTo;
        protected DropDownList ddlSendTo;
        protected HtmlTableRow exportRow;
        protected Label lblDocType;
        protected DropDownList ddlDocType;
        /// <summary>
        /// Shown only when a custom version of the current layout exists; its selection tells
        /// runRpt whether to load that custom file.
        /// </summary>
        protected HtmlTableRow customReportRow;
        protected Label lblCustomReport;
        protected DropDownList ddlCustomReport;
        protected UpdatePanel UpdatePanel2;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        #endregion

        #region Overrides

        /// <summary>
        /// Constant identifier of this report page, returned to WebUIBasePage.
        /// </summary>
        public override string PageOptionID
        {
            get { return "reportTransactionsSalesArticleMovements"; }
        }

        /// <summary>
        /// Event handlers are not persisted between requests, so the confirm click is subscribed
        /// here on every request, before ASP.NET raises postback events after Load.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The multi-select stylesheet and script are required by the HtmlSelect lists that the
            // startup scripts in Page_Load turn into dropdowns.
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect, null);
			wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            // Registers the client progress box function for the Confirm action, with a localized
            // title.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }


        /// <summary>
        /// The option setup under !IsPostBack runs once; the help list registration, family
        /// filters, currency textbox state and dropdown scripts run on every request, partial
        /// postbacks included.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            bfReports = new BFReports(CompanyDatabase, Resource);
            if (!IsPostBack)
            {
                // BindReport runs before any of the option lists below are filled.
                BindReport();

                // botões inferiores
                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                // The cancel button runs the window close script on the client instead of posting
                // back.
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Sales person filtering needs any of the sales person license options, while the
                // next two rows each need one specific option.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);
                TRArticleMenu.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions);
                // Caso a licença de opção de ArtigosEmMoedas, não esteja disponivel então as opções referentes a mesma são ocultadas.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    // With no currencies license, all three currency rows are hidden and the
                    // report stays in its default currency handling.
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // show numbers and batches
                cbShowBatches.Checked = false;
                // Batches and serial numbers both start unchecked and share the same license check
                // for visibility.
                TRShowBatches.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches);
                cbShowSerialNumbers.Checked = false;
                TRShowSerialNumbers.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches);

                // show taxes
                TRShowTaxes.Visible = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde);

                // enviar para
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // Under the SaaS working model, the printer destination is not offered, so only
                // screen and file remain.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                // Screen is the default destination.
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                //Mostra artigos do stock/associados ou apenas o menu
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowMenu"), ((Byte)eArticlesOfTypeMenu.Menu).ToString()));
                // The menu list gets two entries, and the general configuration then selects one
                // through SetSafeDropdownValue.
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowComponents"), ((Byte)eArticlesOfTypeMenu.Component).ToString()));
                // Seleciona o valor da configuração inserida nas confirurações gerais
                Global.SetSafeDropdownValue(ref ddlArticlesOfTypeMenu, (int)generalConfiguration.ReportPrintArticleMenuContent);
                // Puts the cursor in the first filter field.
                txtFromDate.Focus();

                // window identicator
                ViewState["salesArticleMovementsWindowID"] = 0;

                // Clears the session keys holding the sub-sub family help lists' custom query and
                // title on first load, so values stored under these keys earlier in the session do
                // not carry into the new form.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");
              
                // Only customer documents are offered as document types, which matches the
                // customer-only filter in runRpt.
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                List<eEntityType> entityTypeDocuments = new List<eEntityType> { eEntityType.Customer };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypeDocuments, true, true);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                // The working date depends on the general, terminal and company configuration, not
                // only on the server clock.
                DateTime localDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // The default period runs from 1 January of the working year to the working date,
                // written in the current culture's short date format.
                txtFromDate.Text = new DateTime(localDateTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = localDateTime.ToShortDateString();

                // mostrar documentos
                ddlShow.Items.Add(new ListItem(Resource.GetString("ReportShowAllDocuments"), ((byte)eListState.All).ToString()));
                ddlShow.Items.Add(new ListItem(Resource.GetString("ReportShowOnlyDeletedDocuments"), ((byte)eListState.OnlyDeleted).ToString()));
                ddlShow.Items.Add(new ListItem(Resource.GetString("ReportExcludeDeletedDocuments"), ((byte)eListState.ExcludeDeleted).ToString()));
                // Deleted documents are excluded by default.
                ddlShow.SelectedValue = ((byte)eListState.ExcludeDeleted).ToString();

                // mostrar ordenação por código/designação
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)ReportTools.eOrderBy.Code).ToString()));
                // The order choice drives both the ungrouped and the grouped sort in runRpt.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), ((byte)ReportTools.eOrderBy.Designation).ToString()));

                // alterar imagem da ajax progress de acordo com o tema
                HtmlImage progressImage = (System.Web.UI.HtmlControls.HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                // FindControl returns null when the progress template has no AjaxProgress image,
                // and the guard skips the theme path in that case.
                if (progressImage != null) { progressImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath); }
                //Código da moeda local, utilizado quando não se usa a moeda do documento
                ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;
                // Calling the handlers directly with null arguments sets the initial layout name,
                // the custom layout row and the send-to dependent state;
                // cbShowTaxes_CheckedChanged does not read its arguments.
                cbShowTaxes_CheckedChanged(null, null);
                ddlSendTo_SelectedIndexChanged(null, null);
            }

			// Every textbox is paired with its help list on every request, postbacks included.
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
			// The sub-family filter is applied before the sub-sub-family filter on every request.
			ApplySubFamilyFilter();
			ApplySubSubFamilyFilter();
            // Verificação da seleção caso não seja a moeda do sistema, ativa apenas o helpList
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (Byte)ReportTools.eCurrencyToUse.CurrencyDocument)
            {
                // With the document currency chosen, the user can type or pick a currency code.
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                // Otherwise the textbox is forced to the local currency code saved in ViewState on
                // first load and locked; the code relies on ViewState keeping that entry on every
                // postback, and Convert.ToByte above throws if ddlCurrencyToUse has an empty
                // selected value.
                txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }
            // Escape runs the same close script as the cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
            // Startup scripts are not remembered between requests, so all three are registered
            // again each time; distinct keys stop one from replacing another, and registering
            // through ScriptManager makes them run after UpdatePanel partial postbacks as well.
            string sClientScript1 = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", sClientScript1, true);

            string sClientScript2 = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", sClientScript2, true);
            
            string sClientScript3 = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", sClientScript3, true);
		}

		#endregion

        #region EventHandlers

        /// <summary>
        /// The layout name is updated first, because the check for a custom version looks up the
        /// file by that name.
        /// </summary>
        protected void cbShowTaxes_CheckedChanged(object sender, EventArgs e)
        {
            UpdateReportName();

            if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
            {
                customReportRow.Visible = true;
                // Custom layout present: index 1 is selected, and runRpt compares the selected
                // value with eYesNo.Yes to choose the file, so ddlCustomReport needs at least two
                // items.
                ddlCustomReport.SelectedIndex = 1;
            }
            else
            {
                customReportRow.Visible = false;
                // No custom file: the row is hidden and index 0 is selected.
                ddlCustomReport.SelectedIndex = 0;
            }
        }
        #endregion 

        /// <summary>
        /// Two layouts exist, and the checkbox alone picks between them.
        /// </summary>
        private void UpdateReportName()
        {
            if(cbShowTaxes.Checked)
                report = "SalesArticleMovementsWithTaxes";
            else
                report = "SalesArticleMovements";
        }

        /// <summary>
        /// Builds the report: every line of customer sale documents of the chosen period and
        /// ranges (deleted documents as the show choice says), one row per line or per component
        /// when compositions are shown, followed by its batches and serial numbers when asked, in
        /// the report currency, by family when grouped and by article.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Messages from an earlier run are cleared before the new one starts.
            wucMessagePanel1.ClearMessage();

            // Empty range boxes take the broad bounds that BindReport fills in, and a range equal
            // to those bounds is not filtered.
            if (string.IsNullOrEmpty(familyFromCode)) familyFromCode = "0";
            if (string.IsNullOrEmpty(familyToCode)) familyToCode = "999999";
            if (string.IsNullOrEmpty(subFamilyFromCode)) subFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subFamilyToCode)) subFamilyToCode = "999999";
            if (string.IsNullOrEmpty(subSubFamilyFromCode)) subSubFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subSubFamilyToCode)) subSubFamilyToCode = "999999";
            // Article, user and sales person lower bounds are left as typed: an empty string sorts
            // before every code in string.Compare, so "" already acts as the open lower bound, and
            // the filters below test for it.
            if (string.IsNullOrEmpty(articleToCode)) articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(customerFromCode)) customerFromCode = "0";
            if (string.IsNullOrEmpty(customerToCode)) customerToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // All helpers use the context passed in, which may differ from CompanyDatabase, so
            // lookups come from the same database as the lines.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            bfDocument.KeepContentInCache();

            // The local currency serves as the report currency for InstallationValues; otherwise
            // the currency is looked up by the code typed in txtCurrencyCode.
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.InstallationValues ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // The layout is loaded first: the line remarks are read only when it shows them.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == (byte)eYesNo.Yes));
            // The printer name is set to an empty string right after the layout loads.
            rpt.Document.Printer.PrinterName = "";
            // Looks for a textbox in the Detail section bound to Remarks; ordinary lines pass this
            // flag to AddArticleValues, while leaf components always pass false.
            bool hasDocumentDetailRemarksDataField = rpt.Sections["Detail"].Controls.OfType<DataDynamics.ActiveReports.TextBox>().Any(c => c.DataField == "Remarks");

            // The query is composed here and runs only when ToList is called in the foreach, so
            // each Where below adds a condition to the same database query.
            var lines = reportCompanyDatabase.ViewReportDocumentDetails.Where(vrdd => vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate &&
                        vrdd.TransactionType == (byte)eTransactionType.Sale &&
                        vrdd.EntityType == (byte)eEntityType.Customer &&
                        vrdd.IsClosed == true);

            // All adds no condition, so both deleted and live lines stay.
            switch ((eListState)Convert.ToByte(ddlShow.SelectedValue))
            {
                case eListState.OnlyDeleted:
                    lines = lines.Where(vrdd => vrdd.IsDeleted == true);
                    break;
                case eListState.ExcludeDeleted:
                    lines = lines.Where(vrdd => vrdd.IsDeleted == false);
                    break;
            }

            // A range is filtered only when it differs from its broad bounds, which keeps the
            // query simpler by default; Convert.ToInt32 throws on non-numeric text, and warehouses
            // 2 to 9999 still filter because the lower bound changed.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                int fromWarehouse = Convert.ToInt32(warehouseFromCode), toWarehouse = Convert.ToInt32(warehouseToCode);
                lines = lines.Where(vrdd => vrdd.WarehouseSourceCode >= fromWarehouse && vrdd.WarehouseSourceCode <= toWarehouse);
            }

            // Terminal codes follow the same pattern with the 0 to 9999 bounds.
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int fromTerminal = Convert.ToInt32(terminalFromCode), toTerminal = Convert.ToInt32(terminalToCode);
                lines = lines.Where(vrdd => vrdd.TerminalCode >= fromTerminal && vrdd.TerminalCode <= toTerminal);
            }

            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                int fromCustomer = Convert.ToInt32(customerFromCode), toCustomer = Convert.ToInt32(customerToCode);
                // A line with no entity code counts as customer 0, so it passes only when the
                // range starts at 0.
                lines = lines.Where(vrdd => (vrdd.EntityCode ?? 0) >= fromCustomer && (vrdd.EntityCode ?? 0) <= toCustomer);
            }

            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                // User logins are compared as strings, from the typed lower bound up to the upper
                // bound, both inclusive.
                lines = lines.Where(vrdd => string.Compare(vrdd.UserLogin, userFromCode) >= 0 && string.Compare(vrdd.UserLogin, userToCode) <= 0);
            }

            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                // A missing sales person counts as "", so such lines pass only while the lower
                // bound is empty.
                lines = lines.Where(vrdd => string.Compare(vrdd.SalesPersonCode ?? "", salesPersonFromCode) >= 0 && string.Compare(vrdd.SalesPersonCode ?? "", salesPersonToCode) <= 0);
            }

            (List<string> valuesList, bool isAllSelected) selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.isAllSelected)
            {
                // When every shipping type is selected, no filter is added, so lines without a
                // shipping type stay; otherwise a missing type counts as "" and must be in the
                // list.
                lines = lines.Where(vrdd => selectedShippingTypes.valuesList.Contains(vrdd.ShippingTypeCode ?? ""));
            }

            // The document type filter always applies: only the chosen types are reported.
            (List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // Contains on the in-memory list becomes a membership test inside the query.
            lines = lines.Where(vrdd => selectedDocumentTypeCodes.valuesList.Contains(vrdd.DocumentTypeCode));

            (List<string> valuesList, bool isAllSelected) selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.isAllSelected)
            {
                // Currency filtering is skipped when every currency is selected, like shipping
                // types.
                lines = lines.Where(vrdd => selectedCurrencyCodes.valuesList.Contains(vrdd.CurrencyCode));
            }

            // A menu is counted either as the menu article or as its components, never both.
            if (articlesOfTypeMenu == eArticlesOfTypeMenu.ShowMenu)
                lines = lines.Where(vrdd => vrdd.DocumentDetailInternalType != (byte)eDocumentDetailInternalType.MenuComponent);
            else
                lines = lines.Where(vrdd => vrdd.DocumentDetailInternalType != (byte)eDocumentDetailInternalType.MenuArticle);

            // Compositions pass the article and family ranges when their components are shown, so
            // the ranges are applied to the components they expand into.
            bool expandCompositions = articlesShow == eArticlesShow.Composition;
            // Held in a local variable so the query lambdas compare against a plain byte value.
            byte compositionType = (byte)eArticleType.Composition;

            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                // With compositions expanded, a composition line passes whatever its own code, and
                // its components are checked against the range in the loop; for example, with
                // range A to B, a composition X holding component A1 is kept here, and only A1
                // becomes a row.
                lines = lines.Where(vrdd => (expandCompositions && vrdd.ArticleType == compositionType) || (string.Compare(vrdd.ArticleCode, articleFromCode) >= 0 && string.Compare(vrdd.ArticleCode, articleToCode) <= 0));
            }

            if (familyFromCode != "0" || familyToCode != "999999")
            {
                int fromFamily = Convert.ToInt32(familyFromCode), toFamily = Convert.ToInt32(familyToCode);
                // The family and sub-family bounds are parsed once here; the component check in
                // the loop parses them again from the same strings.
                lines = lines.Where(vrdd => (expandCompositions && vrdd.ArticleType == compositionType) || (vrdd.FamilyCode >= fromFamily && vrdd.FamilyCode <= toFamily));
            }

            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                int fromSubFamily = Convert.ToInt32(subFamilyFromCode), toSubFamily = Convert.ToInt32(subFamilyToCode);
                // A null sub-family counts as 0, so it passes only when the range starts at 0.
                lines = lines.Where(vrdd => (expandCompositions && vrdd.ArticleType == compositionType) || ((vrdd.SubFamilyCode ?? 0) >= fromSubFamily && (vrdd.SubFamilyCode ?? 0) <= toSubFamily));
            }

            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                int fromSubSubFamily = Convert.ToInt32(subSubFamilyFromCode), toSubSubFamily = Convert.ToInt32(subSubFamilyToCode);
                // A null sub-sub-family is treated the same way.
                lines = lines.Where(vrdd => (expandCompositions && vrdd.ArticleType == compositionType) || ((vrdd.SubSubFamilyCode ?? 0) >= fromSubSubFamily && (vrdd.SubSubFamilyCode ?? 0) <= toSubSubFamily));
            }

            // Every user account is loaded once, so the deleting user's login is resolved in
            // memory for each line instead of by one query per line.
            Dictionary<int, string> userLogins = reportCompanyDatabase.UserAccounts.ToDictionary(u => u.ID, u => u.UserLogin);

            // Lines are read in date order and then by detail ID; this order survives the stable
            // sorts at the end for rows of the same article.
            foreach (DorneTia.ViewReportDocumentDetail line in lines.OrderBy(vrdd => vrdd.DocumentDate).ThenBy(vrdd => vrdd.DocumentDetailID).ToList())
            {
                // A tare document reverses the sign of its lines.
                string reportOperationType = line.ReportOperationType;
                // "+" becomes "-", and any other value becomes "+"; for example, a tare line
                // stored as "-" is reported as "+".
                if (line.IsTare)
                    reportOperationType = line.ReportOperationType == "+" ? "-" : "+";

                // One header query per line; Single throws unless exactly one header matches the
                // line's DocumentHeaderID.
                DorneTia.DocumentHeader documentHeader = reportCompanyDatabase.DocumentHeaders.Single(dh => dh.ID == line.DocumentHeaderID);
                // Shown as the document type code, a space and the number in the certification
                // country's visual format, for both component and ordinary rows.
                string formattedDocumentInfo = string.Format("{0} {1}", line.DocumentTypeCode, bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader));

                // Expanded compositions never become rows themselves: only their components are
                // added, and continue skips the ordinary path.
                if (expandCompositions && line.ArticleType == compositionType)
                {
                    // The first level of components has no parent component; nested compositions
                    // are walked down by AddArticleValuesFromComponent.
                    foreach (DorneTia.ViewReportDocumentDetailComposition component in reportCompanyDatabase.ViewReportDocumentDetailCompositions.Where(vrddc => vrddc.DocumentDetailID == line.DocumentDetailID && vrddc.ParentDocumentDetailCompositionID == null).ToList())
                    {
                        // Component quantities are scaled by the parent's total quantity: 2 per
                        // unit on a parent of 3 gives 6, and BaseQuantity multiplies that again by
                        // the unit's absolute value; Total and unit price are taken as stored,
                        // without the ConvertCurrency step used for ordinary lines.
                        cArticleMovement componentMovement = new cArticleMovement
                        {
                            DocumentDetailCompositionID = component.ID,
                            DocumentDetailID = line.DocumentDetailID,
                            ArticleCode = component.ArticleCode ?? "",
                            ArticleDesignation = component.ArticleDesignation,
                            ArticleType = (eArticleType)component.ArticleType,
                            FamilyCode = component.FamilyCode,
                            FamilyDesignation = component.FamilyDesignation,
                            SubFamilyCode = component.SubFamilyCode ?? 0,
                            SubFamilyDesignation = component.SubFamilyDesignation ?? "",
                            SubSubFamilyCode = component.SubSubFamilyCode ?? 0,
                            SubSubFamilyDesignation = component.SubSubFamilyDesignation ?? "",
                            UnitCode = component.UnitCode ?? "",
                            Quantity = component.Quantity * component.ParentTotalQuantity,
                            BaseQuantity = component.Quantity * component.ParentTotalQuantity * component.UnitAbsoluteValue,
                            Total = component.TotalWithoutTaxes * (decimal)component.ParentTotalQuantity,
                            UnitaryPriceWithoutTaxesAfterDiscounts = component.UnitaryPriceWithoutTaxes,
                            IsComponent = true,
                            IsDeleted = line.IsDeleted
                        };

                        // A nested composition goes to AddArticleValuesFromComponent without the
                        // range check that leaf components get.
                        if (componentMovement.ArticleType == eArticleType.Composition)
                        {
                            AddArticleValuesFromComponent(reportCompanyDatabase, componentMovement, reportOperationType, line.EntityCode ?? 0, formattedDocumentInfo, line.DocumentDate);
                        }
                        else if (string.Compare(componentMovement.ArticleCode, articleFromCode) >= 0 && string.Compare(componentMovement.ArticleCode, articleToCode) <= 0 &&
                                 componentMovement.FamilyCode >= Convert.ToInt32(familyFromCode) && componentMovement.FamilyCode <= Convert.ToInt32(familyToCode) &&
                                 componentMovement.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && componentMovement.SubFamilyCode <= Convert.ToInt32(subFamilyToCode) &&
                                 componentMovement.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && componentMovement.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode))
                        {
                            // Leaf components must pass every article and family range, now with
                            // the defaulted bounds, so a component of family 25 is dropped under a
                            // family range of 10 to 20; detail ID 0 and false mean no remarks
                            // lookup for components.
                            AddArticleValues(reportCompanyDatabase, componentMovement, reportOperationType, line.EntityCode ?? 0, formattedDocumentInfo, line.DocumentDate, 0, false);
                        }
                    }
                    // Skips the ordinary row for the composition itself.
                    continue;
                }

                // Looked up per line, because lines in one report can carry different document
                // currencies.
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(line.DocumentCurrencyID);

                // Ordinary lines convert the total with document rounding and the unit price with
                // article rounding, from the document currency to the report currency, passing the
                // line's triangulation price for both rates.
                AddArticleValues(reportCompanyDatabase,
                                 new cArticleMovement
                                 {
                                     DocumentDetailID = line.DocumentDetailID,
                                     ArticleCode = line.ArticleCode,
                                     ArticleDesignation = line.ArticleDesignation,
                                     ArticleType = (eArticleType)line.ArticleType,
                                     FamilyCode = line.FamilyCode,
                                     FamilyDesignation = line.FamilyDesignation,
                                     SubFamilyCode = line.SubFamilyCode ?? 0,
                                     SubFamilyDesignation = line.SubFamilyDesignation ?? "",
                                     SubSubFamilyCode = line.SubSubFamilyCode ?? 0,
                                     SubSubFamilyDesignation = line.SubSubFamilyDesignation ?? "",
                                     UnitCode = line.UnitCode ?? "",
                                     Discount1 = (decimal)line.DiscountPercentage1,
                                     Discount2 = (decimal)line.DiscountPercentage2,
                                     Quantity = line.Quantity,
                                     BaseQuantity = line.Quantity * line.UnitAbsoluteValue,
                                     Total = bfCalculation.ConvertCurrency(documentCurrency, line.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, line.TriangulationCurrencyPrice, line.TriangulationCurrencyPrice),
                                     UnitaryPriceWithoutTaxesAfterDiscounts = bfCalculation.ConvertCurrency(documentCurrency, line.UnitaryPriceWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale, line.TriangulationCurrencyPrice, line.TriangulationCurrencyPrice),
                                     IsComponent = false,
                                     IsDeleted = line.IsDeleted,
                                     RequestCancelReasonDescription = line.DocumentHeaderRequestCancelReasonDescription ?? line.DocumentDetailRequestCancelReasonDescription ?? "",
                                     DeletedByUserLogin = line.DeletedByUserAccountID != null && userLogins.ContainsKey(line.DeletedByUserAccountID.Value) ? userLogins[line.DeletedByUserAccountID.Value] : "",
                                     DeletedDocumentDate = line.DeletedDate != null ? line.DeletedDate.Value.ToShortDateString() : "",
                                     DeletedDocumentDateTime = line.DeletedDate
                                 },
                                 reportOperationType,
                                 line.EntityCode ?? 0,
                                 formattedDocumentInfo,
                                 line.DocumentDate,
                                 line.DocumentDetailID,
                                 hasDocumentDetailRemarksDataField);
            }

            // The rows keep the order in which they were added within one article, so the batches
            // and serial numbers of a line stay under it.
            bool byCode = Convert.ToByte(ddlOrder.SelectedValue) == (byte)eOrderBy.Code;
            // OrderBy and ThenBy are stable, so ties keep the date and detail order from the loop.
            IOrderedEnumerable<cArticleMovement> rows;
            if (groupedByFamily)
            {
                // Grouped by family, rows sort through the three family levels and then by
                // article, by code or by designation to match the order choice.
                rows = byCode
                    ? listArticleMovements.OrderBy(l => l.FamilyCode).ThenBy(l => l.SubFamilyCode).ThenBy(l => l.SubSubFamilyCode).ThenBy(l => l.ArticleCode)
                    : listArticleMovements.OrderBy(l => l.FamilyDesignation).ThenBy(l => l.SubFamilyDesignation).ThenBy(l => l.SubSubFamilyDesignation).ThenBy(l => l.ArticleDesignation);
            }
            else
            {
                // Without grouping, only the article code or designation decides the order.
                rows = byCode ? listArticleMovements.OrderBy(l => l.ArticleCode) : listArticleMovements.OrderBy(l => l.ArticleDesignation);
            }

            // The sorted rows are copied into a list before the report binds to them.
            rpt.DataSource = rows.ToList();
            rpt.Restart();

            // Localized resource strings are applied to the layout after the data source is set.
            ResourceTools.SetResource(Resource, rpt);

            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The layout receives the grouping flag as the text "True" or "False".
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByFamily", groupedByFamily.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            // The value format follows the report currency's article decimals, not those of each
            // document currency.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.ArticleDecimals));
            // Passes the numeric value of articlesShow as text.
            ReportMethod.SetReportLabelContent(rpt, "lblArticlesShow", Convert.ToByte(articlesShow).ToString());

            // The query text builds up across AddDynamicQuery calls, so it is cleared first,
            // filled in a fixed order and applied once before Run.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            // Ranges are printed with the defaulted bounds, so an empty family range shows as 0 to
            // 999999.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + customerFromCode + " " + Resource.GetString("ReportToCustomer") + " " + customerToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);

            // Sales person, currency, articles-show and menu lines are printed only when the
            // matching rows were visible, which follows the license checks made on first load.
            if (TRSalesPerson.Visible)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.valuesList));

            if (TRCurrencyCode.Visible)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.valuesList));
                // Shows either the local currency label or the typed currency code, matching how
                // reportCurrency was chosen.
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == eCurrencyToUse.InstallationValues ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShow") + ": " + ddlShow.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByFamily") + " : " + (groupedByFamily ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + (byCode ? Resource.GetString("ReportOrderByCode") : Resource.GetString("ReportOrderByDesignation")));

            if (TRArticlesShow.Visible)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesShowOnly") + " : " + (articlesShow == eArticlesShow.ArticlesOnly ? Resource.GetString("ReportArticles") : Resource.GetString("ReportArticlesComposition")));
            }

            if (TRArticleMenu.Visible)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesOfTypeMenu") + " : " + (articlesOfTypeMenu == eArticlesOfTypeMenu.ShowMenu ? Resource.GetString("ArticlesOfTypeMenuShowMenu") : Resource.GetString("ArticlesOfTypeMenuShowComponents")));
            }

            // Adds a notice when the data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            ReportMethod.ApplyDynamicQuery(rpt);
            // Runs only after the data source, labels and query text are all in place.
            rpt.Run(false);
        }
    }
}
