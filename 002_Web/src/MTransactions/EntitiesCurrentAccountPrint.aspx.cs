/*
 * Web page behind a dialog that prints entities' current-account statements for a date range and
 * an entity-code range. Page_Load fills the dropdowns on the first load and sizes the window on
 * every request. Confirm starts ProcessReport on a new thread. ProcessReport copies the form
 * values into fields, calls runRpt to build the rows and run the report, then prints or exports
 * it. It reports progress, errors and the script that opens the result through ProgressBox. The
 * report and ReportMethods objects are shared by both methods and released once output is done.
 */
using DataDynamics.ActiveReports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using static Web.DatabaseTools;
using static Web.LogTools;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;

namespace Web.MTransactions
{
	using Image = System.Drawing.Image;

	public partial class EntitiesCurrentAccountPrint : WebUIBasePage
	{
		/// <summary>
		/// Both buttons report through wucButton_OnCommand, which tells them apart by the command
		/// names given to InitButton in Page_Load; the progress box is prepared here for the
		/// Confirm command.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			wucButtonCancel.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
			wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

			base.OnInit(e);

			ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
		}
		/// <summary>
		/// Runs on every request: the help lists and the window size are set each time, while the
		/// dropdown items, defaults and starting height are set only on the first load and kept in
		/// ViewState after that.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();

			RegisterTextboxHelp(this.txtEntityFromCode, wucEntityHelpListFromCode);
			RegisterTextboxHelp(this.txtEntityToCode, wucEntityHelpListToCode);

			if (!IsPostBack)
			{
				wucButtonConfirm.InitButton("Confirm");
				wucButtonCancel.InitButton("Cancel");

				wucButtonCancel.OnClick = Window.GetCloseScript();

				ViewState["entitiesCurrentAccountPrintWindowID"] = 0;

				// A company-specific layout of this report shows the custom-report row, which
				// needs 20 more pixels of height, and selects it by default.
				if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsEntityCurrentAccount, CurrentSession.Company.Number, ReportName))
				{
					ViewState["windowHeight"] = 260;

					customReportRow.Visible = true;

					Global.SetSafeDropdownValue(ref ddlCustomReport, (int?)Global.eCustomReport.Yes);
				}
				else
				{
					ViewState["windowHeight"] = 240;

					customReportRow.Visible = false;

					ddlCustomReport.SelectedIndex = 0;
				}

				//Entity types
				ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeCustomer"), ((byte)eEntityType.Customer).ToString()));
				ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeSupplier"), ((byte)eEntityType.Supplier).ToString()));
				ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeAll"), ((byte)eEntityType.All).ToString()));
				Global.SetSafeDropdownValue(ref ddlEntityType, ((byte)eEntityType.All).ToString());

				//Send to
				ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

				// Sending to a printer is offered only outside the SaaS working model; screen and
				// file are always offered.
				if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
				{
					ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
				}

				ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
				ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

				HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");

				if (AjaxProgress != null)
				{
					AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
				}

				txtFromDate.Focus();

				ViewState["windowHeightHasChanged"] = false;

				DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

				// Defaults to the year to date of the working date: for a working date of 15
				// March, the range is 1 January to 15 March of the same year.
				txtFromDate.Text = new DateTime(currentDateTime.Year, 1, 1).ToShortDateString();
				txtToDate.Text = currentDateTime.ToShortDateString();
			}

			// The export row adds 20 pixels exactly once: windowHeightHasChanged records that the
			// extra height is in place, so repeated postbacks with File selected keep 260 at 280
			// instead of adding again, and leaving File takes it off.
			if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.File)
			{
				if (!Convert.ToBoolean(ViewState["windowHeightHasChanged"]))
				{
					ViewState["windowHeight"] = Convert.ToInt32(ViewState["windowHeight"]) + 20;
				}

				exportRow.Visible = true;

				ViewState["windowHeightHasChanged"] = true;
			}
			else
			{
				if (Convert.ToBoolean(ViewState["windowHeightHasChanged"]))
				{
					ViewState["windowHeight"] = Convert.ToInt32(ViewState["windowHeight"]) - 20;
				}

				exportRow.Visible = false;
				// ProcessReport reads ddlDocType on every non-printer run, so hiding the row puts
				// it back to its first item.
				ddlDocType.SelectedIndex = 0;

				ViewState["windowHeightHasChanged"] = false;
			}

			Window.Resize(420, (int)ViewState["windowHeight"], false);

			OverrideFormKeyEscape(Window.GetCloseScript());
		}
		private void wucButton_OnCommand(string command, string argument)
		{
			switch (command)
			{
				case "Confirm":
					// The progress box is shown in the browser before the work starts; the request
					// is kept in PageRequest because ProcessReport, running on the new thread,
					// uses it when logging an error.
					ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

					PageRequest = Page.Request;
					Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
					break;
				case "Cancel":
					Window.Close();
					break;
			}
		}
		private const string ReportName = "EntitiesCurrentAccountPrint";
		private string entityFromCode = "";
		private string entityToCode = "";
		private HttpRequest PageRequest;
		/// <summary>
		/// Shared by runRpt, which loads and runs it, and ProcessReport, which prints or exports
		/// and then disposes it.
		/// </summary>
		private ActiveReport rpt = new ActiveReport();
		private void ProcessReport()
		{
			string script = "";

			// Progress is reported as two steps: 0 while the data is gathered, 1 while output is
			// produced, and 2 when done.
			ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"));

			this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
			// Empty or unreadable dates fall back to the SQL date limits, so no date bound
			// applies. The to-date moves one day on because runRpt keeps movements dated before
			// it: 31 March becomes 1 April 00:00, so all of 31 March is included. The fallback
			// starts one day below the maximum so adding that day stays within the DateTime range.
			this.toDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);
			this.entityFromCode = this.txtEntityFromCode.Text;
			this.entityToCode = this.txtEntityToCode.Text;

			// Each run gets a new number for naming its viewer window, such as
			// ViewReportEntitiesCurrentAccountPrint2 on the second run.
			ViewState["entitiesCurrentAccountPrintWindowID"] = (int)ViewState["entitiesCurrentAccountPrintWindowID"] + 1;

			// runRpt returns its errors; this catch is a second guard, and either way ex is
			// non-null on failure.
			Exception ex = null;
			try
			{
				ex = runRpt();
			}
			catch (Exception e)
			{
				ex = e;
			}

			ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"));

			if (ex == null)
			{
				Exception reportException = null;
				if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)(eReportSendTo.Printer))
				{
					reportException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
				}
				else
				{
					// Screen and File both go through exportRpt with the chosen send-to value and
					// the run number.
					reportException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, ReportName, CurrentSession.TerminalConfiguration.Code, (int)ViewState["entitiesCurrentAccountPrintWindowID"]);

					if (reportException == null)
					{
						// Only a successful export yields a script to open the result; printing
						// leaves script empty, so the progress box just closes.
						script = Web.WebUserControls.cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReportEntitiesCurrentAccountPrint" + ViewState["entitiesCurrentAccountPrintWindowID"], "|EntitiesCurrentAccountPrintTitle", ReportMethod.FullHTTPExportFilename, false));
					}
				}

				// The report and ReportMethods are released whether or not printing or export
				// failed, before any error is logged.
				rpt.Dispose();

				rpt = null;
				ReportMethod = null;

				if (reportException != null)
				{
					this.LogTools.Add(Web.LogTools.eType.FatalError, reportException.Message, Global.GetFormatedException(reportException, PageRequest));
					// The message depends on the destination: a printing message for the printer,
					// a running message otherwise.
					ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)(eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
					return;
				}
			}
			else
			{
				// A failure while building or running the report skips output entirely.
				this.LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
				ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
				return;
			}

			if (string.IsNullOrEmpty(script))
			{
				ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "");
			}
			else
			{
				ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
			}
		}
		/// <summary>
		/// Holds the layout loading, label setting, filter-summary lines and output calls used by
		/// runRpt and ProcessReport; ProcessReport sets it to null after output.
		/// </summary>
		private ReportMethods ReportMethod = new ReportMethods();

		//Images
		private Image markImageBallFull;

		private Image markImageBallEmpty;

		private Image markImageBallHalf;

		/// <summary>
		/// Rows of the report's data source, filled in display order by runRpt and cleared at the
		/// start of each build.
		/// </summary>
		private List<cEntitiesCurrentAccount> listEntitiesCurrentAccount = new List<cEntitiesCurrentAccount>();

		/// <summary>
		/// Compares the settled amount with the total: equal means fully settled, zero means
		/// nothing settled, anything else partial. The equality test comes first, so a document
		/// with total 0 and nothing settled gets the full mark. Any image may be null when the
		/// style lacks the file.
		/// </summary>
		private Image GetEntityCurrentAccountDocumentMarkImage(DocumentHeader documentHeader)
		{
			if (documentHeader.Total == documentHeader.TotalLiquidated)
			{
				return markImageBallFull;
			}
			else if (documentHeader.TotalLiquidated == 0)
			{
				return markImageBallEmpty;
			}
			else
			{
				return markImageBallHalf;
			}
		}

		private DateTime fromDate;
		private DateTime toDate;

		/// <summary>
		/// One report row, either an entity's opening-balance row or one movement. Opening rows set
		/// only the order, entity, value date, description, sums and balance, so ID stays 0,
		/// CreatedDate is empty and no document fields are filled. OrderID keeps the order in which
		/// runRpt added rows.
		/// </summary>
		private class cEntitiesCurrentAccount
		{
			public int OrderID { get; set; }
			public Image MarkImage { get; set; }
			public decimal Credit { get; set; }
			public decimal Debit { get; set; }
			public decimal? Balance { get; set; }
			public string CreatedDate { get; set; }
			public DateTime CreatedDateUsedInQuery { get; set; }
			public int ID { get; set; }
			public DateTime ValueDate { get; set; }
			public int EntityID { get; set; }
			public string Description { get; set; }
			public String ReferenceDocumentNumber { get; set; }
			public String ReferenceDocumentDesignation { get; set; }
			public DateTime ReferenceDocumentDate { get; set; }
			public decimal? Total { get; set; }
			public decimal? TotalLiquidated { get; set; }
			public byte? DocToEntityType { get; set; }
			public string DocumentHeaderRemarks { get; set; }

			//Values to show on odering
			public string EntityName { get; set; }
			public int EntityCode { get; set; }
			public DateTime DocumentValueDate { get; set; }

			public byte InternalType { get; set; }
		}

		/// <summary>
		/// Builds the statement of the entities' current accounts: for each entity in the codes
		/// and type chosen (only active ones when asked), what its account held before the from-date,
		/// then its movements to the to-date with the documents they come from (all, only those
		/// not paid, or only those paid) and a running balance; then runs the report. An error is
		/// returned, not thrown.
		/// </summary>
		private Exception runRpt()
		{
			try
			{
				markImageBallFull = LoadMarkImage("BallFull.png");
				markImageBallEmpty = LoadMarkImage("BallEmpty.png");
				markImageBallHalf = LoadMarkImage("BallHalf.png");

				// An empty code leaves that end open; a non-numeric code makes Convert.ToInt32
				// throw, which the catch below returns as the error.
				int fromCode = entityFromCode.HasContent() ? Convert.ToInt32(entityFromCode) : int.MinValue;
				int toCode = entityToCode.HasContent() ? Convert.ToInt32(entityToCode) : int.MaxValue;
				eEntityType entityType = (eEntityType)Convert.ToByte(ddlEntityType.SelectedValue);
				bool onlyActive = cbOnlyActive.Checked;

				var entities = CompanyDatabase.Entities.Where(e => e.Code >= fromCode && e.Code <= toCode && (!onlyActive || e.IsActive));
				// Filtering by customer or supplier also keeps entities of type
				// CustomerAndSupplier.
				if (entityType != eEntityType.All)
				{
					entities = entities.Where(e => e.EntityType == (byte)entityType || e.EntityType == (byte)eEntityType.CustomerAndSupplier);
				}

				// Only entities with at least one movement before the to-date appear. Ordering by
				// code, value date and ID makes the running balance cumulative in date order,
				// since GroupBy keeps source order within each group and orders groups by first
				// appearance.
				var movements = (from eca in CompanyDatabase.EntityCurrentAccounts
								 join e in entities on eca.EntityID equals e.ID
								 where eca.ValueDate < toDate
								 orderby e.Code, eca.ValueDate, eca.ID
								 select new { eca, e.Code, e.Name }).ToList();

				// Documents are loaded once for all movements and looked up by ID; a header ID
				// with no matching document leaves that movement without a document.
				List<int> documentHeaderIDs = movements.Where(m => m.eca.DocumentHeaderID.HasValue).Select(m => m.eca.DocumentHeaderID.Value).Distinct().ToList();
				Dictionary<int, DocumentHeader> documents = CompanyDatabase.DocumentHeaders.Where(dh => documentHeaderIDs.Contains(dh.ID)).ToDictionary(dh => dh.ID);
				BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);

				listEntitiesCurrentAccount.Clear();
				int order = 0;
				foreach (var entity in movements.GroupBy(m => new { m.eca.EntityID, m.Code, m.Name }))
				{
					// Movements before the from-date fold into one opening row dated the day
					// before it. Example: earlier debits 100 and credits 30 give a balance of 70,
					// the start of the running balance. An entity with no earlier movement gets no
					// opening row and starts at 0.
					var previous = entity.Where(m => m.eca.ValueDate < fromDate).ToList();
					decimal balance = previous.Sum(m => m.eca.Debit - m.eca.Credit);
					if (previous.Any())
					{
						listEntitiesCurrentAccount.Add(new cEntitiesCurrentAccount()
						{
							OrderID = order++,
							EntityID = entity.Key.EntityID,
							EntityCode = entity.Key.Code,
							EntityName = entity.Key.Name,
							ValueDate = fromDate.AddDays(-1),
							CreatedDate = "",
							Description = Resource.GetString("EntityCurrentAccountEditSum"),
							Debit = previous.Sum(m => m.eca.Debit),
							Credit = previous.Sum(m => m.eca.Credit),
							Balance = balance
						});
					}

					foreach (var movement in entity.Where(m => m.eca.ValueDate >= fromDate))
					{
						DocumentHeader document = movement.eca.DocumentHeaderID.HasValue && documents.ContainsKey(movement.eca.DocumentHeaderID.Value) ? documents[movement.eca.DocumentHeaderID.Value] : null;
						// NotPayed drops movements whose document is fully settled but keeps those
						// with no document; Payed keeps only movements whose document is fully
						// settled; any other choice shows all. Dropped movements are also left out
						// of the running balance.
						if (document != null && ddlDocumentShow.SelectedValue == EntityCurrentAccountEdit.eEntityCurrentAccoutDocumentStateView.NotPayed && document.Total == document.TotalLiquidated)
						{
							continue;
						}
						if (ddlDocumentShow.SelectedValue == EntityCurrentAccountEdit.eEntityCurrentAccoutDocumentStateView.Payed && (document == null || document.Total != document.TotalLiquidated))
						{
							continue;
						}

						// Balance is debit minus credit, so a credit of 50 on a balance of 70
						// leaves 20.
						balance += movement.eca.Debit - movement.eca.Credit;
						listEntitiesCurrentAccount.Add(new cEntitiesCurrentAccount()
						{
							OrderID = order++,
							ID = movement.eca.ID,
							EntityID = movement.eca.EntityID,
							EntityCode = movement.Code,
							EntityName = movement.Name,
							ValueDate = movement.eca.ValueDate,
							CreatedDate = movement.eca.CreatedDate.ToShortDateString(),
							CreatedDateUsedInQuery = movement.eca.CreatedDate,
							Description = movement.eca.Description,
							Debit = movement.eca.Debit,
							Credit = movement.eca.Credit,
							Balance = balance,
							MarkImage = document == null ? null : GetEntityCurrentAccountDocumentMarkImage(document),
							ReferenceDocumentNumber = document == null ? "" : bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, document),
							ReferenceDocumentDesignation = document == null ? "" : document.DocumentType.Designation,
							ReferenceDocumentDate = document == null ? movement.eca.ValueDate : document.DocumentDate,
							DocumentValueDate = document == null ? movement.eca.ValueDate : document.ValueDate,
							Total = document?.Total,
							TotalLiquidated = document?.TotalLiquidated,
							DocToEntityType = document?.EntityType,
							DocumentHeaderRemarks = document == null ? "" : document.Remarks,
							InternalType = document == null ? (byte)0 : document.InternalType
						});
					}
				}

				// The custom layout is used only when its row is shown and Yes is selected.
				ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsEntityCurrentAccount, CurrentSession.Company.Number, ReportName, customReportRow.Visible && Convert.ToByte(ddlCustomReport.SelectedValue) == (byte)Global.eCustomReport.Yes));
				rpt.Document.Printer.PrinterName = "";
				rpt.DataSource = listEntitiesCurrentAccount;
				rpt.Restart();
				ResourceTools.SetResource(Resource, rpt);

				DorneTia.Currency localCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
				ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
				ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
				// Amounts are formatted with the local currency's document decimals.
				ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.DocumentDecimals, true));

				// The filter summary lists the date range, the code range only when either code
				// was entered, then the entity-type and document-state texts as shown in the
				// dropdowns.
				ReportMethod.ClearDynamicQuery();
				ReportMethod.AddDynamicQuery(string.Format("{0} - {1}", txtFromDate.Text, txtToDate.Text));
				if (entityFromCode.HasContent() || entityToCode.HasContent())
				{
					ReportMethod.AddDynamicQuery(string.Format("{0} - {1}", entityFromCode, entityToCode));
				}
				ReportMethod.AddDynamicQuery(ddlEntityType.SelectedItem.Text);
				ReportMethod.AddDynamicQuery(ddlDocumentShow.SelectedItem.Text);
				ReportMethod.ApplyDynamicQuery(rpt, "lblDynamicQuery");

				rpt.Run(false);
			}
			catch (Exception ex)
			{
				return ex;
			}

			return null;
		}

		/// <summary>
		/// The mark of a document's settlement, from the style's images; none when the style has
		/// no such image.
		/// </summary>
		private Image LoadMarkImage(string filename)
		{
			// The file name is appended to the style's image path and mapped to a server path;
			// each run reloads the three images.
			string path = Server.MapPath(CurrentSession.Style.ImagesPath + filename);
			return File.Exists(path) ? Image.FromFile(path) : null;
		}
	}
}
