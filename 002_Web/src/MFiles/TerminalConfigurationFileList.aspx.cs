/*
 * Lists terminal configurations in a paged file list and routes its commands. Select, clone and
 * insert open the edit page in a window, while delete removes the record on this page. OnInit
 * wires the command handler and decides, from the session's visual interface settings, whether a
 * custom row count applies. Page_Load reads that flag to set the page size on first load and to
 * size the list table on every request. A failed delete is reported in the message panel instead
 * of being thrown.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MFiles
{
	public partial class TerminalConfigurationFileList : WebUIBasePage
	{
		/// <summary>
		/// Pixel height given to each list row, which together with WindowHeight sets the resized
		/// window; for example, 10 rows give RowsHeight 220 and a window of 531 by 410.
		/// </summary>
		private const int ListLineHeight = 22;
		private const int WindowWidth = 531;
		private const int WindowHeight = 190;
		private int RowsHeight;
		private int FileListPageSize;
		private bool UseVisualInterfaceFileListNumberOfRows;

		public override string PageOptionID { get { return "fileTerminalConfiguration"; } }

		#region Page Events

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			wucFileList1.OnCommand += wucFileList1_ControlCommand;

			// Load visual interface configuration
			UseVisualInterfaceFileListNumberOfRows = false;
			// The custom row count is used only when a visual interface exists, its count is
			// non-zero and it differs from the control's default page size; otherwise the window
			// and the list keep their defaults. The flag is rebuilt on every request because a
			// page's fields start afresh each time.
			if(CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
			{
				UseVisualInterfaceFileListNumberOfRows = true;
				RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
				// The window is resized only on first load, so postbacks leave its size alone.
				if(!IsPostBack)
					Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();

			if(!IsPostBack)
			{
				// Columns, the active-only extra filter and the list set-up are configured only on
				// first load; the ID column is registered but kept hidden.
				wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
				wucFileList1.AddField("Code", Resource.GetString("TerminalConfigurationCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(int), true);
				wucFileList1.AddField("Designation", Resource.GetString("TerminalConfigurationDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);

				wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveTerminalConfigurations"), "FileListOnlyActiveTerminalConfigurations", "IsActive=true", true);

				FileListPageSize = wucFileList1.iPageSize;
				if(UseVisualInterfaceFileListNumberOfRows)
					FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;

				wucFileList1.InitList("TerminalConfigurations", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
			}

			// Unlike the page size, the table height script is registered on every request,
			// postbacks included. It uses RowsHeight plus 10, for example 230 pixels for 10 rows.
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
					Window.Open("TerminalConfigurationEdit", "|TerminalConfigurationEditTitle", "MFiles/TerminalConfigurationEdit.aspx?id=" + ItemID.ToString(), 630, 430);
					break;
				case wucFileList.eCommandType.Clone:
					Window.Open("TerminalConfigurationEdit", "|TerminalConfigurationCloneTitle", "MFiles/TerminalConfigurationEdit.aspx?cloneid=" + ItemID.ToString(), 630, 430);
					break;
				case wucFileList.eCommandType.Insert:
					Window.Open("TerminalConfigurationEdit", "|TerminalConfigurationInsertTitle", "MFiles/TerminalConfigurationEdit.aspx", 630, 430);
					break;
				case wucFileList.eCommandType.Delete:
					RemoveTerminalConfiguration(Convert.ToInt32(ItemID));
					break;
				case wucFileList.eCommandType.Exit:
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
		/// Deletes the configuration with the given ID and then refreshes the list; if no row
		/// matches, nothing is deleted and no message is shown.
		/// </summary>
		private void RemoveTerminalConfiguration(int ID)
		{
			try
			{
				var terminalConfiguration = from terminalConfiguration1 in CompanyDatabase.TerminalConfigurations
											where terminalConfiguration1.ID == ID
											select terminalConfiguration1;
				if(terminalConfiguration.Any())
				{
					// Notifications tied to this configuration are deleted and submitted before
					// the configuration itself, and both steps run inside one transaction. A
					// failure in either step ends up in the catch below.
					DatabaseTools.SubmitInOneTransaction(CompanyDatabase, () =>
					{
						// Remove notifications associated with this terminal configuration
						CompanyDatabase.Notifications.DeleteAllOnSubmit(from n in CompanyDatabase.Notifications where n.VisibleToTerminalConfigurationID == ID select n);
						CompanyDatabase.SubmitChanges();

						// Remove terminal configuration
						CompanyDatabase.TerminalConfigurations.DeleteOnSubmit(terminalConfiguration.First());
						CompanyDatabase.SubmitChanges();
					});
					wucFileList1.UpdateFileList(false);
				}
			}
			catch(Exception ex)
			{
				bool bLog = true;
				string sMessage = Resource.GetString("TerminalConfigurationErrorRemoving");
				// SQL error number 547 is shown with the in-use message and is not logged; every
				// other exception is logged as a fatal error and shown with the general removal
				// message.
				if(ex is System.Data.SqlClient.SqlException)
					if(((System.Data.SqlClient.SqlException)ex).Number.Equals(547))
					{
						sMessage = Resource.GetString("TerminalConfigurationErrorRemovingInUse");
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
