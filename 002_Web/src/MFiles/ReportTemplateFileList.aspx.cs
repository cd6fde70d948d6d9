/*
 * Lists the company's report templates in a paged list control, refreshes the stored templates on
 * first load, and routes the control's commands to edit, clone, insert, close or delete actions.
 * OnInit wires the command handler. When the terminal's visual interface asks for a row count
 * different from the control's own page size, OnInit also sets a flag and a pixel height.
 * Page_Load then uses these for the page size and for a client-side resize script. Page_Load
 * defines the columns once, RowDataBound fills the tooltip, type and download cells of each bound
 * row, and RemoveReportTemplate reports an in-use template as a message rather than a log entry.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using System.Web.UI.HtmlControls;
using Web.WebUserControls;

namespace Web.MFiles
{
	public partial class ReportTemplateFileList : WebUIBasePage
	{
		#region . Constants
		/// <summary>
		/// Marker message thrown inside RemoveReportTemplate and recognised by its own catch block,
		/// so an in-use template reaches the user without being logged as a fatal error.
		/// </summary>
		private const string EXCEPTION_REPORT_TEMPLATE_IN_USE = "ExceptionReportTemplateInUse";
		/// <summary>
		/// Pixels per list row; with 10 configured rows RowsHeight becomes 10 * 22 = 220.
		/// </summary>
		private const int ListLineHeight = 22;
		private const int WindowWidth = 630;
		private const int WindowHeight = 190;
		#endregion
		#region . Enums
		/// <summary>
		/// Cell indexes into each bound GridView row; RowDataBound writes into these positions
		/// directly, so they must stay in step with the columns added in Page_Load.
		/// </summary>
		private enum eColumn
		{
			Designation = 2,
			Type = 3,
			Download = 4
		};
		#endregion

		#region . Other variables
		/// <summary>
		/// Set in OnInit on every request, because Page_Load needs the flag and height on postbacks
		/// too, to register the resize script again.
		/// </summary>
		private int RowsHeight;
		private int FileListPageSize;
		private bool UseVisualInterfaceFileListNumberOfRows;
		#endregion
		#region. Events bindings
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// Subscribed in OnInit so that commands raised by the list on a postback find a
			// handler.
			wucFileList1.OnCommand += wucFileList1_ControlCommand;
			UseVisualInterfaceFileListNumberOfRows = false;
			// The configured row count applies only when it is set, non-zero and different from
			// the control's page size; otherwise the defaults stay and nothing is resized.
			if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 &&
				CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
			{
				UseVisualInterfaceFileListNumberOfRows = true;
				RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
				if (!IsPostBack)
				{
					// Resized on first load only; with 10 rows the window becomes 630 by 190 + 220
					// = 410.
					Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
				}
			}
		}
		#endregion

		#region . Events
		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();
			if (!IsPostBack)
			{
				// Template content is updated and new reports are added before the list is
				// initialised, so the first binding already includes them.
				new BFTemplate(CompanyDatabase).UpdateExistingTemplatesContent(CurrentSession.Company.Number);
				new BFTemplate(CompanyDatabase).AddNewReports(CurrentSession.Company.Number);

				// The hidden integer ID supplies the key that RowDataBound puts in the download
				// link and that commands pass as ItemID.
				wucFileList1.AddField(new cListField() { DataField = "ID" , Visible = false, FieldType = typeof(int) } );
				wucFileList1.AddField("Designation", Resource.GetString("ReportTemplateDesignation"), true, new Unit(360, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);
				wucFileList1.AddField("Filename", Resource.GetString("ReportTemplateType"), false, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(string));
				// This 20-pixel Filename column holds the download icon, and its click event is
				// turned off.
				wucFileList1.AddField("Filename", "", false, new Unit(20, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string)).ClickEvent = false;
				wucFileList1.AddField("Filename", Resource.GetString("ReportTemplateFilename"), false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(string), true);

				wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveReportTemplates"), "FileListOnlyActiveReportTemplates", "IsActive=true", true);

				FileListPageSize = wucFileList1.iPageSize;
				if (UseVisualInterfaceFileListNumberOfRows)
				{
					FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
				}
				// The page size is the configured row count when the flag is set, otherwise the
				// control's default.
				wucFileList1.InitList("ReportTemplates", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
			}
			// Subscribed on every request, not only the first, because event subscriptions are not
			// kept across postbacks.
			wucFileList1.OnRowDataBound += RowDataBound;
			if (UseVisualInterfaceFileListNumberOfRows)
			{
				//You need to trigger the changes AFTER the datagrid is rendered, therefore is not (and cannot be!) done in the datarowbound event
				String Script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});",RowsHeight + 10);
				// The panel height is RowsHeight plus 10, for example 230 for 10 rows.
				System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, GetType(), "ResizePanel", Script, true);
			}
		}

		private void RowDataBound(object sender, GridViewRowEventArgs e)
		{
			// The tooltip uses the decoded cell text so that entities such as &amp; show as plain
			// characters.
			e.Row.Cells[(int)eColumn.Designation].Attributes.Add("title", Server.HtmlDecode(e.Row.Cells[(int)eColumn.Designation].Text));

			String Filename = DataBinder.Eval(e.Row.DataItem, "Filename").ToString();
			// A filename containing a backslash is labelled custom and one without is labelled
			// internal, followed by the lower-cased extension; "abc\Report.DOCX" gives the custom
			// label with (.docx).
			e.Row.Cells[(int)eColumn.Type].Text = string.Format("{0} ({1})", Resource.GetString(Filename.IndexOf("\\") < 0 ? "ReportTemplateTypeInternal" : "ReportTemplateTypeCustom"), HttpUtility.HtmlEncode(Path.GetExtension(Filename).ToLower()));

			String DisplayFilename = Filename;
			int pos = Filename.IndexOf("\\");
			if (pos >= 0)
			{
				// Only the text after the first backslash is shown, so "abc\report.docx" appears
				// as "report.docx".
				DisplayFilename = Filename.Substring(pos + 1);
			}
			// The link passes the report template download type and the row ID to the download
			// page in a new window, with the display filename as its tooltip.
			e.Row.Cells[(int)eColumn.Download].Text =
				string.Format("<a href='{0}' target='_blank' title='{2}'><img src='{1}download.png' border='0' /></a>",
					string.Format("{0}?type={1}&ID={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.ReportTemplates, Convert.ToUInt32(DataBinder.Eval(e.Row.DataItem, "ID"))),
						CurrentSession.Style.ImagesPath, HttpUtility.HtmlEncode(DisplayFilename));
		}

		private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, String ItemID)
		{
			switch (command)
			{
				case wucFileList.eCommandType.Select:
					Window.Open("ReportTemplateEdit", "|ReportTemplateEditTitle", "MFiles/ReportTemplateEdit.aspx?id=" + ItemID, 580, 470);
					break;
				case wucFileList.eCommandType.Clone:
					Window.Open("ReportTemplateEdit", "|ReportTemplateCloneTitle", "MFiles/ReportTemplateEdit.aspx?cloneid=" + ItemID, 580, 470);
					break;
				case wucFileList.eCommandType.Insert:
					Window.Open("ReportTemplateEdit", "|ReportTemplateInsertTitle", "MFiles/ReportTemplateEdit.aspx", 580, 470);
					break;
				case wucFileList.eCommandType.Exit:
					Window.Close();
					break;
				case wucFileList.eCommandType.Delete:
					RemoveReportTemplate(Convert.ToInt32(ItemID));
					break;
				default:
					wucMessagePanel1.ClearMessage();
					break;
			}
			return true;
		}
		#endregion
		#region . Private methods
		private void RemoveReportTemplate(int ID)
		{
			try
			{
				BFDigitalArchive BF = new BFDigitalArchive(CompanyDatabase);
				int nUsageCount;
				bool bCanDelete;
				// A false result is explained by the out values: a usage count above zero means
				// the template is still referenced, and bCanDelete false means a generic template.
				if (!BF.DeleteReportTemplate(CurrentSession.Company.Number, ID, out nUsageCount, out bCanDelete))
				{
					if (nUsageCount > 0)
						throw new Exception(EXCEPTION_REPORT_TEMPLATE_IN_USE);
					// tried to delete a generic report template:
					if (!bCanDelete) 
						wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportTemplateErrorCantRemoveGenericReportTemplates"), false);
				}
				// The list is refreshed after every delete attempt that does not throw, including
				// a refused generic template.
				wucFileList1.UpdateFileList(false);
			}
			catch (Exception ex)
			{
				bool Log = true;
				// Other exceptions keep this general message and are logged as fatal errors; the
				// SqlException cast below runs only when the marker test fails, which the outer
				// test ensures means ex is a SqlException.
				String Error = Resource.GetString("ReportTemplateErrorRemoving");
				// exception handling specific for sql exceptions
				if (ex is SqlException || ex.Message == EXCEPTION_REPORT_TEMPLATE_IN_USE)
				{
					// exception due to referential integrity
					if (ex.Message == EXCEPTION_REPORT_TEMPLATE_IN_USE || ((SqlException)ex).Number.Equals(547))
					{
						// Both the marker exception and the SQL error number get the in-use
						// message and skip logging.
						Error = Resource.GetString("ReportTemplateErrorRemovingInUse");
						Log = false;
					}
				}
				// add error log
				if (Log) LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
				wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Error, false);
			}
		}
		#endregion
	}
}
