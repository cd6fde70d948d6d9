/*
 * Sends one entity's current-account statement to the screen, a printer or a file, built as an
 * ActiveReports report. OnInit reads the from-date and two document filters from the query string
 * and loads the entity from the page operation ID; if no entity is found, it closes the window.
 * Page_Load fills the send-to and custom-layout choices on first load. On every request it shows
 * or hides the export format row and keeps the window height in view state. Confirm calls
 * ConfirmForm, which runs runRpt, then prints or exports the result, logs and shows any error, and
 * disposes the report.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;
using System.Linq;
using System.ServiceModel.Channels;
using System.Text;
using DataDynamics.ActiveReports;
using Web.BusinessFunctions;
using Web.ReportTools;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq.SqlClient;
using System.Collections.Generic;

namespace Web.MTransactions
{
	public partial class EntityCurrentAccountPrint : WebUIBasePage
    {		
		/// <summary>
		/// These stay empty when the query string lacks the key; runRpt compares them against the
		/// filter values.
		/// </summary>
		private string FromDateBalanceParam = "";
		private string DocumentsEntityToShow = "";
		private string DocumentsToShow = "";

		/// <summary>
		/// Set by LoadEntity; stays null when the page operation ID is missing or matches no
		/// entity.
		/// </summary>
		DorneTia.Entity entity;

		/// <summary>
		/// ConfirmForm disposes this report and sets it and ReportMethod to null, so ConfirmForm
		/// can run only once per page instance.
		/// </summary>
		DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
		ReportMethods ReportMethod = new ReportMethods();
		/// <summary>
		/// Used to check for a company-specific layout, to load the layout and to name the export.
		/// </summary>
		private const string ReportName = "EntityCurrentAccountPrint";

		protected override void OnInit(EventArgs e)
		{
			wucButtonCancel.OnButtonClick += wucButton_OnCommand;
			wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

			base.OnInit(e);

			if (Request.QueryString["FromDate"] != null)
			{
				FromDateBalanceParam = Request.QueryString["FromDate"].ToString();
			}
			if (Request.QueryString["DocumentsEntityToShow"] != null)
			{
				DocumentsEntityToShow = Request.QueryString["DocumentsEntityToShow"].ToString();
			}
			if (Request.QueryString["DocumentsToShow"] != null)
			{
				DocumentsToShow = Request.QueryString["DocumentsToShow"].ToString();
			}		

			LoadEntity();
			if (entity == null)
			{
				Window.Close();
			}

		}

		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();

			if (!IsPostBack)
			{
				wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.OnClick = Window.GetCloseScript();

				// When the company has its own version of the layout, the choice row is shown and
				// preset to 1, which runRpt reads as "use the custom layout". The base height is
				// then 160 instead of 140.
				if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsEntityCurrentAccount, CurrentSession.Company.Number, ReportName))
				{
					ViewState["windowHeight"] = 160;
					customReportRow.Visible = true;
					Global.SetSafeDropdownValue(ref ddlCustomReport, 1);
				}
				else
				{
					ViewState["windowHeight"] = 140;
					customReportRow.Visible = false;
					ddlCustomReport.SelectedIndex = 0;
				}

				// Values are 0 screen, 1 printer and 2 file, and ConfirmForm casts them to
				// eReportSendTo. The printer choice is left out under the SaaS working model.
				ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)0).ToString()));
				if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
				{
					ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)1).ToString()));
				}
				ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)2).ToString()));
				ddlSendTo.SelectedValue = ((byte)0).ToString();

				HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
				if (AjaxProgress != null)
				{
					AjaxProgress.Src = string.Format("{0}ajaxload2.gif",
						CurrentSession.Style.ImagesPath);
				}

				// Records whether the 20 pixels for the export row have already been added to the
				// stored height.
				ViewState["windowHeightHasChanged"] = false;

				ddlSendTo.Focus();
			}

			// Any choice other than file hides the export row, resets the format to the first
			// entry, and takes back the 20 pixels if they were added. For example, base 140
			// becomes 160 when file is chosen and returns to 140 when screen is chosen.
			if (Convert.ToByte(ddlSendTo.SelectedValue) != (byte)2)
			{
				if ((bool)ViewState["windowHeightHasChanged"])
				{
					ViewState["windowHeight"] = (int)ViewState["windowHeight"] - 20;
				}
				exportRow.Visible = false;
				ddlDocType.SelectedIndex = 0;
				ViewState["windowHeightHasChanged"] = false;
			}
			else
			{
				ViewState["windowHeight"] = (int)ViewState["windowHeight"] + 20;
				exportRow.Visible = true;
				ViewState["windowHeightHasChanged"] = true;
			}
			// The width is always 350; only the height follows the bookkeeping above.
			Window.Resize(350, (int)ViewState["windowHeight"], false);

			OverrideFormKeyEscape(Window.GetCloseScript());
		}

		private void wucButton_OnCommand(string command, string argument)
		{
			switch (command)
			{

				case "Confirm":
					{
						ConfirmForm();
						// Closes the window right after ConfirmForm, whatever its outcome.
						Window.Close();
						break;
					}
				case "Cancel":
					{
						Window.Close();
						break;
					}
			}
		}

		private void ConfirmForm()
		{
			if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
			{
				Exception error = null;
				try
				{
					// runRpt returns its own errors, and the catch covers anything else, so both
					// paths reach the same logging and message.
					error = runRpt();
				}
				catch (Exception ex) { error = ex; }
				if (error == null)
				{
					// Prints to the terminal's configured report printer; a failure is logged as
					// FatalError and shown as a printing error.
					Exception errPrint = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
					if (errPrint != null)
					{
						LogTools.Add(LogTools.eType.FatalError, errPrint.Message, Global.GetFormatedException(errPrint, Request));
						wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorPrinting"), false);
					}
				}
				else
				{
					LogTools.Add(LogTools.eType.FatalError, error.Message, Global.GetFormatedException(error, Request));
					wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorRunning"), false);
				}
				rpt.Dispose();
				rpt = null;
				ReportMethod = null;
			}
			else
			{
				Exception error = null;
				try
				{
					error = runRpt();
				}
				catch (Exception ex) { error = ex; }
				if (error == null)
				{
					// The send-to and format dropdown values are cast to their enums, and the
					// terminal's zoom and code are passed along. On success the exported file is
					// opened through ReportMethod.FullHTTPExportFilename.
					Exception errExport = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path
						, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue)
						, (Web.ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue)
						, CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, ReportName, CurrentSession.TerminalConfiguration.Code, 0);
					if (errExport == null)
					{
						ReportMethod.OpenReportWindow(this, "ViewReportEntityCurrentAccountPrint", Resource.GetString("EntityCurrentAccountPrintTitle"), ReportMethod.FullHTTPExportFilename, true, false);
					}
					else
					{
						LogTools.Add(LogTools.eType.FatalError, errExport.Message, Global.GetFormatedException(errExport, Request));
						wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorRunning"), false);
					}
				}
				else
				{
					LogTools.Add(LogTools.eType.FatalError, error.Message, Global.GetFormatedException(error, Request));
					wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorRunning"), false);
				}
				rpt.Dispose();
				rpt = null;
				ReportMethod = null;
			}
		}

		/// <summary>
		/// Loads the layout (the company's own version when chosen), fills it with the entity's
		/// movements under the filters the statement was opened with, an opening row summing the
		/// movements before the from-date and a running balance, and runs it. An error is
		/// returned, not thrown.
		/// </summary>
		private Exception runRpt()
		{
			try
			{
				// Copied into a local so the query expression captures a plain value rather than
				// the entity.
				int entityID = entity.ID;
				// Ordered by value date, then ID, because the running balance below is summed in
				// this order. Each row's Balance starts as its own debit minus credit.
				var query = CompanyDatabase.EntityCurrentAccounts
					.Join(CompanyDatabase.DocumentHeaders, eca => eca.DocumentHeaderID, dh => dh.ID, (eca, dh) => new { eca, dh })
					.Where(h => h.eca.EntityID == entityID)
					.OrderBy(h => h.eca.ValueDate).ThenBy(h => h.eca.ID)
					.Select(h => new EntityCurrentAccountEdit.EntityCurrentAccountView()
					{
						ID = h.eca.ID,
						ValueDate = h.eca.ValueDate,
						Description = h.eca.Description,
						DocumentHeaderID = h.eca.DocumentHeaderID,
						DocumentHeaderEntityType = (eEntityType)h.dh.EntityType,
						DocumentHeaderTotal = h.dh.Total,
						DocumentHeaderTotalLiquidated = h.dh.TotalLiquidated,
						Credit = h.eca.Credit,
						Debit = h.eca.Debit,
						Balance = h.eca.Debit - h.eca.Credit
					});

				// The not-paid view keeps documents whose total differs from the liquidated total,
				// and the paid view keeps those where they are equal. Any other value keeps all
				// documents.
				if (DocumentsToShow == EntityCurrentAccountEdit.eEntityCurrentAccoutDocumentStateView.NotPayed)
					query = query.Where(m => m.DocumentHeaderTotal != m.DocumentHeaderTotalLiquidated);
				else if (DocumentsToShow == EntityCurrentAccountEdit.eEntityCurrentAccoutDocumentStateView.Payed)
					query = query.Where(m => m.DocumentHeaderTotal == m.DocumentHeaderTotalLiquidated);

				// Filters on the document header's entity type only for the customer or supplier
				// value; any other value keeps both types.
				if (DocumentsEntityToShow == eEntityType.Customer.AsValuedString())
					query = query.Where(m => m.DocumentHeaderEntityType == eEntityType.Customer);
				else if (DocumentsEntityToShow == eEntityType.Supplier.AsValuedString())
					query = query.Where(m => m.DocumentHeaderEntityType == eEntityType.Supplier);

				List<EntityCurrentAccountEdit.EntityCurrentAccountView> movements = new List<EntityCurrentAccountEdit.EntityCurrentAccountView>();
				// With a valid from-date D, the earlier movements collapse into one row dated D
				// minus one day, carrying their summed credit, debit and balance (all zero if
				// there are none). Only movements from D onward are then listed.
				if (Global.IsValidDate(FromDateBalanceParam))
				{
					DateTime fromDate = Convert.ToDateTime(FromDateBalanceParam);
					var previous = query.Where(m => m.ValueDate < fromDate).ToList();
					movements.Add(new EntityCurrentAccountEdit.EntityCurrentAccountView()
					{
						ValueDate = fromDate.AddDays(-1),
						Description = Resource.GetString("EntityCurrentAccountEditSum"),
						Credit = previous.Sum(m => m.Credit),
						Debit = previous.Sum(m => m.Debit),
						Balance = previous.Sum(m => m.Debit) - previous.Sum(m => m.Credit)
					});
					query = query.Where(m => m.ValueDate >= fromDate);
				}
				// The query runs here, appending the rows after any opening row.
				movements.AddRange(query);

				// Turns the balances into a running total. For example, an opening row of 100,
				// then a movement with debit 50, then one with credit 30, gives 100, 150 and 120.
				for (int i = 1; i < movements.Count; i++)
				{
					movements[i].Balance += movements[i - 1].Balance;
				}

				// Uses the custom layout only when its row is visible and choice 1 is selected.
				ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsEntityCurrentAccount, CurrentSession.Company.Number, ReportName, customReportRow.Visible && Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
				rpt.Document.Printer.PrinterName = "";
				rpt.DataSource = movements;
				rpt.Restart();
				ResourceTools.SetResource(Resource, rpt);

				DorneTia.Currency localCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
				ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
				ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
				// Values are formatted with the local currency's document decimals.
				ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.DocumentDecimals, true));

				ReportMethod.ClearDynamicQuery();
				// The dynamic query label shows "code - name", followed by the from-date when that
				// date is valid.
				ReportMethod.AddDynamicQuery(string.Format("{0} - {1}", entity.Code, entity.Name));
				if (Global.IsValidDate(FromDateBalanceParam))
				{
					ReportMethod.AddDynamicQuery(FromDateBalanceParam);
				}
				ReportMethod.ApplyDynamicQuery(rpt, "lblDynamicQuery");

				rpt.Run(false);
			}
			catch (Exception ex)
			{
				return ex;
			}

			return null;
		}

		private void LoadEntity()
		{
			// Leaves entity null when there is no ID or no match; OnInit then closes the window.
			if (PageOperationID != null)
			{
				IQueryable<DorneTia.Entity> entitys = CompanyDatabase.Entities.Where(e => e.ID == PageOperationID);
				if (entitys.Any())
				{
					entity = entitys.First();
				}
			}

		}
	}
}
