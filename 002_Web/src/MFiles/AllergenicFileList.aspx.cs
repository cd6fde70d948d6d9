/*
 * Shows the allergen records in a paged list control and sends each list command to an edit popup,
 * a deletion or a window close. OnInit attaches the command handler and decides whether the
 * terminal's visual interface row count replaces the control's own page size. Page_Load then reads
 * that decision and the computed row height. It uses them to build the list on first load and to
 * emit a client script that fixes the list table height on every request. Select, clone and insert
 * open AllergenicEdit.aspx in a 500 by 150 window. Delete runs RemoveAllergenic.
 */
namespace Web.MFiles {
	using System;
	using System.Linq;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public class AllergenicFileList : WebUIBasePage {

		/// <summary>
		/// Pixel height per list row, multiplied by the configured row count to get RowsHeight.
		/// </summary>
		private const int ListLineHeight = 22;
		/// <summary>
		/// Base window size; the configured rows are added to the height, e.g. 10 rows give 190 +
		/// 10 * 22 = 410.
		/// </summary>
		private const int WindowWidth = 531;
		private const int WindowHeight = 190;

		/// <summary>
		/// These plain fields are not kept between requests, so OnInit recomputes them on every
		/// request, postbacks included.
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
				return "fileAllergenics";
			}
		}

		protected override void OnInit(EventArgs e) {
			base.OnInit(e);
			// The page object is recreated on each request, so the handler must be attached again
			// every time.
			this.wucFileList1.OnCommand += new Func<WebUserControls.wucFileList.eCommandType, string, bool>(this.wucFileList1_ControlCommand);

			this.UseVisualInterfaceFileListNumberOfRows = false;
			// The custom row count applies only when visual interface settings exist, the count is
			// nonzero and it differs from the control's default page size; otherwise nothing is
			// resized.
			if (this.CurrentSession.TerminalConfiguration.VisualInterface != null && this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != this.wucFileList1.iPageSize) {
				this.UseVisualInterfaceFileListNumberOfRows = true;
				this.RowsHeight = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
				// The window is resized only on first load, so postbacks keep whatever size it
				// already has.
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
				// Code is an int column, right aligned and auto-sized; the hidden ID field above
				// carries the key used by the commands.
				this.wucFileList1.AddField("Code", this.Resource.GetString("AllergenicCode"), true, Unit.Empty, HorizontalAlign.Right, "", "", true, typeof(int), true);
				this.wucFileList1.AddField("Designation", this.Resource.GetString("AllergenicDesignation"), true, new Unit(330, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);
				// Adds a filter option on the IsActive column so the user can restrict the list to
				// active allergens.
				this.wucFileList1.SetExtraFilter(this.Resource.GetString("FileListOnlyActiveAllergenics"), "FileListOnlyActiveAllergenics", "IsActive=true", true);

				// Init da lista
				this.FileListPageSize = this.wucFileList1.iPageSize;
				// Only when the override is active does the configured row count become the page
				// size passed to InitList.
				if (this.UseVisualInterfaceFileListNumberOfRows) {
					this.FileListPageSize = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
				}
				// The user's insert and delete rights are passed in, so the list is set up
				// according to what the current user may do.
				this.wucFileList1.InitList("Allergenics", "Designation", "ID", base.PageOptionAccess.CanInsert, base.PageOptionAccess.CanDelete, true, null, this.FileListPageSize, new Unit(100, UnitType.Percentage), base.PageOptionAccess.CanInsert, true);
			}

			if (this.UseVisualInterfaceFileListNumberOfRows) {
				// Registered on every request, not only on first load; the height is RowsHeight
				// plus 10, e.g. 10 rows give 230 pixels.
				string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", this.RowsHeight + 10);
				ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", script, true);
			}
		}

		/// <summary>
		/// Every command returns true, whichever branch runs.
		/// </summary>
		private bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID) {
			switch (command) {
				case WebUserControls.wucFileList.eCommandType.Select:
					this.Window.Open("AllergenicEdit", "|AllergenicEditTitle", "MFiles/AllergenicEdit.aspx?id=" + ItemID, 500, 150);
					break;
				case WebUserControls.wucFileList.eCommandType.Clone:
					this.Window.Open("AllergenicEdit", "|AllergenicCloneTitle", "MFiles/AllergenicEdit.aspx?cloneid=" + ItemID, 500, 150);
					break;
				case WebUserControls.wucFileList.eCommandType.Insert:
					this.Window.Open("AllergenicEdit", "|AllergenicInsertTitle", "MFiles/AllergenicEdit.aspx", 500, 150);
					break;
				case WebUserControls.wucFileList.eCommandType.Delete:
					// Convert.ToInt32 turns a null ItemID into 0, which matches no row, so nothing
					// is deleted.
					this.RemoveAllergenic(Convert.ToInt32(ItemID));
					break;
				case WebUserControls.wucFileList.eCommandType.Exit:
					this.Window.Close();
					break;
				default:
					this.wucMessagePanel1.ClearMessage();
					break;
			}
			return true;
		}

		private void RemoveAllergenic(int ID) {
			try {
				var list = from Allergenic in this.CompanyDatabase.Allergenics
						   where Allergenic.ID == ID
						   select Allergenic;

				// When no row has the ID, nothing is deleted and the list is not refreshed.
				if (list.Any()) {
					this.CompanyDatabase.Allergenics.DeleteOnSubmit(list.First());
					this.CompanyDatabase.SubmitChanges();
					this.wucFileList1.UpdateFileList(false);
				}
			} catch (Exception exception) {
				bool logError = true;
				string message = this.Resource.GetString("AllergenicErrorRemoving");
				if (exception is System.Data.SqlClient.SqlException) {
					// SQL Server error 547 is a constraint conflict, meaning the allergen is still
					// referenced elsewhere; it gets the in-use message and is not logged.
					if (((System.Data.SqlClient.SqlException)exception).Number.Equals(547)) {
						message = this.Resource.GetString("AllergenicErrorRemovingInUse");
						logError = false;
					}
				}
				if (logError) {
					this.LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, this.Request));
				}
				// Every failure reaches the user, either as the in-use text or as the generic
				// removal error.
				this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), message, false);
			}
		}
	}
}
