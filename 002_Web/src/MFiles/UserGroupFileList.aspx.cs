/*
 * Code-behind for a page that lists user groups in a file-list control and turns the control's
 * commands into actions. OnInit hooks the command handler and decides whether the terminal's
 * visual-interface row count overrides the control's page size, storing that flag and a pixel
 * height in fields that Page_Load reads later in the same request. On first load, Page_Load
 * defines the columns and the active-only filter and initialises the list. On every load it
 * resizes the table client-side when the override applies.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Linq;

using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
	public partial class UserGroupFileList : WebUIBasePage
	{
		/// <summary>
		/// Pixel height per list row. For example, 10 rows gives RowsHeight 220 and a window of 531
		/// by 410.
		/// </summary>
		private const int ListLineHeight = 22;
		private const int WindowWidth = 531;
		private const int WindowHeight = 190;

		private int RowsHeight;
		private int FileListPageSize;
		/// <summary>
		/// Recomputed in OnInit on every request, because instance fields don't survive postbacks;
		/// Page_Load depends on it being set first.
		/// </summary>
		private bool UseVisualInterfaceFileListNumberOfRows;

		public override string PageOptionID
		{
			get { return  "fileConfigurationUserGroup"; }
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			wucFileList1.OnCommand += wucFileList1_ControlCommand;

			UseVisualInterfaceFileListNumberOfRows = false;
			// The override applies only when a visual interface exists, its row count is nonzero,
			// and that count differs from the control's own page size.
			if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
			{
				UseVisualInterfaceFileListNumberOfRows = true;
				RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
				// The window is resized only on the first request; postbacks keep its current
				// size.
				if (!IsPostBack)
				{
					Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
				}
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();
			if (!IsPostBack)
			{
				// Construir a coluna do "Tipo" da lista de utilizadores
				var typeListField = new Web.WebUserControls.cListField { DataField = "Type", HeaderText = Resource.GetString("UserGroupType"), Sortable = false, FieldType = typeof(int), InFilter = true, HAlign = HorizontalAlign.Center, Width = new Unit(140, UnitType.Pixel) };
				var typeItems = new ListItemCollection();
				typeItems.Add(new ListItem(Resource.GetString("UserGroupTypeStandard"), ((byte)eUserGroupType.Standard).ToString()));
				typeItems.Add(new ListItem(Resource.GetString("UserGroupTypeWebServices"), ((byte)eUserGroupType.WebServices).ToString()));
				typeListField.EnumItems = typeItems;

				wucFileList1.AddField(new Web.WebUserControls.cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
				wucFileList1.AddField("Designation", Resource.GetString("UserGroupDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
				wucFileList1.AddField(typeListField);
				wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveUserGroups"), "FileListOnlyActiveUserGroups", "IsActive=true", true);

				// Used only here, on the first load, to pass the page size into InitList.
				FileListPageSize = wucFileList1.iPageSize;
				if (UseVisualInterfaceFileListNumberOfRows)
				{
					FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
				}

				wucFileList1.InitList("UserGroups", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
			}

			if (UseVisualInterfaceFileListNumberOfRows)
			{
				// Sets the table height to the rows' height plus 10 pixels, e.g. 220 becomes 230.
				// This is registered on postbacks too.
				string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
				ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", script, true);
			}
		}

		/// <summary>
		/// Always returns true, whatever the command. Select and Clone pass the item ID in
		/// different query keys to the same edit page.
		/// </summary>
		private bool wucFileList1_ControlCommand(Web.WebUserControls.wucFileList.eCommandType command, string ItemID)
		{
			switch (command)
			{
				case Web.WebUserControls.wucFileList.eCommandType.Select:
					Window.Open("UserGroupEdit", "|UserGroupEditTitle", "MFiles/UserGroupEdit.aspx?id=" + ItemID, 600, 440);
					break;
				case Web.WebUserControls.wucFileList.eCommandType.Clone:
					Window.Open("UserGroupEdit", "|UserGroupCloneTitle", "MFiles/UserGroupEdit.aspx?cloneid=" + ItemID, 600, 440);
					break;
				case Web.WebUserControls.wucFileList.eCommandType.Insert:
					Window.Open("UserGroupEdit", "|UserGroupInsertTitle", "MFiles/UserGroupEdit.aspx", 600, 440);
					break;
				case Web.WebUserControls.wucFileList.eCommandType.Delete:
					RemoveUserGroup(Convert.ToInt32(ItemID));
					break;
				case Web.WebUserControls.wucFileList.eCommandType.Exit:
					Window.Close();
					break;
				default:
					wucMessagePanel1.ClearMessage();
					break;
			}

			return true;
		}

		private void RemoveUserGroup(int ID)
		{
			try
			{
				var userGroups = CompanyDatabase.UserGroups.Where(userGroup => userGroup.ID == ID);
				// If no group has this ID, nothing is deleted and the list is not refreshed.
				if (userGroups.Any())
				{
					// Notifications that point at this group are deleted and submitted first,
					// before the group itself, so the group delete is not blocked by them. The two
					// submits share one transaction: if the group delete then fails, the notifications
					// are restored.
					DatabaseTools.SubmitInOneTransaction(CompanyDatabase, () =>
					{
						CompanyDatabase.Notifications.DeleteAllOnSubmit(CompanyDatabase.Notifications.Where(n=>n.VisibleToUserGroupID == ID));
						CompanyDatabase.SubmitChanges();
						CompanyDatabase.UserGroups.DeleteOnSubmit(userGroups.First());
						CompanyDatabase.SubmitChanges();
					});
					// Reloads the list so the removed group disappears.
					wucFileList1.UpdateFileList(false);
				}
			}
			catch (Exception ex)
			{
				bool controlException = true;
				string message = Resource.GetString("UserGroupErrorRemoving");
				if (ex is System.Data.SqlClient.SqlException)
				{
					// SQL Server error 547 is a constraint conflict, meaning the group is still
					// referenced elsewhere. It is reported to the user as "in use" and is not
					// logged.
					if (((System.Data.SqlClient.SqlException)ex).Number.Equals(547))
					{
						message = Resource.GetString("UserGroupErrorRemovingInUse");
						controlException = false;
					}
				}

				if (controlException)
				{
					// All other failures are logged as fatal errors with request details. The user
					// sees a message either way.
					LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
				}
				wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message);
			}
		}
	}
}
