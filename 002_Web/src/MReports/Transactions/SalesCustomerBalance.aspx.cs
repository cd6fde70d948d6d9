/*
 * Builds a per-customer sales balance report for one chosen month within its year, using a filter
 * form of ranges and multi-select lists. Confirm runs wucButton_OnCommand, which checks the lists
 * and hands ProcessReport to Global.CallMethodInANewThread. ProcessReport copies the form values
 * into fields, opens a read-only database as of the last day of the chosen month, and calls
 * runRpt. runRpt queries the year's closed customer documents, narrows them by each active filter
 * and folds every row into dicCustomerBalance through AddEntityValues. The sorted totals then feed
 * the ActiveReports layout, which ProcessReport prints or exports, reporting progress and errors
 * through ProgressBox.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.Linq;
using System.Linq;
using System.Collections.Generic;
using Web.ReportTools;
using Web.WebUserControls;
using Web.BusinessFunctions;
using DorneTia;
using static Web.ResourceTools;

namespace Web.MReports.Transactions
{
	public partial class SalesCustomerBalance : WebUIBasePage
	{
		/// <summary>
		/// Report engine instance that runRpt loads a layout into and runs; ProcessReport disposes
		/// it and sets it to null once the output step returns.
		/// </summary>
		private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
		private ReportMethods ReportMethod = new ReportMethods();
		private BFReports bfReports;
		/// <summary>
		/// Report name shared by the custom-layout check, the layout lookup, the export call and
		/// the name of the window that shows the result.
		/// </summary>
		private string report = "SalesCustomerBalance";

		/// <summary>
		/// Range bounds copied from the text boxes by ProcessReport; runRpt replaces empty values
		/// with the same defaults BindReport writes, then compares against those defaults to decide
		/// whether a filter is needed.
		/// </summary>
		private string warehouseFromCode = "";
		private string warehouseToCode = "";
		private string terminalFromCode = "";
		private string terminalToCode = "";
		private string entityFromCode = "";
		private string entityToCode = "";
		private string userFromCode = "";
		private string userToCode = "";
		private string salesPersonFromCode = "";
		private string salesPersonToCode = "";
		/// <summary>
		/// month selects the month columns, year the whole period; fromDate is inclusive and toDate
		/// exclusive, so year Y covers the first of January of Y up to, but not including, the
		/// first of January of Y+1.
		/// </summary>
		private int month;
		private int year;
		private DateTime fromDate;
		private DateTime toDate;
		private eCurrencyToUse currencyToUse;

		/// <summary>
		/// Per-customer accumulator that AddEntityValues fills and the report layout reads as its
		/// data source rows.
		/// </summary>
		private class cCustomerBalance
		{
			public int EntityCode { get; set; }
			public string EntityName { get; set; }
			public string EntityTaxPayerNumber { get; set; }
			public decimal MonthTotalDebit { get; set; }
			public decimal MonthTotalCredit { get; set; }
			public decimal YearTotalDebit { get; set; }
			public decimal YearTotalCredit { get; set; }

			/// <summary>
			/// Computed on each read rather than stored, so it always agrees with the two year
			/// totals: year debit 1500 and year credit 400 give a balance of 1100.
			/// </summary>
			public decimal YearBalance
			{
				get { return YearTotalDebit - YearTotalCredit; }
			}
		}
		/// <summary>
		/// Keyed by entity code; documents with no customer all map to code 0 and share one row.
		/// </summary>
		private Dictionary<int, cCustomerBalance> dicCustomerBalance = new Dictionary<int, cCustomerBalance>();

		/// <summary>
		/// Request captured before ProcessReport is handed off, so the catch block can still pass
		/// it to Global.GetFormatedException when logging.
		/// </summary>
		private System.Web.HttpRequest PageRequest;

		/// <summary>
		///		The page option code is the button option code which you used to acess this page.
		/// </summary>
		public override string PageOptionID
		{
			// Identifier the base page uses for this page's option.
			get { return "reportTransactionsSalesCustomerBalance"; }
		}

		/// <summary>
		///		Init Event Handler
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// Init base
			base.OnInit(e);

			// Set Master attributes
			AddCSS(CurrentSession.Style.jQueryMultiSelect);
			AddJS(CurrentSession.Script.JQueryMultiSelect, null);
			// Wired in OnInit so the Confirm handler is attached on every request, postbacks
			// included, before button events are raised.
			wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
			ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
		}

		/// <summary>
		///		Load event processing
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			// Created on every load, outside the IsPostBack branch, because the first-load list
			// fills, the script registration below, wucButton_OnCommand and runRpt all use it.
			bfReports = new BFReports(CompanyDatabase, Resource);
			if (!IsPostBack)
			{
				// Bind Report
				BindReport();

				// Reset buttons
				wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.OnClick = Window.GetCloseScript();
				// The sales person filter row shows only when that license option is present; the
				// three currency rows are hidden unless the currencies option is present.
				TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
				if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
				{
					TRCurrencyCode.Visible = false;
					TRCurrencyToUse.Visible = false;
					TRCurrency.Visible = false;
				}
								
				ddlMonth.Focus();

				// Window counter starts at 0 on first load; ProcessReport increments it on each
				// run so every export opens under a distinct window name.
				this.ViewState["SalesCustomerBalanceWindowID"] = 0;

				// Para colocar os anos disponíveis
				DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
				// Fills five years counting down from the current working year: year Y gives Y,
				// Y-1, Y-2, Y-3 and Y-4.
				for (int i = currentDateTime.Year; i > currentDateTime.Year - 5; i--)
				{
					ddlYear.Items.Add(new ListItem(i.ToString(), i.ToString()));
				}

				// Preselects the previous month: working month 5 gives month 4 of the same year,
				// while month 1 wraps to month 12 of the previous year.
				if (currentDateTime.Month > 1)
				{
					Global.SetSafeDropdownValue(ref ddlMonth, currentDateTime.Month - 1);
					Global.SetSafeDropdownValue(ref ddlYear, currentDateTime.Year);
				}
				else
				{
					Global.SetSafeDropdownValue(ref ddlMonth, 12);
					Global.SetSafeDropdownValue(ref ddlYear, currentDateTime.Year - 1);
				}

				// Item values are the byte values of eOrderBy; runRpt compares
				// ddlOrder.SelectedValue against them to pick the sort.
				ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)(ReportTools.eOrderBy.Code)).ToString()));
				ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportCustomerName"), ((byte)(ReportTools.eOrderBy.Name)).ToString()));

				// Para determinar o destino a dar ao ficheiro
				ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)(eReportSendTo.Screen)).ToString()));
				if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
				{
					// Printing is offered only when the application is not in the SaaS working
					// model; screen and file are always offered.
					ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)(eReportSendTo.Printer)).ToString()));
				}
				ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)(eReportSendTo.File)).ToString()));
				ddlSendTo.SelectedValue = ((byte)(eReportSendTo.Screen)).ToString();

				// Para determinar o relatorio que vai correr
				if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
				{
					customReportRow.Visible = true;
					this.ddlCustomReport.SelectedIndex = 1;
				}
				else
				{
					customReportRow.Visible = false;
					this.ddlCustomReport.SelectedIndex = 0;
				}

				//Get ajax loader images
				HtmlImage AjaxProgressImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
				if (AjaxProgressImage != null)
					AjaxProgressImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

				//Currency Code on ddlCurrencies written programaticaly
				string currencyCode = CompanyDatabase.Currencies.Where(currency => currency.ID == generalConfiguration.LocalCurrencyID).Select(currency => currency.CurrencyCode).First();
				this.ViewState["CurrencyCode"] = currencyCode;
				// Called directly with null arguments so the window is sized for the initial
				// Screen destination without waiting for a change event.
				ddlSendTo_SelectedIndexChanged(null, null);
				bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
				List<eEntityType> selectedentityTypes = new List<eEntityType> { eEntityType.Customer };
				bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, selectedentityTypes, true, false);
				bfReports.FillCurrencySelectOptions(ddlCurrencies);
				bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);
			}
			//Alow Help List Selection change textbox vale and submit it
			RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
			RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
			RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
			RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);
			RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
			RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
			RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
			RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);
			RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);
			// A currency-to-use value of 1 lets the user type or pick a currency code; any other
			// value forces the box back to the local code saved in ViewState on first load.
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
			OverrideFormKeyEscape(Window.GetCloseScript());

			// Client scripts for the four multi-select lists are registered on every load, since
			// startup scripts are not carried over between postbacks.
			string documentTypesClientScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
			ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesClientScript, true);

			string currenciesClientScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
			ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesClientScript, true);

			string shippingClientScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
			ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingClientScript, true);

			string paymentClientScript = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
			ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", paymentClientScript, true);
		}

		/// <summary>
		/// Changing report output type
		/// </summary>
		protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Resizes the form window around a 550 by 410 base for the chosen destination, passing
			// exportRow and ddlDocType so the helper can adjust the export controls.
			ReportMethods.SetReportsFormWindowSize(550, 410, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
		}

		/// <summary>
		///		IBind report data
		/// </summary>
		private void BindReport()
		{
			// These defaults are the exact sentinel values runRpt treats as "no filter"; a range
			// left at them adds no Where clause, so changing one here also needs the matching
			// comparison in runRpt.
			txtWarehouseFromCode.Text = "0";
			txtWarehouseToCode.Text = "9999";
			txtEntityFromCode.Text = "0";
			txtEntityToCode.Text = "9999999";
			txtTerminalFromCode.Text = "0";
			txtTerminalToCode.Text = "9999";
			txtUserFrom.Text = "";
			txtUserTo.Text = "ZZZZZZZZZZ";
			txtSalesPersonFromCode.Text = "";
			txtSalesPersonToCode.Text = "ZZZ";
		}

		/// <summary>
		///		WUC button handler
		/// </summary>
		private void wucButton_OnCommand(string command, string argument)
		{
			// All four multi-select lists must pass SelectionIsValid with their validators;
			// because of && evaluation stops at the first failing list, and nothing runs unless
			// the command is Confirm.
			if ((command == "Confirm") && bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes) && bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions))
			{
				//Set Progress Information and Message Box
				ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

				// Copy request
				PageRequest = this.Page.Request;

				//Call Confirm in a new processing thread
				Global.CallMethodInANewThread(ProcessReport);
			}
		}

		/// <summary>
		///		Process report
		/// </summary>
		private void ProcessReport()
		{
			string ProgressBoxJavascript = "";
			// Step 0 of 2: preparing; step 1 follows runRpt and step 2 closes the box.
			ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

			// Control values are copied into fields before runRpt, because runRpt and
			// AddEntityValues read only these fields for month, dates, ranges and currency choice.
			month = Convert.ToInt32(ddlMonth.SelectedValue);
			year = Convert.ToInt32(ddlYear.SelectedValue);
			fromDate = new DateTime(year, 1, 1);
			toDate = new DateTime(year + 1, 1, 1);
			warehouseFromCode = txtWarehouseFromCode.Text;
			warehouseToCode = txtWarehouseToCode.Text;
			entityFromCode = txtEntityFromCode.Text;
			entityToCode = txtEntityToCode.Text;
			terminalFromCode = txtTerminalFromCode.Text;
			terminalToCode = txtTerminalToCode.Text;
			userFromCode = txtUserFrom.Text;
			userToCode = txtUserTo.Text;
			salesPersonFromCode = txtSalesPersonFromCode.Text;
			salesPersonToCode = txtSalesPersonToCode.Text;
			currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);

			// Bumps the window counter so this run's export window name differs from earlier runs
			// on the same page.
			this.ViewState["SalesCustomerBalanceWindowID"] = (int)this.ViewState["SalesCustomerBalanceWindowID"] + 1;

			// Passes the last day of the chosen month: month 2 gives day 29 in a leap year and 28
			// otherwise, month 4 gives 30.
			DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(new DateTime(year, month, DateTime.DaysInMonth(year, month)));
			try
			{
				//Run Report
				runRpt(reportCompanyDatabase);

				ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

				//Will print or export report
				Exception exc = null;
				// Only the export branch can set ProgressBoxJavascript, which opens the exported
				// file in a window named from the report and the current counter.
				if (Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer))
				{
					exc = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
				}
				else
				{
					exc = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["SalesCustomerBalanceWindowID"]);
					if (exc == null)
					{
						ProgressBoxJavascript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["SalesCustomerBalanceWindowID"], "|" + "SalesCustomerBalanceReport", ReportMethod.FullHTTPExportFilename));
					}
				}

				// Free resource
				rpt.Dispose();
				rpt = null;
				ReportMethod = null;

				//Finish
				if (exc != null)
					throw exc;
			}
			catch (Exception erro)
			{
				// Logs the full formatted exception, then shows a printing error or a running
				// error depending on the chosen destination, and returns so the normal close below
				// is skipped.
				LogTools.Add(LogTools.eType.FatalError, erro.Message, Global.GetFormatedException(erro, PageRequest));
				ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
				return;
			}

			// An export that produced a script runs it and closes the box; printing, or an export
			// whose script came back empty, just closes it.
			if (!string.IsNullOrEmpty(ProgressBoxJavascript))
			{
				ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, ProgressBoxJavascript);
			}
			else
			{
				//Update ProgressBox and close it
				ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
			}
		}

		/// <summary>
		///		Logic for running report
		/// </summary>
		private void runRpt(DorneTiaDataContext reportCompanyDatabase)
		{
			// Both helpers are bound to the database passed in, so currency lookups and
			// conversions read from the same source as the document query.
			BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
			BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);

			wucMessagePanel1.ClearMessage();

			//Loading report data to variables
			if (string.IsNullOrEmpty(warehouseFromCode))
			{
				warehouseFromCode = "0";
			}
			if (string.IsNullOrEmpty(warehouseToCode))
			{
				warehouseToCode = "9999";
			}
			if (string.IsNullOrEmpty(entityFromCode))
			{
				entityFromCode = "0";
			}
			if (string.IsNullOrEmpty(entityToCode))
			{
				entityToCode = "9999999";
			}
			if (string.IsNullOrEmpty(terminalFromCode))
			{
				terminalFromCode = "0";
			}
			if (string.IsNullOrEmpty(terminalToCode))
			{
				terminalToCode = "9999";
			}
			if (string.IsNullOrEmpty(userToCode))
			{
				userToCode = "ZZZZZZZZZZ";
			}

			if (string.IsNullOrEmpty(salesPersonToCode))
			{
				salesPersonToCode = "ZZZ";
			}

			// The local currency supplies the value format for the report labels; the report
			// currency is either the local one or the one named in txtCurrencyCode.
			Currency currentDocumentCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

			Currency reportCurrency;
			if (currencyToUse == eCurrencyToUse.Local)
			{
				reportCurrency = currentDocumentCurrency;
			}
			else
			{
				reportCurrency = bfCurrency.GetCurrencyFromCode(txtCurrencyCode.Text);
			}

			// Selects customer documents dated within the chosen year that are closed, not
			// deleted, of the document transaction type, and either have no entity or an active
			// one; each header's total fields are converted into the report currency using the
			// header's triangulation price, and Distinct removes identical projected rows.
			var ds = (from vrdh in reportCompanyDatabase.ViewGlobalReportDocumentHeaders
					  where vrdh.DocumentDate >= fromDate &&
							 vrdh.DocumentDate < toDate &&
							 (vrdh.TransactionType == ((int)eTransactionType.Document)) &&
							 (vrdh.EntityType == (byte)eEntityType.Customer) &&
							 vrdh.IsDeleted == false &&
							 vrdh.IsClosed == true &&
							 (vrdh.EntityCode == null || vrdh.EntityIsActive == true)
					  select new { vrdh, documentCurrency = bfCurrency.GetCurrencyInfo(vrdh.DocumentCurrencyID) } into ViewGlobalReportDocumentHeaders
					  select new
					  {
						  DocumentID = ViewGlobalReportDocumentHeaders.vrdh.DocumentHeaderID,
						  ViewGlobalReportDocumentHeaders.vrdh.DocumentTypeCode,
						  DocumentDate = ViewGlobalReportDocumentHeaders.vrdh.DocumentDate.Date,
						  ViewGlobalReportDocumentHeaders.vrdh.CurrentAccountTransactionType,
						  ViewGlobalReportDocumentHeaders.vrdh.UserCode,
						  ViewGlobalReportDocumentHeaders.vrdh.WarehouseSourceCode,
						  ViewGlobalReportDocumentHeaders.vrdh.TerminalCode,
						  EntityCode = (ViewGlobalReportDocumentHeaders.vrdh.EntityCode == null) ? 0 : (int)ViewGlobalReportDocumentHeaders.vrdh.EntityCode,
						  EntityName = (ViewGlobalReportDocumentHeaders.vrdh.EntityCode == null || ViewGlobalReportDocumentHeaders.vrdh.EntityName == null) ? (Resource.GetString("DocumentIssueEntityDefaultName")) : ViewGlobalReportDocumentHeaders.vrdh.EntityName,
						  EntityTaxPayerNumber = (ViewGlobalReportDocumentHeaders.vrdh.EntityCode == null || ViewGlobalReportDocumentHeaders.vrdh.EntityTaxPayerID == null) ? "" : ViewGlobalReportDocumentHeaders.vrdh.EntityTaxPayerID,
						  ViewGlobalReportDocumentHeaders.vrdh.EntityType,
						  Total = bfCalculation.ConvertCurrency(ViewGlobalReportDocumentHeaders.documentCurrency, ViewGlobalReportDocumentHeaders.vrdh.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, ViewGlobalReportDocumentHeaders.vrdh.TriangulationCurrencyPrice, ViewGlobalReportDocumentHeaders.vrdh.TriangulationCurrencyPrice),
						  TotalWithoutTaxesAfterDiscounts = bfCalculation.ConvertCurrency(ViewGlobalReportDocumentHeaders.documentCurrency, ViewGlobalReportDocumentHeaders.vrdh.TotalWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, ViewGlobalReportDocumentHeaders.vrdh.TriangulationCurrencyPrice, ViewGlobalReportDocumentHeaders.vrdh.TriangulationCurrencyPrice),
						  TotalWithoutTaxesBeforeDiscounts = bfCalculation.ConvertCurrency(ViewGlobalReportDocumentHeaders.documentCurrency, ViewGlobalReportDocumentHeaders.vrdh.TotalWithoutTaxesBeforeDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, ViewGlobalReportDocumentHeaders.vrdh.TriangulationCurrencyPrice, ViewGlobalReportDocumentHeaders.vrdh.TriangulationCurrencyPrice),
						  ViewGlobalReportDocumentHeaders.vrdh.CurrencyCode,
						  ViewGlobalReportDocumentHeaders.vrdh.DocumentCurrencyID,
						  PaymentConditionCode = ViewGlobalReportDocumentHeaders.vrdh.PaymentConditionCode == null ? "" : ViewGlobalReportDocumentHeaders.vrdh.PaymentConditionCode,
						  ShippingTypeCode = ViewGlobalReportDocumentHeaders.vrdh.ShippingTypeCode == null ? "" : ViewGlobalReportDocumentHeaders.vrdh.ShippingTypeCode,
						  ViewGlobalReportDocumentHeaders.vrdh.DocumentTypeSAFTCode,
						  SalesPersonCode = ViewGlobalReportDocumentHeaders.vrdh.SalesPersonCode == null ? "" : ViewGlobalReportDocumentHeaders.vrdh.SalesPersonCode
					  }).Distinct();

			// Each range filter is added only when the bounds differ from the full default range;
			// both bounds are inclusive.
			if (!(warehouseFromCode == "0" && warehouseToCode == "9999"))
			{
				ds = ds.Where(doc => doc.WarehouseSourceCode >= Convert.ToInt32(warehouseFromCode) && doc.WarehouseSourceCode <= Convert.ToInt32(warehouseToCode));
			}
			if (!(terminalFromCode == "0" && terminalToCode == "9999"))
			{
				ds = ds.Where(doc => doc.TerminalCode >= Convert.ToInt32(terminalFromCode) && doc.TerminalCode <= Convert.ToInt32(terminalToCode));
			}
			if (!(entityFromCode == "0" && entityToCode == "9999999"))
			{
				ds = ds.Where(doc => doc.EntityCode >= Convert.ToInt32(entityFromCode) && doc.EntityCode <= Convert.ToInt32(entityToCode));
			}

			// GetSelectedOptions returns the chosen codes in Item1; when Item2 is true the filter
			// is skipped, so the documents are not narrowed by that list.
			var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes);
			if (!selectedShippingTypes.Item2)
			{
				ds = ds.Where(doc => selectedShippingTypes.Item1.Contains(doc.ShippingTypeCode));
			}

			var selectedPaymentConditions = bfReports.GetSelectedOptions(ddlPaymentConditions);
			if (!selectedPaymentConditions.Item2)
			{
				ds = ds.Where(doc => selectedPaymentConditions.Item1.Contains(doc.PaymentConditionCode));
			}

			var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType);
			// Unlike the other lists, document types are always filtered, so only the selected
			// document type codes reach the totals.
			ds = ds.Where(doc => selectedDocumentTypeCodes.Item1.Contains(doc.DocumentTypeCode));

			//Filter by User
			if (!(userFromCode == "" && userToCode == "ZZZZZZZZZZ"))
			{
				// User codes are compared as strings with inclusive bounds; the defaults "" and
				// "ZZZZZZZZZZ" skip this filter entirely.
				ds = ds.Where(doc => string.Compare(doc.UserCode, userFromCode) >= 0 && string.Compare(doc.UserCode, userToCode) <= 0);
			}

			if (!(salesPersonFromCode == "" && salesPersonToCode == "ZZZ"))
			{
				ds = ds.Where(doc => string.Compare(doc.SalesPersonCode, salesPersonFromCode) >= 0 && string.Compare(doc.SalesPersonCode, salesPersonToCode) <= 0);
			}

			var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies);
			if (!selectedCurrencyCodes.Item2)
			{
				ds = ds.Where(doc => selectedCurrencyCodes.Item1.Contains(doc.CurrencyCode));
			}

			// Enumerating ds runs the assembled query; each row is added to its customer's totals
			// in dicCustomerBalance.
			foreach (var d in ds)
			{
				AddEntityValues(month, d.DocumentDate, d.CurrentAccountTransactionType, d.EntityCode, d.EntityName, d.EntityTaxPayerNumber, d.Total, d.TotalWithoutTaxesAfterDiscounts, d.TotalWithoutTaxesBeforeDiscounts);
			}

			// Choose layout
			ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));

			// Sorts by code or by name to match ddlOrder; the list is built from the dictionary
			// values at this point, so later changes to the dictionary do not affect it.
			if (Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code)
			{
				rpt.DataSource = dicCustomerBalance.Values.OrderBy(c => c.EntityCode).ToList();
			}
			else if (Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Name)
			{
				rpt.DataSource = dicCustomerBalance.Values.OrderBy(c => c.EntityName).ToList();
			}

			// The printer name is cleared before the layout runs.
			rpt.Document.Printer.PrinterName = "";

			// Create Report
			rpt.Restart();

			// Set resources
			ResourceTools.SetResource(Resource, rpt);

			// Common labels
			ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
			ReportMethod.SetReportLabelContent(rpt, "lblDateTime", System.DateTime.Now.ToString());
			// Values are formatted with the local currency's document decimals, whichever currency
			// the totals were converted into.
			ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(currentDocumentCurrency.DocumentDecimals));
			ReportMethod.SetReportLabelContent(rpt, "lblPercentageFormat", Global.GetPercentageStringFormat());

			// For query parameters
			ReportMethod.ClearDynamicQuery();
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportMonthYear") + " : " + ddlMonth.SelectedItem.Text + "/" + ddlYear.SelectedItem.Text);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + entityFromCode + " " + Resource.GetString("ReportToCustomer") + " " + entityToCode);
			string documentTypesDropdownListSelectionString = bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + documentTypesDropdownListSelectionString);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
			string paymentConditionsDropdownListSelectionString = bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + paymentConditionsDropdownListSelectionString);
			string shippingTypesDropdownListSelectionString = bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1);
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + shippingTypesDropdownListSelectionString);
			if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
			{
				ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
			}
			if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
			{
				string currenciesDropdownListSelectionString = bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1);
				ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + currenciesDropdownListSelectionString);
				ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
			}
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + (Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code ? Resource.GetString("ReportOrderByCode") : Resource.GetString("ReportOrderByName")));
			// Adds a line noting when the data came from a read-only database.
			if (IsReadOnlyDatabase(reportCompanyDatabase)) ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
			ReportMethod.ApplyDynamicQuery(rpt);

			// Run Report
			rpt.Run(false);
		}

		/// <summary>
		/// Adds one document's amount to its customer's totals, using
		/// totalWithoutTaxesAfterDiscounts as the amount: "C" adds to credit, "D" to debit and "B"
		/// to both, so a "B" document leaves YearBalance unchanged. Any other type still creates
		/// the customer row but adds nothing. Example: with month 3, a "D" document of 100 dated in
		/// March adds 100 to MonthTotalDebit and to YearTotalDebit, while one dated in May adds
		/// only to YearTotalDebit.
		/// </summary>
		private void AddEntityValues(int selectedmonth, DateTime documentDate, string currentAccountTransactionType, int code, string name, string taxPayerNumber, decimal total, decimal totalWithoutTaxesAfterDiscounts, decimal totalWithoutTaxesBeforeDiscounts)
		{
			cCustomerBalance mCustomerBalance = null;
			// TryGetValue leaves the variable null when the code is absent; the first document
			// seen for a code fixes its name and tax payer number for the rest of the run.
			dicCustomerBalance.TryGetValue(code, out mCustomerBalance);
			if (mCustomerBalance == null)
			{
				mCustomerBalance = new cCustomerBalance { EntityCode = code, EntityName = name, EntityTaxPayerNumber = taxPayerNumber };
				dicCustomerBalance.Add(code, mCustomerBalance);
			}

			if (currentAccountTransactionType == "C" || currentAccountTransactionType == "B")
			{
				// Compares against the month field set by ProcessReport; because the query keeps
				// only the chosen year, a matching month means the chosen month of that year.
				if (documentDate.Month == month)
				{
					mCustomerBalance.MonthTotalCredit += totalWithoutTaxesAfterDiscounts;
				}
				mCustomerBalance.YearTotalCredit += totalWithoutTaxesAfterDiscounts;
			}
			if (currentAccountTransactionType == "D" || currentAccountTransactionType == "B")
			{
				if (documentDate.Month == month)
				{
					mCustomerBalance.MonthTotalDebit += totalWithoutTaxesAfterDiscounts;
				}
				mCustomerBalance.YearTotalDebit += totalWithoutTaxesAfterDiscounts;
			}
		}
	}
}
