/*
 * Builds the customer dispatch report from a form of date range, customer code range, document
 * types, output target and layout choice. The Confirm click is validated, a progress box is
 * started and ProcessReport is handed to Global.CallMethodInANewThread. ProcessReport copies the
 * form values into the filter fields, picks a read-only database from the end date and calls
 * runRpt. runRpt queries closed customer document headers and binds them to the ActiveReports
 * layout. ProcessReport then prints or exports the report, and a successful export ends with a
 * script that opens the viewer window.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Web.BusinessFunctions;
using static Web.LogTools;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;
using static Web.CertificationTools;
using System.Web.UI.WebControls;
namespace Web.MReports.Transactions
{
	public partial class SalesCustomerDispatch : WebUIBasePage
	{

		/// <summary>
		/// Returns a constant key that identifies this page to WebUIBasePage.
		/// </summary>
		public override string PageOptionID
		{
			get { return "reportTransactionsSalesCustomerDispatch"; }
		}

		//Report
		DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
		/// <summary>
		/// Shared by runRpt and ProcessReport: runRpt collects the filter summary lines in it, and
		/// ProcessReport reads its export filename after exportRpt and then sets it to null.
		/// </summary>
		ReportMethods ReportMethod = new ReportMethods();
		BFReports bfReports;

		// Report Specific

		private string report = "SalesCustomerDispatch";
		//Filters
		private DateTime fromDate, toDate;
		/// <summary>
		/// Filled from the text boxes in ProcessReport; runRpt turns empty values into "0" and
		/// "9999999", the same defaults BindReport writes into the boxes.
		/// </summary>
		private string entityFromCode = "", entityToCode = "";

		/// <summary>
		/// Captured on the Confirm click so ProcessReport can pass the request to
		/// Global.GetFormatedException when it logs a failure.
		/// </summary>
		private HttpRequest PageRequest;


		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			AddCSS(CurrentSession.Style.jQueryMultiSelect);
			AddJS(CurrentSession.Script.JQueryMultiSelect);

			// Routes the Confirm button's command to wucButton_OnCommand; the progress box script
			// below is registered for the same "Confirm" command.
			wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

			ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			bfReports = new BFReports(CompanyDatabase, Resource);

			// Everything in this block runs only on the first request, so user changes to these
			// controls survive postbacks.
			if (!IsPostBack)
			{
				BindReport();

				wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.OnClick = Window.GetCloseScript();

				ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
				// The printer target is offered only when the application is not running in the
				// SaaS model.
				if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
					ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
				ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

				ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

				txtFromDate.Focus();

				// Run counter: each report run increments it, so successive viewer windows get
				// distinct names such as "ViewReportSalesCustomerDispatch1", then "…2".
				ViewState["salesCustomerDispatchWindowID"] = 0;

				DateTime now = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
				// Default range runs from 1 January of the working date's year through the working
				// date itself.
				txtFromDate.Text = (new DateTime(now.Year, 1, 1)).ToShortDateString();
				txtToDate.Text = now.ToShortDateString();
				
				HtmlImage img;

				// When a company-specific layout file exists, the choice row is shown with index 1
				// preselected; runRpt loads the custom layout when the selected value is 1.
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

				// Change AjaxControlToolkit Progress icon
				img = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
				if (img != null)
				{
					img.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
				}

				// Export file
				ddlSendTo_SelectedIndexChanged(null, null);
				// Restricts the document type choices to customer document types.
				var entityTypeList = new List<eEntityType> { eEntityType.Customer };
				bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypeList, true, false);
			}

			// These registrations run on every request, postbacks included, unlike the first-load
			// block above.
			RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
			RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);

			OverrideFormKeyEscape(Window.GetCloseScript());

			var dropdownListClientScript = bfReports.GetDropdownListClientScript(ddlDocumentType);

			ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", dropdownListClientScript, true);

		}

		/// <summary>
		/// Reads the filter fields set by ProcessReport, so it must run after them; it leaves a
		/// fully run rpt for ProcessReport to print or export.
		/// </summary>
		private void runRpt(DorneTiaDataContext reportCompanyDatabase)
		{
			this.wucMessagePanel1.ClearMessage();

			if(String.IsNullOrEmpty(entityFromCode)) { entityFromCode = "0"; }
			if(String.IsNullOrEmpty(entityToCode)) { entityToCode = "9999999"; }

			BFDocument bfDoc = new BFDocument(reportCompanyDatabase, generalConfiguration);
			bfDoc.KeepContentInCache();
			
			// Keeps closed, non-deleted customer headers with transaction type 0 and internal type
			// other than 1, dated from fromDate up to but not including toDate. Because toDate was
			// advanced one day, a "to" text of day D still includes every document on D.
			var dispatchList = from vrdh in reportCompanyDatabase.ViewGlobalReportDocumentHeaders
									   where
							  vrdh.DocumentDate >= fromDate
								&& vrdh.DocumentDate < toDate
								&& vrdh.TransactionType == 0
								&& vrdh.EntityType == (int)eEntityType.Customer
								&& vrdh.IsDeleted == false
								&& vrdh.InternalType != 1
								&& vrdh.IsClosed == true
									   select new
									   {
										   vrdh,
										   formattedDocumentNumber = bfDoc.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, (eEntityType) vrdh.EntityType,
												vrdh.DocumentTypeID, vrdh.DocumentNumber, vrdh.DocumentNumberPartNumber, vrdh.DocumentNumberPartSerial,
												vrdh.DocumentDate.Year, vrdh.SourceWarehouseID, vrdh.DocumentSerialID, vrdh.DocumentTypeSAFTCode, vrdh.TerminalConfigurationID)
									   };

				// Null entity codes become 0 and null texts become ""; Distinct collapses
				// identical projected rows into one report row.
				var salesCustomerDispatchRows =
					from ds in
						(from vrdh in dispatchList
						 select new
						 {
							 DocumentID = vrdh.vrdh.DocumentHeaderID,
							 DocumentCode = vrdh.vrdh.DocumentTypeCode,
							 DocumentNumber = vrdh.formattedDocumentNumber,
							 DocumentYear = vrdh.vrdh.DocumentYear,
							 DocumentDate = vrdh.vrdh.DocumentDate,
							 IsClosed = vrdh.vrdh.IsClosed,
							 IsDeleted = vrdh.vrdh.IsDeleted,
							 EntityCode = vrdh.vrdh.EntityCode == null ? (int?)0 : vrdh.vrdh.EntityCode,
							 EntityName = vrdh.vrdh.EntityName == null ? "" : vrdh.vrdh.EntityName,
							 UnloadAdress = vrdh.vrdh.UnloadAddress == null ? "" : vrdh.vrdh.UnloadAddress,
							 UnloadZipCode = vrdh.vrdh.UnloadZipCode == null ? "" : vrdh.vrdh.UnloadZipCode,
							 UnloadLocation = vrdh.vrdh.UnloadLocation == null ? "" : vrdh.vrdh.UnloadLocation,
							 Remarks = vrdh.vrdh.DocumentHeaderRemarks == null ? "" : vrdh.vrdh.DocumentHeaderRemarks,
							 DocumentTransactionType = vrdh.vrdh.TransactionType,
							 EntityType = vrdh.vrdh.EntityType,
							 ReportOperationType = vrdh.vrdh.ReportOperationType,
							 TransactionType = vrdh.vrdh.TransactionType,
							 DocumentTypeID = vrdh.vrdh.DocumentTypeID,
							 DocumentTypeSAFTCode = vrdh.vrdh.DocumentTypeSAFTCode,
							 InternalType = vrdh.vrdh.InternalType
						 }).Distinct()
					select ds;

				// The customer range filter is added only when a bound differs from the defaults.
				// For example, "100" to "200" keeps codes 100 through 200 inclusive.
				if (entityFromCode != "0" || entityToCode != "9999999")
				{
					salesCustomerDispatchRows = salesCustomerDispatchRows.Where(ds => ds.EntityCode >= Convert.ToInt32(entityFromCode) && ds.EntityCode <= Convert.ToInt32(entityToCode));
				}

			var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);

			// Keeps only rows whose document type code is among the selected options.
			salesCustomerDispatchRows = salesCustomerDispatchRows.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));

			ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
			rpt.Document.Printer.PrinterName = "";

			//SetDataSource
			rpt.DataSource = salesCustomerDispatchRows.ToList();
			rpt.Restart();

			ResourceTools.SetResource(Resource, rpt);

			BFCurrency bfCurrency = new Web.BusinessFunctions.BFCurrency(reportCompanyDatabase);
			bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

			ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
			ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());

			// Adicional Query to Detail
			ReportMethod.ClearDynamicQuery();
			// The summary lines (dates, customer range, document types and a read-only database
			// notice) are collected first and then applied to rpt before Run.
			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " +
			Resource.GetString("ReportToDate") + " " + txtToDate.Text);

			ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + entityFromCode + " " +
			Resource.GetString("ReportToCustomer") + " " + entityToCode);

			var documentTypesString = bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1);

			ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + documentTypesString);

			if (IsReadOnlyDatabase(reportCompanyDatabase))
			{
				ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
			}

			ReportMethod.ApplyDynamicQuery(rpt);
			rpt.Run(false);
		}


		private void wucButton_OnCommand(string command, string argument)
		{
			if (command == "Confirm")
			{
				// An invalid document type selection stops here, before any progress box or report
				// work starts.
				if (!bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes)){
					return;
				}

				ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox",
					String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

				PageRequest = Page.Request;
				Global.CallMethodInANewThread(ProcessReport);

			}
		}

		/// <summary>
		/// Drives a two-step progress box: preparing (0), printing (1), then close at 2. Any
		/// failure is logged, shown as an error, and ends the method early.
		/// </summary>
		void ProcessReport()
		{
			String finalScript = "";

			ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

			// Empty or unparsable dates fall back to the SqlDateTime limits. The upper fallback is
			// one day below the maximum so that adding a day stays in range; a valid day D becomes
			// D+1 at midnight.
			fromDate = (DateTime)WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value);
			toDate = ((DateTime)WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1))).AddDays(1);

			entityFromCode = txtEntityFromCode.Text;
			entityToCode = txtEntityToCode.Text;

			ViewState["salesCustomerDispatchWindowID"] = ((int)ViewState["salesCustomerDispatchWindowID"]) + 1;

			// The read-only database is chosen by the last included day, toDate minus one.
			var readOnlyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

			Exception UpdateReportException = null;

			// Exceptions are stored rather than rethrown so the progress box can report the error.
			try
			{
				runRpt(readOnlyDatabase);
			}
			catch (Exception ex)
			{
				UpdateReportException = ex;
			}

			ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

			if (UpdateReportException == null)
			{// Sucessfull  UpdateReport            
				Exception ExportReportException = null;
				if (Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer))
				{
					ExportReportException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
				}
				else // Export
				{
					ExportReportException = ReportMethod.exportRpt(
						CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path,
						(eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
						CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["salesCustomerDispatchWindowID"]);

					// The viewer window script is built only after a successful screen or file
					// export; printing leaves finalScript empty.
					if (ExportReportException == null)
					{
						finalScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["salesCustomerDispatchWindowID"],
						"|SalesCustomerDispatchReport", ReportMethod.FullHTTPExportFilename));
					}
				}

				// The report object and methods are released after output, whether the export
				// succeeded or failed.
				rpt.Dispose();
				rpt = null;
				ReportMethod = null;

				if (ExportReportException != null)
				{
					LogTools.Add(eType.FatalError, ExportReportException.Message, Global.GetFormatedException(ExportReportException, PageRequest), null);
					ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
					return;
				}
			}
			else
			{
				LogTools.Add(eType.FatalError, UpdateReportException.Message, Global.GetFormatedException(UpdateReportException, PageRequest), null);
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
				return;
			}


			// A non-empty script means an export opened a viewer, so the box runs the script
			// before closing; otherwise it simply closes.
			if (!String.IsNullOrEmpty(finalScript))
			{
				ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, finalScript);
			}
			else
			{
				ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2);
			}
		}


		protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Sizes the form and shows or hides the export format row for the chosen target;
			// Page_Load also calls this on first load with null arguments.
			ReportMethods.SetReportsFormWindowSize(580, 200, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
		}


		/// <summary>
		/// Sets the customer code boxes to the full default range, which runRpt treats as "no
		/// customer filter".
		/// </summary>
		private void BindReport()
		{
			txtEntityFromCode.Text = "0";
			txtEntityToCode.Text = "9999999";
		}
	}
}
