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

namespace Web.MTransactions
{
	public partial class EntityCurrentAccountPrint : WebUIBasePage
    {		
		private string FromDateBalanceParam = "";
		private string DocumentsEntityToShow = "";
		private string DocumentsToShow = "";

		DorneTia.Entity entity;

		/// <summary>
		/// One report instance per request; ConfirmForm disposes it and clears the field, so it can
		/// run only once per request.
		/// </summary>
		DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
		ReportMethods ReportMethod = new ReportMethods();
		private const string ReportName = "EntityCurrentAccountPrint";

		protected override void OnInit(EventArgs e)
		{
			wucButtonCancel.OnButtonClick += wucButton_OnCommand;
			wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

			// Button handlers are attached before the base init runs.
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

			// With no matching entity the window closes, but the page lifecycle still goes on.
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
				wucButtonConfirm.InitButton("Confirm", "", 0, wucButton.eState.Enable);
				wucButtonCancel.InitButton("Cancel", "", 0, wucButton.eState.Enable);
				wucButtonCancel.OnClick = Window.GetCloseScript();

				if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsEntityCurrentAccount, CurrentSession.Company.Number, ReportName))
				{
					// The custom-report row adds 20 pixels to the base height, and the custom
					// report is selected by default when a company-specific version exists.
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

				ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)0).ToString()));
				// In SaaS mode, printing is not offered, so "Printer" (1) is missing from the
				// list.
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

				// Tracks whether the 20-pixel export row has already been counted in the stored
				// height.
				ViewState["windowHeightHasChanged"] = false;

				ddlSendTo.Focus();
			}

			// Runs on every request so the window height follows the send-to choice. The flag
			// keeps the 20 pixels from being added or removed twice; for example 140 becomes 160
			// with the file option and returns to 140 when another target is chosen.
			if (Convert.ToByte(ddlSendTo.SelectedValue) != (byte)2)
			{
				if ((bool)ViewState["windowHeightHasChanged"])
				{
					ViewState["windowHeight"] = (int)ViewState["windowHeight"] - 20;
				}
				exportRow.Visible = false;
				// The document type is reset whenever export is hidden, so a later switch to file
				// starts from the first format.
				ddlDocType.SelectedIndex = 0;
				ViewState["windowHeightHasChanged"] = false;
			}
			else
			{
				ViewState["windowHeight"] = (int)ViewState["windowHeight"] + 20;
				exportRow.Visible = true;
				ViewState["windowHeightHasChanged"] = true;
			}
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
			// Report errors are caught and logged rather than thrown, so the window still closes
			// after Confirm.
			if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
			{
				Exception error = null;
				try
				{
					error = runRpt();
				}
				catch (Exception ex) { error = ex; }
				if (error == null)
				{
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
					// The send-to and document-type values are cast directly to enums, so the list
					// values must match those enum numbers.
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

		private void LoadEntity()
		{
			// With no operation ID, entity stays null.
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
