/*
 * Shows the area records in a paged list control and sends each list command to an edit popup, a
 * deletion or a window close. OnInit attaches the command handler and decides whether the
 * terminal's visual interface row count replaces the control's page size. Page_Load uses that
 * decision both to size the list on first load and to register a table-height script on every
 * request. Before it opens AreaEdit.aspx, the command handler picks a window size based on the
 * Delivery license option. On insert it passes the selected area code along as a default code.
 */
namespace Web.MFiles {
	using System;
	using System.Linq;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public class AreaFileList : WebUIBasePage {

		/// <summary>
		/// Pixel height per list row, multiplied by the configured row count.
		/// </summary>
		private const int ListLineHeight = 22;
		/// <summary>
		/// Base window size; e.g. 8 configured rows resize the window to 531 by 190 + 8 * 22 = 366.
		/// </summary>
		private const int WindowWidth = 531;
		private const int WindowHeight = 190;

		/// <summary>
		/// Recomputed by OnInit on every request because these fields are not kept between
		/// requests.
		/// </summary>
		private int RowsHeight;
		private int FileListPageSize;
		private bool UseVisualInterfaceFileListNumberOfRows;

		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected ScriptManager ScriptManager1;
		protected WebUserControls.wucFileList wucFileList1;
		protected WebUserControls.wucMessagePanel wucMessagePanel1;

		/// <summary>
		/// Identificador da página para utilizador ou grupos de utilizadores.
		/// </summary>
		public override string PageOptionID {
			get {
				return "fileAreas";
			}
		}

		protected override void OnInit(EventArgs e) {
			base.OnInit(e);
			// Attached on every request because the page object, and its event subscriptions, are
			// rebuilt each time.
			this.wucFileList1.OnCommand += new Func<WebUserControls.wucFileList.eCommandType, string, bool>(this.wucFileList1_ControlCommand);

			this.UseVisualInterfaceFileListNumberOfRows = false;
			// Applies the configured row count only when it exists, is nonzero and differs from
			// the control's default page size.
			if (this.CurrentSession.TerminalConfiguration.VisualInterface != null && this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != this.wucFileList1.iPageSize) {
				this.UseVisualInterfaceFileListNumberOfRows = true;
				this.RowsHeight = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
				// Resizing only on first load keeps postbacks from resizing the window again.
				if (!this.IsPostBack) {
					this.Window.Resize(WindowWidth, WindowHeight + this.RowsHeight, true);
				}
			}
		}

		protected void Page_Load(object sender, EventArgs e) {
			this.wucMessagePanel1.ClearMessage();

			if (!this.IsPostBack) {
				// Dados da lista
				this.wucFileList1.AddField(new WebUserControls.cListField {
					DataField = "ID",
					Visible = false,
					FieldType = typeof(int)
				});
				// AreaCode is a fixed 70-pixel text column; its name is what the insert command
				// reads to build the default code.
				this.wucFileList1.AddField("AreaCode", this.Resource.GetString("AreaCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), true);
				this.wucFileList1.AddField("Designation", this.Resource.GetString("AreaDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
				// Adds a filter option on the IsActive column so the list can be limited to active
				// areas.
				this.wucFileList1.SetExtraFilter(this.Resource.GetString("FileListOnlyActiveAreas"), "FileListOnlyActiveAreas", "IsActive=true", true);

				// Init da lista
				this.FileListPageSize = this.wucFileList1.iPageSize;
				if (this.UseVisualInterfaceFileListNumberOfRows) {
					this.FileListPageSize = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
				}
				// The list is built only on first load, with the page size chosen above and the
				// user's insert and delete rights.
				this.wucFileList1.InitList("Areas", "Designation", "ID", base.PageOptionAccess.CanInsert, base.PageOptionAccess.CanDelete, true, null, this.FileListPageSize, new Unit(100, UnitType.Percentage), base.PageOptionAccess.CanInsert, true);
			}

			if (this.UseVisualInterfaceFileListNumberOfRows) {
				// Registered on every request; the height is RowsHeight plus 10, e.g. 8 rows give
				// 186 pixels.
				string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", this.RowsHeight + 10);
				ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", script, true);
			}
		}

		private bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID) {
			// AreaEdit shows its two delivery rows only under the Delivery license, so the popup
			// is made larger in that case.
			int windowWidth = 400;
			int windowHeight = 165;

			if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(Web.cApplicationInfo.eLicenseOptionType.Delivery)) {
				windowWidth = 460;
				windowHeight = 205;
			}

			switch (command) {
				case WebUserControls.wucFileList.eCommandType.Select:
					this.Window.Open("AreaEdit", "|AreaEditTitle", "MFiles/AreaEdit.aspx?id=" + ItemID, windowWidth, windowHeight);
					break;
				case WebUserControls.wucFileList.eCommandType.Clone:
					this.Window.Open("AreaEdit", "|AreaCloneTitle", "MFiles/AreaEdit.aspx?cloneid=" + ItemID, windowWidth, windowHeight);
					break;
				case WebUserControls.wucFileList.eCommandType.Insert:
					// The AreaCode content is formatted into a "?defaultCode=" query; AreaEdit
					// uses it to pre-fill the code and cuts it to 10 characters.
					string defaultCode = this.wucFileList1.GetContentIfSelectedField("AreaCode", "?defaultCode={0}");
					this.Window.Open("AreaEdit", "|AreaInsertTitle", "MFiles/AreaEdit.aspx" + defaultCode, windowWidth, windowHeight);
					break;
				case WebUserControls.wucFileList.eCommandType.Delete:
					// A null ItemID converts to 0, which matches no area, so nothing is deleted.
					this.RemoveArea(Convert.ToInt32(ItemID));
					break;
				case WebUserControls.wucFileList.eCommandType.Exit:
					this.Window.Close();
					break;
				default:
					this.wucMessagePanel1.ClearMessage();
					break;
			}
			// Every command returns true, whichever branch runs.
			return true;
		}

		private void RemoveArea(int ID) {
			try {
				var list = from area in this.CompanyDatabase.Areas
						   where area.ID == ID
						   select area;

				// When no row has the ID, nothing is deleted and the list is not refreshed.
				if (list.Any()) {
					this.CompanyDatabase.Areas.DeleteOnSubmit(list.First());
					this.CompanyDatabase.SubmitChanges();
					this.wucFileList1.UpdateFileList(false);
				}
			} catch (Exception exception) {
				bool logError = true;
				string message = this.Resource.GetString("AreaErrorRemoving");
				if (exception is System.Data.SqlClient.SqlException) {
					// SQL Server error 547 signals a constraint conflict, i.e. the area is still
					// referenced; it is shown as in use and not logged.
					if (((System.Data.SqlClient.SqlException)exception).Number.Equals(547)) {
						message = this.Resource.GetString("AreaErrorRemovingInUse");
						logError = false;
					}
				}
				if (logError) {
					this.LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, this.Request));
				}
				this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), message, false);
			}
		}
	}
}
