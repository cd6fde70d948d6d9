/*
 * Lists themes in a paged file list and handles its commands. Select, clone and insert open
 * ThemeEdit in a 360 by 135 window, delete removes the theme on this page, and exit closes the
 * window. OnInit wires the handler and decides whether the session's visual interface row count
 * replaces the default page size. Page_Load uses that flag to set the page size on first load and
 * the table height on every request.
 */
using System;
using System.Text;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
	public partial class ThemeFileList : WebUIBasePage
	{
		/// <summary>
		/// Pixel height per row; with a 10-row setting, RowsHeight is 220, the window becomes 531
		/// by 410 and the table height is set to 230.
		/// </summary>
		private const int ListLineHeight = 22;
		private const int WindowWidth = 531;
		private const int WindowHeight = 190;
		private int RowsHeight;
		private int FileListPageSize;
		private bool UseVisualInterfaceFileListNumberOfRows;

		public override string PageOptionID { get { return "fileTheme"; } }

		#region Page Events

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			wucFileList1.OnCommand += wucFileList1_ControlCommand;

			// Load visual interface configuration
			UseVisualInterfaceFileListNumberOfRows = false;
			// The custom row count applies only if the visual interface exists and its count is
			// both non-zero and different from the control's page size.
			if(CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
			{
				UseVisualInterfaceFileListNumberOfRows = true;
				RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
				// Resizing happens only on first load, so postbacks leave the window as it is.
				if(!IsPostBack)
					Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();

			if(!IsPostBack)
			{
				// Column and list set-up runs only on first load; the ID column is registered but
				// kept hidden.
				wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
				wucFileList1.AddField("Designation", Resource.GetString("ThemeDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);

				FileListPageSize = wucFileList1.iPageSize;
				if(UseVisualInterfaceFileListNumberOfRows)
					FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;

				wucFileList1.InitList("Themes", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
			}

			// The height script is registered on every request, unlike the page size, which is set
			// only once.
			if(UseVisualInterfaceFileListNumberOfRows)
			{
				string sScript = String.Format(@"$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
				ScriptManager.RegisterClientScriptBlock(Page, GetType(), "ResizePanel", sScript, true);
			}
		}

		private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
		{
			switch(command)
			{
				case wucFileList.eCommandType.Select:
					// The edit page is opened with id for editing, with cloneid for cloning, and
					// with no query string for inserting.
					Window.Open("ThemeEdit", "|ThemeEditTitle", "MFiles/ThemeEdit.aspx?id=" + ItemID, 360, 135);
					break;
				case wucFileList.eCommandType.Clone:
					Window.Open("ThemeEdit", "|ThemeCloneTitle", "MFiles/ThemeEdit.aspx?cloneid=" + ItemID, 360, 135);
					break;
				case wucFileList.eCommandType.Insert:
					Window.Open("ThemeEdit", "|ThemeInsertTitle", "MFiles/ThemeEdit.aspx", 360, 135);
					break;
				case wucFileList.eCommandType.Delete:
					RemoveTheme(Convert.ToInt32(ItemID));
					break;
				case wucFileList.eCommandType.Exit:
					Window.Close();
					break;
				default:
					wucMessagePanel1.ClearMessage();
					break;
			}
			return true;
		}

		#endregion Page Events

		#region Private Methods

		/// <summary>
		/// Deletes the theme with the given ID and refreshes the list; an ID with no matching row
		/// does nothing and shows no message.
		/// </summary>
		private void RemoveTheme(int ID)
		{
			try
			{
				var themes = from theme in CompanyDatabase.Themes
							 where theme.ID == ID
							 select theme;
				if(themes.Any())
				{
					CompanyDatabase.Themes.DeleteOnSubmit(themes.First());
					CompanyDatabase.SubmitChanges();
					wucFileList1.UpdateFileList(false);
				}
			}
			catch(Exception ex)
			{
				bool bLog = true;
				string sMessage = Resource.GetString("ThemeErrorRemoving");
				// Error number 547 gets the in-use message without a log entry; any other failure
				// is logged as fatal and shown with the general removal message.
				if(ex is System.Data.SqlClient.SqlException)
					if(((System.Data.SqlClient.SqlException)ex).Number.Equals(547))
					{
						sMessage = Resource.GetString("ThemeErrorRemovingInUse");
						bLog = false;
					}
				if(bLog)
					LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
				wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), sMessage, false);
			}
		}

		#endregion Private Methods
	}
}
