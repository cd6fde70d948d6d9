/*
 * Builds a report of customer order lines per article, with ordered, delivered and
 * still-to-deliver quantities, and sends it to screen, printer or file. Page_Load fills the filter
 * controls with defaults on the first request. On every request it re-registers the help lists and
 * re-applies the sub-family and sub-sub-family help-list queries that the family text-change
 * handlers keep in Session. The Confirm button validates the three multi-select lists, shows a
 * progress box and hands ProcessReport to Global.CallMethodInANewThread. ProcessReport copies the
 * control values into the page's bound fields and calls runRpt, which queries
 * ViewReportDocumentDetails, turns each line into a cArticleExtract through AddArticleValues,
 * sorts the rows and runs the layout; ProcessReport then prints or exports the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;
using static Web.LogTools;
using Web.ReportTools;
using Web.WebUserControls;
using System.Data.SqlTypes;

namespace Web.MReports.Transactions
{
	public partial class OrdersCustomersArticleExtracts : WebUIBasePage
	{
		/// <summary>
		/// Created anew in Page_Load on every request, because the dropdown scripts in Page_Load,
		/// the validation in wucButton_OnCommand and the selection reads in runRpt all go through
		/// it.
		/// </summary>
		private BFReports bfReports;

        #region class cArticleExtract

        /// <summary>
        /// One report row per order line. runRpt fills a draft from the view row, and
        /// AddArticleValues copies it into the signed row that goes into listArticleExtracts. After
        /// sorting, those rows become the report's DataSource.
        /// </summary>
        private class cArticleExtract
        {
            public int ID;
            public eArticleType ArticleType;
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public string UnitCode { get; set; }
            public double Quantity { get; set; }
            public double QuantityToDeliver { get; set; }
            public double DeliveredQuantity { get; set; }
            public double UnitAbsoluteValue { get; set; }
            public decimal Total { get; set; }
            public decimal UnitPriceWithoutTaxesAfterDiscounts { get; set; }
            public int EntityCode { get; set; }
            public int DocumentWarehouse { get; set; }
            public string DocumentSalesPerson { get; set; }
            public string Document { get; set; }
            public DateTime DocumentDate { get; set; }
            public DateTime DocumentDeliveryDate { get; set; }
            public string FormatedDocumentDate { get; set; }
            public string FormatedDocumentDeliveryDate { get; set; }
        }

        #endregion

        /// <summary>
        /// runRpt loads the layout into it. ProcessReport then prints or exports it, disposes it
        /// and sets it to null.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Report name used to find the standard or custom layout, to check for a custom version on
        /// first load, and to name the exported file and the report window.
        /// </summary>
        private string report = "OrdersCustomersArticleExtracts";

		/// <summary>
		/// fromDate is inclusive and toDate exclusive: ProcessReport adds one day to the typed end
		/// date, so the DocumentDate &lt; toDate test keeps the whole last day.
		/// </summary>
		private DateTime fromDate;
		private DateTime toDate;
		/// <summary>
		/// Range bounds as typed text. ProcessReport overwrites them from the text boxes, and
		/// runRpt replaces empty ones with its default bounds before filtering, so the report
		/// header shows those defaults.
		/// </summary>
		private string familyFromCode = "";
		private string familyToCode = "";
        private string subFamilyFromCode = "";
        private string subFamilyToCode = "";
        private string subSubFamilyFromCode = "";
        private string subSubFamilyToCode = "";
        private string articleFromCode = "";
		private string articleToCode = "";
		private string warehouseFromCode = "";
		private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
		private string customerFromCode = "";
		private string customerToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        private eCurrencyToUse currencyToUse;
        private eArticlesShow articlesShow;
		/// <summary>
		/// Decides the family sort keys and the visibility of the ghFamily and gfFamily sections in
		/// runRpt; ProcessReport sets it from cbGroupedByFamily.
		/// </summary>
		private bool groupedByFamily = true;
        private string currencyCode = "";

		/// <summary>
		/// Captured in wucButton_OnCommand before ProcessReport starts, and passed to
		/// Global.GetFormatedException when a failure is logged.
		/// </summary>
		private System.Web.HttpRequest PageRequest;

        /// <summary>
        /// Filled by AddArticleValues with one entry per view row, then read once by runRpt for
        /// sorting. It starts empty with each page instance and is never cleared.
        /// </summary>
        private List<cArticleExtract> listArticleExtracts = new List<cArticleExtract>();

		#region Base Code

		#region PageOptionID

		/// <summary>
		/// Fixed option identifier that this page returns to WebUIBasePage through the override.
		/// </summary>
		public override string PageOptionID
		{
			get
			{
				return "reportTransactionsOrdersCustomersArticleExtracts";
			}
		}

		#endregion

		#region OnInit

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			//carregar CSS

			AddCSS(CurrentSession.Style.jQueryMultiSelect);

			//carregar JS
			AddJS(CurrentSession.Script.JQueryMultiSelect);
			
			// Attached in OnInit on every request, before postback events are raised, so a Confirm
			// click reaches wucButton_OnCommand.
			wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
			ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
		}

		#endregion

		#region Page_Load

		protected void Page_Load(object sender, EventArgs e)
		{
			bfReports = new BFReports(CompanyDatabase, Resource);

			// Everything in this block sets up controls once, because their values persist in view
			// state on postbacks. Running it again would add the dropdown items a second time and
			// reset the user's choices.
			if (!IsPostBack)
			{
				BindReport();

				//inicializar botões
				wucButtonConfirm.InitButton("Confirm");
				wucButtonCancel.InitButton("Cancel");

				//definir acção do botão Cancel por javascript
				wucButtonCancel.OnClick = Window.GetCloseScript();

                //verifica se o parâmetroVendedores está ativo
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                // Without the currencies license the three currency rows are hidden. runRpt also
                // leaves the currency lines out of the report header under the same license check.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

				//preecher valores da lista Enviar para
				ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                // The Printer option is offered only outside the SaaS working model. File is
                // always added, and Screen is preselected.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
				ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

				txtFromDate.Focus();

                // Counter of report runs for this page. ProcessReport raises it by one before each
                // run, so every export and report window gets a distinct name.
                this.ViewState[string.Format("ordersCustomersArticleExtractsWindowID")] = 0;
				// Clears help-list queries left in Session from an earlier visit, so
				// ApplySubFamilyFilter and ApplySubSubFamilyFilter find nothing until a single
				// family or sub-family is chosen on this page.
				Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
				Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
				Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
				Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

				Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
				Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
				Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
				Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");

				DateTime workingDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
				// The default period runs from 1 January of the working date's year to the working
				// date itself; for example, a working date of 15/06 gives 01/01 to 15/06 of that
				// year.
				txtFromDate.Text = new DateTime(workingDate.Year, 1, 1).ToShortDateString();
				txtToDate.Text = workingDate.ToShortDateString();

				//filtro dos tipos de documento.
				List<eEntityType> entities = new List<eEntityType> { eEntityType.Customer };

				bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entities, false, false);
				bfReports.FillCurrencySelectOptions(ddlCurrencies);
				bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);

				// When the company has its own layout for this report, the row is shown and index
				// 1 is preselected. runRpt picks the custom layout when the selected value is 1.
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

                // runRpt checks only for value 9, which sorts by delivery date. Any other value,
                // such as 3, sorts by document date.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDate"), "3"));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDeliveredDate"), "9"));

                // Values read in runRpt: 0 adds no filter, while 1 and 2 filter on
                // IsOrderLiquidated.
                this.ddlOrderStatus.Items.Add(new ListItem(Resource.GetString("ReportOrderStatusAll"), "0"));
                this.ddlOrderStatus.Items.Add(new ListItem(Resource.GetString("ReportOrderStatusToLiquidate"), "1"));
                this.ddlOrderStatus.Items.Add(new ListItem(Resource.GetString("ReportOrderStatusLiquidated"), "2"));

				//refresh Progress Bar
				HtmlImage _progressBarImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
				if (_progressBarImage != null)
				{
					_progressBarImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
				}

				// The local currency code is kept in view state so that later requests can reset
				// txtCurrencyCode to it without another database call.
				ViewState["CurrencyCode"] =
					new BFCurrency(CompanyDatabase).GetCurrencyInfo(
						generalConfiguration.LocalCurrencyID).CurrencyCode;

				// Called directly, with null arguments, to size the window and set the export
				// controls for the preselected Screen option.
				ddlSendTo_SelectedIndexChanged(null, null);
			}

			// Help lists are registered on every request, postbacks included.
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

			// Re-applies, on each request, the help-list queries that the change handlers stored
			// in Session. Both methods return at once when none is stored.
			ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            // Only value 1 lets the user type a currency. For any other value the box is reset to
            // the local code kept in view state and locked.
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

			OverrideFormKeyEscape(Window.GetCloseScript());

			//preencher dropdownlist com JQueryMultiSelect para uma melhor visualização
			string dropdownInitScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
			// The multi-select scripts are registered on every request, postbacks included, so
			// each list is set up again on the client.
			ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", dropdownInitScript, true);

			dropdownInitScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
			ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", dropdownInitScript, true);

			dropdownInitScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
			ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", dropdownInitScript, true);
		}

		#endregion

		#region runRpt

		/// <summary>
		/// One row a line of the customers' orders in the chosen ranges: what was ordered, what was
		/// delivered and what is still to deliver, in the report currency, grouped by family when
		/// asked and sorted by the chosen date.
		/// </summary>
		private void runRpt(DorneTiaDataContext reportCompanyDatabase)
		{
			// Empty bounds become the same defaults BindReport writes. Each filter below is added
			// only when one of its bounds differs from these, so a full range adds no Where
			// clause. Example: family 0 to 999999 skips the family filter, while 0 to 5 keeps
			// families 0 through 5.
			if (string.IsNullOrEmpty(familyFromCode)) familyFromCode = "0";
			if (string.IsNullOrEmpty(familyToCode)) familyToCode = "999999";
			if (string.IsNullOrEmpty(subFamilyFromCode)) subFamilyFromCode = "0";
			if (string.IsNullOrEmpty(subFamilyToCode)) subFamilyToCode = "999999";
			if (string.IsNullOrEmpty(subSubFamilyFromCode)) subSubFamilyFromCode = "0";
			if (string.IsNullOrEmpty(subSubFamilyToCode)) subSubFamilyToCode = "999999";
			// No from default is set for article, user or sales person, because the empty from
			// code is itself the value the checks below compare against.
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
			// Amounts are converted to the local currency, or to the currency typed in
			// txtCurrencyCode when another currency-to-use option is chosen.
			Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

			// Base query: only undeleted, closed customer order lines whose DocumentDate falls in
			// [fromDate, toDate).
			IQueryable<ViewReportDocumentDetail> details = reportCompanyDatabase.ViewReportDocumentDetails
				.Where(vrdd => vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate &&
					vrdd.TransactionType == (byte)eTransactionType.Order &&
					vrdd.EntityType == (byte)eEntityType.Customer &&
					vrdd.IsDeleted == false && vrdd.IsClosed == true);

			// A non-numeric bound makes the Convert calls in these blocks throw. ProcessReport
			// catches the exception and shows ReportErrorRunning.
			if (familyFromCode != "0" || familyToCode != "999999")
			{
				int familyFrom = Convert.ToInt32(familyFromCode), familyTo = Convert.ToInt32(familyToCode);
				details = details.Where(vrdd => vrdd.FamilyCode >= familyFrom && vrdd.FamilyCode <= familyTo);
			}
			if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
			{
				int subFamilyFrom = Convert.ToInt32(subFamilyFromCode), subFamilyTo = Convert.ToInt32(subFamilyToCode);
				// Lines without a sub-family count as code 0, so they pass only when the range
				// starts at 0. The sub-sub-family and customer filters treat null the same way.
				details = details.Where(vrdd => (vrdd.SubFamilyCode ?? 0) >= subFamilyFrom && (vrdd.SubFamilyCode ?? 0) <= subFamilyTo);
			}
			if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
			{
				int subSubFamilyFrom = Convert.ToInt32(subSubFamilyFromCode), subSubFamilyTo = Convert.ToInt32(subSubFamilyToCode);
				details = details.Where(vrdd => (vrdd.SubSubFamilyCode ?? 0) >= subSubFamilyFrom && (vrdd.SubSubFamilyCode ?? 0) <= subSubFamilyTo);
			}
			// Article codes are compared with string.Compare, so the bounds are ordered as text.
			// With bounds A1 to A9, code A10 is kept because it sorts before A9.
			if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
			{
				details = details.Where(vrdd => string.Compare(vrdd.ArticleCode, articleFromCode) >= 0 && string.Compare(vrdd.ArticleCode, articleToCode) <= 0);
			}
			if (warehouseFromCode != "0" || warehouseToCode != "9999")
			{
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
				details = details.Where(vrdd => (vrdd.EntityCode ?? 0) >= customerFrom && (vrdd.EntityCode ?? 0) <= customerTo);
			}
			if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
			{
				details = details.Where(vrdd => string.Compare(vrdd.UserLogin, userFromCode) >= 0 && string.Compare(vrdd.UserLogin, userToCode) <= 0);
			}
			if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
			{
				// Lines without a sales person compare as an empty code, so they pass only when
				// the from bound is empty.
				details = details.Where(vrdd => string.Compare(vrdd.SalesPersonCode ?? "", salesPersonFromCode) >= 0 && string.Compare(vrdd.SalesPersonCode ?? "", salesPersonToCode) <= 0);
			}
			// 1 keeps the orders still to liquidate, 2 the liquidated ones.
			byte orderStatus = Convert.ToByte(ddlOrderStatus.SelectedValue);
			// Value 0 (All) adds no filter.
			if (orderStatus != 0)
			{
				bool liquidated = orderStatus == 2;
				details = details.Where(vrdd => vrdd.IsOrderLiquidated == liquidated);
			}
			var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
			// When Item2 is true, the shipping type filter is skipped. A line without a shipping
			// type matches only when the empty code is among the selected options.
			if (!selectedShippingTypes.Item2)
			{
				details = details.Where(vrdd => selectedShippingTypes.Item1.Contains(vrdd.ShippingTypeCode ?? ""));
			}
			var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
			// The document type filter is applied whatever Item2 is, so only lines with a selected
			// code are kept.
			details = details.Where(vrdd => selectedDocumentTypeCodes.Item1.Contains(vrdd.DocumentTypeCode));
			var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
			if (!selectedCurrencyCodes.Item2)
			{
				details = details.Where(vrdd => selectedCurrencyCodes.Item1.Contains(vrdd.CurrencyCode));
			}

			// ToList runs the query once. Each resulting line is converted and added as its own
			// row.
			foreach (ViewReportDocumentDetail detail in details.ToList())
			{
				// A tare document counts the other way round.
				string reportOperationType = detail.ReportOperationType;
				// Only + and - are swapped. Any other value passes through, and AddArticleValues
				// then leaves all of the row's amounts at zero.
				if (detail.IsTare)
				{
					reportOperationType = reportOperationType == "+" ? "-" : "+";
				}
				// Each line's currency is looked up by its own document currency ID, so lines from
				// documents in different currencies are each converted from their own currency.
				Currency documentCurrency = bfCurrency.GetCurrencyInfo(detail.DocumentCurrencyID);
				string documentNumber = bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, (eEntityType)detail.EntityType, detail.DocumentTypeID, detail.DocumentNumber, detail.DocumentNumberPartNumber, detail.DocumentNumberPartSerial, detail.DocumentYear, detail.SourceWarehouseID, detail.DocumentSerialID, detail.DocumentTypeSAFTCode, detail.TerminalConfigurationID);
				// A line without a delivery date is shown and sorted with its document date in
				// place of a delivery date.
				DateTime deliveryDate = detail.DeliveryDate ?? detail.DocumentDate;

				// Total comes from the line total without taxes, rounded as a document amount; the
				// unit price is rounded as an article price. Both are converted from the document
				// currency to reportCurrency with the line's triangulation price. The last
				// argument, document type code plus visual number, becomes the row's Document
				// text.
				AddArticleValues(new cArticleExtract
				{
					ID = detail.DocumentDetailID,
					ArticleType = (eArticleType)detail.ArticleType,
					ArticleCode = detail.ArticleCode,
					ArticleDesignation = detail.ArticleDesignation,
					FamilyCode = detail.FamilyCode,
					FamilyDesignation = detail.FamilyDesignation,
					SubFamilyCode = detail.SubFamilyCode ?? 0,
					SubFamilyDesignation = detail.SubFamilyDesignation ?? "",
					SubSubFamilyCode = detail.SubSubFamilyCode ?? 0,
					SubSubFamilyDesignation = detail.SubSubFamilyDesignation ?? "",
					UnitCode = detail.UnitCode,
					Quantity = detail.Quantity,
					DeliveredQuantity = detail.DeliveredQuantity,
					UnitAbsoluteValue = detail.UnitAbsoluteValue,
					Total = bfCalculation.ConvertCurrency(documentCurrency, detail.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, detail.TriangulationCurrencyPrice, detail.TriangulationCurrencyPrice),
					UnitPriceWithoutTaxesAfterDiscounts = bfCalculation.ConvertCurrency(documentCurrency, detail.UnitaryPriceWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale, detail.TriangulationCurrencyPrice, detail.TriangulationCurrencyPrice),
					EntityCode = detail.EntityCode ?? 0,
					DocumentWarehouse = detail.WarehouseSourceCode,
					DocumentSalesPerson = detail.SalesPersonCode ?? "",
					DocumentDate = detail.DocumentDate,
					FormatedDocumentDate = detail.DocumentDate.ToShortDateString(),
					DocumentDeliveryDate = deliveryDate,
					FormatedDocumentDeliveryDate = deliveryDate.ToShortDateString()
				}, reportOperationType, string.Format("{0} {1}", detail.DocumentTypeCode, documentNumber));
			}

			// Within an article (and its family, when grouped) the lines follow the chosen date.
			bool byDeliveryDate = ddlOrder.SelectedValue == "9";
			// With grouping, rows sort by family, sub-family, sub-sub-family and article code,
			// then by the chosen date. Without grouping, only the article code comes before the
			// dates. With value 9, two lines of one article delivered on 05/03 and 02/03 list the
			// 02/03 line first, whatever their document dates.
			IOrderedEnumerable<cArticleExtract> rows = groupedByFamily
				? listArticleExtracts.OrderBy(l => l.FamilyCode).ThenBy(l => l.SubFamilyCode).ThenBy(l => l.SubSubFamilyCode).ThenBy(l => l.ArticleCode)
				: listArticleExtracts.OrderBy(l => l.ArticleCode);
			rows = byDeliveryDate ? rows.ThenBy(l => l.DocumentDeliveryDate).ThenBy(l => l.DocumentDate) : rows.ThenBy(l => l.DocumentDate).ThenBy(l => l.DocumentDeliveryDate);

			// The custom layout is used when ddlCustomReport's value is 1.
			ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
			// The printer name is cleared here. When Printer is chosen, ProcessReport passes the
			// terminal's report printer to printRpt.
			rpt.Document.Printer.PrinterName = "";
			rpt.DataSource = rows.ToList();
			rpt.Restart();

			ResourceTools.SetResource(Resource, rpt);
			// Family header and footer sections are shown only when grouping, matching the family
			// sort keys above.
			rpt.Sections["ghFamily"].Visible = groupedByFamily;
			rpt.Sections["gfFamily"].Visible = groupedByFamily;
			ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
			ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
			// The quantity format uses the decimals from the general configuration; the value
			// format uses the report currency's document decimals.
			ReportMethod.SetReportLabelContent(rpt, "lblGroupedByFamily", groupedByFamily.ToString());
			ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
			ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

			// Header lines describing the filters. The bounds shown are the values left after the
			// empty-to-default substitution at the top of this method.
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
			// The sales person and currency lines are added only under the same license checks
			// that show their input rows in Page_Load.
			if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
			{
				ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
			}
			if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
			{
				ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
				ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
			}
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderStatus") + ": " + ddlOrderStatus.SelectedItem.Text);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByFamily") + " : " + (groupedByFamily ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + ddlOrder.SelectedItem.Text);
			// Adds a note to the header when the data context picked in ProcessReport is
			// read-only.
			if (IsReadOnlyDatabase(reportCompanyDatabase))
			{
				ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
			}
			ReportMethod.ApplyDynamicQuery(rpt);

			// Runs the report with the data set above. ProcessReport then prints or exports the
			// output.
			rpt.Run(false);
		}

		#endregion

		#region Add Article Values

        /// <summary>
        /// Copies the descriptive fields of documentDetail into a new row and signs its amounts by
        /// ReportOperationType. The new row starts at zero, so + copies the amounts and - negates
        /// them. Example: a line of 10 with 4 delivered gives Quantity 10, DeliveredQuantity 4 and
        /// QuantityToDeliver 6; with - it gives -10, -4 and -6.
        /// </summary>
        private void AddArticleValues(cArticleExtract documentDetail, string ReportOperationType, string FormattedDocumentInfo)
        {
            cArticleExtract line = new cArticleExtract
            {
                ArticleCode = documentDetail.ArticleCode,
                ArticleDesignation = documentDetail.ArticleDesignation,
                FamilyCode = documentDetail.FamilyCode,
                FamilyDesignation = documentDetail.FamilyDesignation,
                SubFamilyCode = documentDetail.SubFamilyCode,
                SubFamilyDesignation = documentDetail.SubFamilyDesignation,
                SubSubFamilyCode = documentDetail.SubSubFamilyCode,
                SubSubFamilyDesignation = documentDetail.SubSubFamilyDesignation,
                UnitCode = documentDetail.UnitCode,
                EntityCode = documentDetail.EntityCode,
                Document = FormattedDocumentInfo,
                DocumentDate = documentDetail.DocumentDate,
                FormatedDocumentDate = documentDetail.FormatedDocumentDate,
                DocumentDeliveryDate = documentDetail.DocumentDeliveryDate,
                FormatedDocumentDeliveryDate = documentDetail.FormatedDocumentDeliveryDate,
                DocumentSalesPerson = documentDetail.DocumentSalesPerson,
                DocumentWarehouse = documentDetail.DocumentWarehouse,
                UnitAbsoluteValue = documentDetail.UnitAbsoluteValue,
            };
            if (ReportOperationType == "+")
            {
                line.Quantity = line.Quantity + documentDetail.Quantity;
                line.DeliveredQuantity = line.DeliveredQuantity + documentDetail.DeliveredQuantity;
                line.Total = line.Total + documentDetail.Total;
                line.UnitPriceWithoutTaxesAfterDiscounts = line.UnitPriceWithoutTaxesAfterDiscounts + documentDetail.UnitPriceWithoutTaxesAfterDiscounts;
            }
            else if (ReportOperationType == "-")
            {
                line.Quantity = line.Quantity - documentDetail.Quantity;
                line.DeliveredQuantity = line.DeliveredQuantity - documentDetail.DeliveredQuantity;
                line.Total = line.Total - documentDetail.Total;
                line.UnitPriceWithoutTaxesAfterDiscounts = line.UnitPriceWithoutTaxesAfterDiscounts - documentDetail.UnitPriceWithoutTaxesAfterDiscounts;
            }
            // Computed after signing, so it carries the same sign as the quantities.
            line.QuantityToDeliver = line.Quantity - line.DeliveredQuantity;
            // Each call appends a new row; rows for the same article are not merged here.
            this.listArticleExtracts.Add(line);
        }

		#endregion

		#region wucButton_OnCommand

		/// <summary>
		/// Only the Confirm command is acted on, and only when the document type, currency and
		/// shipping type selections each pass SelectionIsValid. The &amp;&amp; operators stop at
		/// the first failing list, so later lists are not checked.
		/// </summary>
		private void wucButton_OnCommand(string command, string argument)
		{
			//confirmar
			if ((command == "Confirm") && bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
			{
				// The progress box is shown on the client first; ProcessReport then updates it
				// through ProgressBox.SetInfo.
				ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);

				// Page.Request is kept in a field before ProcessReport starts, for its error
				// logging.
				PageRequest = Page.Request;
                Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
			}
		}
  
        #endregion

		#region ProcessReport

		private void ProcessReport()
		{
			string reportFinishedScript = "";

			// Progress runs in two steps: step 0 while preparing and querying, step 1 while
			// printing or exporting, then 2 of 2 when the box closes.
			ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"));
			
            //actualizar variáveis usadas para preencher os dados do relatório.
            fromDate = ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
			// The end-date fallback sits one day below SqlDateTime.MaxValue, so adding the
			// exclusive day stays within the SQL date range. The start-date fallback is
			// SqlDateTime.MinValue.
			toDate = ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1.0)).Value.AddDays(1);

            // Control values are copied into fields here, before runRpt reads them.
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
            customerFromCode = txtCustomerFromCode.Text;
            customerToCode = txtCustomerToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;
            // The value of ddlCurrencyToUse is cast directly to eCurrencyToUse.
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            groupedByFamily = cbGroupedByFamily.Checked;

            // Raises the run counter before exporting, so this run's file and window names differ
            // from those of earlier runs on this page.
            this.ViewState[string.Format("ordersCustomersArticleExtractsWindowID")] = (int)this.ViewState[string.Format("ordersCustomersArticleExtractsWindowID")] + 1;

			// Picks the data context for the last day of the period, one day before the exclusive
			// toDate. runRpt uses it for its query and for the currency, calculation and document
			// helpers.
			DorneTiaDataContext readOnlyCompanyDatabaseForOtherMoment = GetReadOnlyDatabase(toDate.AddDays(-1)); //-1 dia da data final

			//Execução do Relatório
			Exception reportError = null;

			// Any exception from the query or the report build is kept and reported after the
			// progress step, and no print or export is attempted.
			try
			{
				//executar relatório que vai preencher os dados no relatório.
                runRpt(readOnlyCompanyDatabaseForOtherMoment);
			}
			catch (Exception ex)
			{
				reportError = ex;
			}

			ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"));

			if (reportError == null)
			{
				Exception errorInfo = null;

				// Printer sends the report to the terminal's report printer and produces no window
				// script. Screen and File are exported in the format chosen in ddlDocType, named
				// with the run counter.
				if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
				{
					errorInfo = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
				}
				else
				{
                    errorInfo = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState[string.Format("ordersCustomersArticleExtractsWindowID")]);

					if (errorInfo == null)
					{
                        // After a successful export, the script that opens the exported file in a
                        // window named after the report and the run counter is kept for the
                        // progress box to run on close.
                        reportFinishedScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState[string.Format("ordersCustomersArticleExtractsWindowID")], "|OrdersCustomersArticleExtractsReport", ReportMethod.FullHTTPExportFilename, false, null));
					}
				}

				// The report object and ReportMethod are released whether printing or exporting
				// succeeded or failed.
				rpt.Dispose();
				rpt = null;
				ReportMethod = null;

				// Print or export failures are logged as fatal with the request details. The
				// message shown depends on the send-to choice.
				if (errorInfo != null)
				{
					LogTools.Add(LogTools.eType.FatalError, errorInfo.Message, Global.GetFormatedException(errorInfo, PageRequest));
					ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
					return;
				}
			}
			else
			{
				// Query or build failures are logged the same way and always shown as
				// ReportErrorRunning.
				LogTools.Add(LogTools.eType.FatalError, reportError.Message, Global.GetFormatedException(reportError, PageRequest));
				ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
				return;
			}

			//terminar processamento
			if (!String.IsNullOrEmpty(reportFinishedScript))
				ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, reportFinishedScript);
			else
				ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
		}

		#endregion

		/// <summary>
		/// Typing a from family copies it to the to field, selecting a single family, which
		/// ChangedFamilyFilter needs before it enables the sub-family range.
		/// </summary>
		protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
		{
			txtToFamilyCode.Text = txtFromFamilyCode.Text;
			ChangedFamilyFilter();
			txtToFamilyCode.Focus();
		}

		protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
		{
			ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
		}

		/// <summary>
		/// Enables the sub-family range only when from and to name the same existing family. It
		/// always clears and disables the sub-sub-family level, whose empty text runRpt treats as
		/// the full range.
		/// </summary>
		private void ChangedFamilyFilter()
		{
			Family family = null;

			if ((txtFromFamilyCode.Text.Length > 0) && (txtFromFamilyCode.Text == txtToFamilyCode.Text))
			{
				// FamilyCode is compared as text, so a typed 007 finds no family with code 7.
				IQueryable<Family> families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
				if (families.Any())
				{
					family = families.First();
				}
            }
            
            txtFromSubFamilyCode.Enabled = family != null;
            wucHelpListFromSubFamilyCode.Visible = family != null;
			txtToSubFamilyCode.Enabled = family != null;
            wucHelpListToSubFamilyCode.Visible = family != null;
            // Clearing the sub-family and sub-sub-family bounds leaves no range from a previously
            // chosen family behind.
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;
            

			if (family != null)
			{
                // The four Session entries are always written together, which is why
                // ApplySubFamilyFilter checks only the first. Page_Load re-applies them on every
                // request.
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", new object[] { family.Designation });

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", new object[] { family.Designation });

                ApplySubFamilyFilter();
			}
		}

		/// <summary>
		/// Copies the Session query and title into both sub-family help lists and refreshes them.
		/// It returns when no family has been chosen on this page.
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

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // Copied so that a single sub-family is selected, which ChangedSubFamilyFilter needs.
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
        /// Same pattern one level down: the sub-sub-family range is enabled only for a single
        /// existing sub-family of the family in txtFromFamilyCode.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            Family family = null;
            SubFamily subfamily = null;

            // The family is looked up from the from field alone, compared as text as in
            // ChangedFamilyFilter.
            IQueryable<Family> families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
            if (families.Any())
            {
                family = families.First();
            }

            if ((family != null) && (txtFromSubFamilyCode.Text.Length > 0) && (txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text))
            {
                // Matching on FamilyID ties the sub-family code to that family, so sub-family 2 is
                // found only under the chosen family.
                IQueryable<SubFamily> subFamilies = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == family.ID);
                if (subFamilies.Any())
                {
                    subfamily = subFamilies.First();
                }
            }

            txtFromSubSubFamilyCode.Enabled = subfamily != null;
            wucHelpListFromSubSubFamilyCode.Visible = subfamily != null;
            txtToSubSubFamilyCode.Enabled = subfamily != null;
            wucHelpListToSubSubFamilyCode.Visible = subfamily != null;
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            if (subfamily != null)
            {
                // Help titles carry both the family and the sub-family designations. The four
                // entries are written together for ApplySubSubFamilyFilter.
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subfamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", new object[] { family.Designation, subfamily.Designation });

                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subfamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", new object[] { family.Designation, subfamily.Designation });

                ApplySubSubFamilyFilter();
            }
        }

        private void ApplySubSubFamilyFilter()
        {
            // Returns when no sub-family has been chosen; only the first of the four entries is
            // checked.
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null) return;

            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();
            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Only copies the bound; there is no lower level to enable.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }

		protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Sizes the form window to 640 by 540 and updates exportRow and ddlDocType for the
			// chosen send-to option.
			ReportMethods.SetReportsFormWindowSize(640, 540, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
		}

		#region Methods

		/// <summary>
		/// Prenche os campos com valores default.
		/// </summary>
		private void BindReport()
		{
			// These defaults match the bounds runRpt checks, so fields left untouched add no
			// filter to the query.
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

		#endregion
	}
}
