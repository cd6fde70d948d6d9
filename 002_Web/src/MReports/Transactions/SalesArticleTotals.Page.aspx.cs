/*
 * Builds and prepares the filter form for a sales-by-article totals report. OnInit, which runs on
 * every request, loads the jQuery multiselect assets, attaches the Confirm click handler and sets
 * up a client progress box. Page_Load creates the BFReports helper on each request. On the first
 * load only, it fills the dropdowns, shows or hides rows by license option, sets the default date
 * range and stores the local currency code in ViewState. On every load it links each code textbox
 * to its help list, reapplies the family filters, syncs the currency textbox with the
 * currency-to-use choice and registers scripts that set up the three multi-select boxes.
 */
namespace Web.MReports.Transactions
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Web.ReportTools;
	using Web.BusinessFunctions;
	using Web.WebUserControls;

	public partial class SalesArticleTotals : WebUIBasePage
	{
		BFCurrency bfCurrency;
		BFReports bfReports;
		BFCalculation bfCalculation;
		BFArticle bfArticle;

		DateTime fromDate;
		DateTime toDate;
		bool groupedByUnit;
		bool includeTaxes;
		eCurrencyToUse currencyToUse;
		eArticlesShow articlesShow;
		eArticlesOfTypeMenu articlesOfTypeMenu;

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
		protected Label lblGroupedByFamily;
		protected CheckBox cbGroupedByFamily;
		protected Label lblGroupedByUnit;
		protected CheckBox cbGroupedByUnit;
		protected Label lblIncludeTaxes;
		protected CheckBox cbIncludeTaxes;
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


		/// <summary>
		/// Fixed option identifier exposed through the base-class property for this report page.
		/// </summary>
		public override string PageOptionID => "reportTransactionsSalesArticleTotals";

		/// <summary>
		/// Runs on every request, postback or not. Web Forms event subscriptions do not carry over
		/// between requests, so the Confirm click would not reach wucButton_OnCommand without the
		/// subscription made here.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// The multiselect stylesheet and script go with the dropdown init scripts that
			// Page_Load registers at its end for the document-type, currency and shipping-type
			// selects.
			AddCSS(CurrentSession.Style.jQueryMultiSelect);
			AddJS(CurrentSession.Script.JQueryMultiSelect, null);

			wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
			// Sets up the client progress box with a resource title and an empty message, using
			// the same "Confirm" identifier that Page_Load gives wucButtonConfirm.
			ProgressBox.ProgressMessageBoxJavascriptFunction(
				this,
				Resource.GetString("ProgressBoxTitle"),
				string.Empty,
				"Confirm");
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			// Created before the IsPostBack check because both the first-load fills and the script
			// generation at the end of this method use it on every request.
			this.bfReports = new BFReports(CompanyDatabase, Resource);

			if (!IsPostBack)
			{
				this.BindReport();
				this.wucButtonConfirm.InitButton("Confirm", string.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
				this.wucButtonCancel.InitButton("Cancel", string.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
				// Cancel does not post back. It runs the window close script in the browser, the
				// same script that the Escape override below uses.
				this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

				// Row visibility is set only on first load. Control visibility is kept in
				// ViewState, so these choices carry over to postbacks without being checked again.
				this.TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(
					cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

				this.TRArticlesShow.Visible =
					CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);

				this.TRArticleMenu.Visible =
					CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions);

				// The three currency rows are hidden together, so without the currency license
				// option no currency filter or currency choice is shown.
				if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
				{
					this.TRCurrencyCode.Visible = false;
					this.TRCurrencyToUse.Visible = false;
					this.TRCurrency.Visible = false;
				}

				// Each item value is the enum cast to byte and turned into a string, so Screen,
				// Printer and File compare as numeric text. Screen and File are always offered.
				// Printer is left out in the SaaS working model.
				this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToScreen"), 
					((byte)eReportSendTo.Screen).ToString()));

				if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
					this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));

				this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

				this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

				// Offers two choices for articles of type menu, listing the menu itself or its
				// components. The starting selection comes from the general configuration's
				// ReportPrintArticleMenuContent value.
				this.ddlArticlesOfTypeMenu.Items.Add(new ListItem(this.Resource.GetString("ArticlesOfTypeMenuShowMenu"), ((byte)eArticlesOfTypeMenu.Menu).ToString()));

				this.ddlArticlesOfTypeMenu.Items.Add(new ListItem(this.Resource.GetString("ArticlesOfTypeMenuShowComponents"), ((byte)eArticlesOfTypeMenu.Components).ToString()));

				Global.SetSafeDropdownValue(ref this.ddlArticlesOfTypeMenu, (int)this.generalConfiguration.ReportPrintArticleMenuContent);

				this.txtFromDate.Focus();

				// Starts the window identifier kept in ViewState at 0 on first load.
				this.ViewState["salesArticleTotalsWindowID"] = 0;

				// Clears the session keys under the FamilyReport prefix that hold the custom query
				// and title for the sub-sub-family help lists, so a freshly opened page does not
				// start from earlier entries.
				this.Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
				this.Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
				this.Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
				this.Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

				this.Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
				this.Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
				this.Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
				this.Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

				// The default range runs from 1 January of the current working date's year up to
				// that working date. For example, a working date in March of year Y gives 1
				// January of Y through that March day. Both are written in the current culture's
				// short date format.
				DateTime today = Global.GetCurrentWorkingDateTime(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

				this.txtFromDate.Text = new DateTime(today.Year, 1, 1).ToShortDateString();
				this.txtToDate.Text = today.ToShortDateString();

				// The custom report row only appears when the company has its own version of this
				// report file. In that case the second dropdown entry is preselected. Otherwise
				// the row is hidden and the first entry is kept.
				if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, this.report))
				{
					this.customReportRow.Visible = true;
					this.ddlCustomReport.SelectedIndex = 1;
				}
				else
				{
					this.customReportRow.Visible = false;
					this.ddlCustomReport.SelectedIndex = 0;
				}

				// Adds the order options, code first and then designation. With no explicit
				// selection, ordering by code is what shows first.
				this.ddlOrder.Items.Add(new ListItem(this.Resource.GetString("ReportOrderByCode"), ((byte)ReportTools.eOrderBy.Code).ToString()));
				this.ddlOrder.Items.Add(new ListItem(this.Resource.GetString("ReportOrderByDesignation"), ((byte)ReportTools.eOrderBy.Designation).ToString()));

				// The AjaxProgress image is looked up inside the UpdateProgress template and may
				// be absent, hence the null check before its source is set from the style's image
				// path.
				var ajaxImage = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
				if (ajaxImage != null)
				{
					ajaxImage.Src = $"{CurrentSession.Style.ImagesPath}ajaxload2.gif";
				}

				// Stores the local currency code in ViewState. The currency check later in this
				// method reads it on every request when the choice is not Specific, so it must be
				// stored here on first load before that read.
				this.ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

				// Calls the send-to handler directly with null arguments so the controls that
				// depend on the send-to choice match the default Screen selection.
				this.ddlSendTo_SelectedIndexChanged(null, null);

				// Fills the shipping-type, document-type and currency multi-selects. Document
				// types are limited to the Customer entity type and the company's certification
				// country.
				this.bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
				var documentTypes = new List<eEntityType> { eEntityType.Customer };
				this.bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, this.CurrentSession.CompanyCertificationCountry, documentTypes, true, false);
				this.bfReports.FillCurrencySelectOptions(ddlCurrencies);
			}

			// Help lists are linked on every request, postbacks included, since this registration
			// is not carried over between requests.
			this.RegisterTextboxHelp(this.txtFromFamilyCode, this.wucHLFromFamilyCode);
			this.RegisterTextboxHelp(this.txtToFamilyCode, this.wucHLToFamilyCode);

			this.RegisterTextboxHelp(this.txtFromSubFamilyCode, this.wucHelpListFromSubFamilyCode);
			this.RegisterTextboxHelp(this.txtToSubFamilyCode, this.wucHelpListToSubFamilyCode);

			this.RegisterTextboxHelp(this.txtFromSubSubFamilyCode, this.wucHelpListFromSubSubFamilyCode);
			this.RegisterTextboxHelp(this.txtToSubSubFamilyCode, this.wucHelpListToSubSubFamilyCode);

			this.RegisterTextboxHelp(this.txtArticleFromCode, this.wucArticleHelpListFromCode);
			this.RegisterTextboxHelp(this.txtArticleToCode, this.wucArticleHelpListToCode);

			this.RegisterTextboxHelp(this.txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
			this.RegisterTextboxHelp(this.txtWarehouseToCode, this.wucWarehouseHelpListToCode);

			this.RegisterTextboxHelp(this.txtCustomerFromCode, this.wucCustomerHelpListFromCode);
			this.RegisterTextboxHelp(this.txtCustomerToCode, this.wucCustomerHelpListToCode);

			this.RegisterTextboxHelp(this.txtUserFrom, this.wucUserHelpListFrom);
			this.RegisterTextboxHelp(this.txtUserTo, this.wucUserHelpListTo);

			this.RegisterTextboxHelp(this.txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
			this.RegisterTextboxHelp(this.txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);

			this.RegisterTextboxHelp(this.txtCurrencyCode, this.wucCurrencyHelpListCode);

			// The sub-family filter is applied before the sub-sub-family filter, following the
			// order of the family levels.
			this.ApplySubFamilyFilter();
			this.ApplySubSubFamilyFilter();

			// Needs ddlCurrencyToUse to hold a selected value that parses as a byte. When the
			// choice is Specific, the code can be typed and browsed. For any other choice, the
			// textbox is reset to the stored local currency code and locked, and its help list is
			// hidden.
			if (Convert.ToByte(this.ddlCurrencyToUse.SelectedValue) == (byte)eCurrencyToUse.Specific)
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

			// Escape runs the same window close script as the Cancel button.
			this.OverrideFormKeyEscape(Window.GetCloseScript());

			//Initialize combobox
			var documentTypesInitScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
			// The init scripts are registered on every load, partial postbacks included, so the
			// multi-selects are set up again after an UpdatePanel refresh. Each uses its own key
			// so that none replaces another, and the final true argument wraps each one in script
			// tags.
			ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesInitScript, true);

			//Initialize combobox
			var currenciesInitScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
			ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesInitScript, true);

			//Initialize combobox
			var shippingTypesInitScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
			ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesInitScript, true);
		}
	}
}
