/*
 * Shows the pole display list in a file-list control and turns its commands into edit, clone and
 * insert popups or a delete. OnInit decides whether the terminal's visual interface sets a custom
 * row count. Page_Load then uses that flag and RowsHeight to choose the page size and to size the
 * list table through a client script. Columns, the active-only filter and the list itself are set
 * up on the first request only, while the resize script is registered on every request. Deletes
 * happen in this page and refresh the list, and delete failures go to the message panel.
 */
namespace Web.MFiles
{
    using System;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Data.SqlClient;

    using DorneTia;
    using Web.WebUserControls;
    using Unit = System.Web.UI.WebControls.Unit;

    /// <summary>
    /// Peripherals Option File List.
    /// </summary>
    public partial class PeripheralsPoleDisplayFileList : WebUIBasePage
    {
        /// <summary>
        /// Each list row is counted as 22 pixels; the window's base size is 531 by 190, and its
        /// height grows by RowsHeight.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;
        /// <summary>
        /// Pixel height for the configured row count, recomputed in OnInit on each request; it
        /// stays 0 when the custom row count is not used.
        /// </summary>
        private int RowsHeight;
        /// <summary>
        /// Assigned only on the first request; it is not kept across postbacks.
        /// </summary>
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;

        /// <summary>
        /// Get the page Option ID.
        /// </summary>
        public override string PageOptionID
        {
            get { return "filePeripheralsPoleDisplays"; }
        }

        /// <summary>
        /// Called when initializing a page.
        /// </summary>
        /// <param name="e">Events params.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Wired on every request because the control raises its commands during postbacks.
            this.wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(this.wucFileList1_ControlCommand);
            this.UseVisualInterfaceFileListNumberOfRows = false;

            // The custom row count is used only when a visual interface is set, its count is
            // non-zero and it differs from the control's own page size; for example, 10 rows gives
            // a RowsHeight of 220 and a window of 531 by 410.
            if (this.CurrentSession.TerminalConfiguration.VisualInterface != null && this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0
                && this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != this.wucFileList1.iPageSize)
            {
                this.UseVisualInterfaceFileListNumberOfRows = true;
                this.RowsHeight = (this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows) * ListLineHeight;
                if (!this.IsPostBack)
                {
                    // Resizing only on the first request keeps postbacks from resizing the window
                    // again.
                    this.Window.Resize(WindowWidth, WindowHeight + this.RowsHeight, true);
                }
            }
        }

        /// <summary>
        /// Called when the page is loaded
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Events params.</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Clears any message left from an earlier request before this request's commands run.
            this.wucMessagePanel1.ClearMessage();
            if (!this.IsPostBack)
            {
                // ID is added as a hidden int field, and the same name is passed to InitList
                // below.
                this.wucFileList1.AddField(new cListField
                {
                    DataField = "ID",
                    Visible = false,
                    FieldType = typeof(int)
                });

                this.wucFileList1.AddField("Designation", this.Resource.GetString("PeripheralsPoleDisplaysDesignation"), true, Unit.Empty, HorizontalAlign.Left, string.Empty, string.Empty, true, typeof(string), true);
                this.wucFileList1.SetExtraFilter(this.Resource.GetString("FileListOnlyActivePeripheralsPoleDisplays"), "FileListOnlyActivePeripheralsPoleDisplays", "IsActive=true", true);

                // The page size is the control's own unless the terminal's row count applies.
                this.FileListPageSize = this.wucFileList1.iPageSize;
                if (this.UseVisualInterfaceFileListNumberOfRows)
                {
                    this.FileListPageSize = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                this.wucFileList1.InitList("PoleDisplays", "Designation", "ID", this.PageOptionAccess.CanInsert, this.PageOptionAccess.CanDelete, true, null, this.FileListPageSize, new Unit(100, UnitType.Percentage), this.PageOptionAccess.CanInsert, true);
            }

            if (this.UseVisualInterfaceFileListNumberOfRows)
            {
                // The table height is RowsHeight plus 10 pixels, for example 230 for 10 rows; the
                // script is registered on every response because client script blocks are not kept
                // across postbacks.
                string resizeMethodToInvoke = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", this.RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", resizeMethodToInvoke, true);
            }
        }

        /// <summary>
        /// Command for file list
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="itemID">The item ID.</param>
        /// <returns>True</returns>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string itemID)
        {
            // Select, Clone and Insert open the same edit page with an id, a cloneid or no query
            // string, each at 620 by 420.
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    this.Window.Open("PeripheralsPoleDisplayEdit", "|PeripheralsPoleDisplayEditTitle", "MFiles/PeripheralsPoleDisplayEdit.aspx?id=" + itemID, 620, 420);
                    break;
                case wucFileList.eCommandType.Clone:
                    this.Window.Open("PeripheralsPoleDisplayEdit", "|PeripheralsPoleDisplayCloneTitle", "MFiles/PeripheralsPoleDisplayEdit.aspx?cloneid=" + itemID, 620, 420);
                    break;
                case wucFileList.eCommandType.Insert:
                    this.Window.Open("PeripheralsPoleDisplayEdit", "|PeripheralsPoleDisplayInsertTitle", "MFiles/PeripheralsPoleDisplayEdit.aspx", 620, 420);
                    break;
                case wucFileList.eCommandType.Delete:
                    this.RemovePoleDisplay(Convert.ToInt32(itemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    this.Window.Close();
                    break;
                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }

            // Every command path returns true.
            return true;
        }

        /// <summary>
        /// Removes the pole display.
        /// </summary>
        /// <param name="ID">The ID.</param>
        private void RemovePoleDisplay(int ID)
        {
            // A missing ID matches no row and nothing happens; a found row is deleted, and the
            // list is refreshed only after SubmitChanges succeeds.
            try
            {
                var poleDisplays = this.CompanyDatabase.PoleDisplays.Where(pd => pd.ID == ID);
                if (poleDisplays.Any())
                {
                    this.CompanyDatabase.PoleDisplays.DeleteOnSubmit(poleDisplays.First());
                    this.CompanyDatabase.SubmitChanges();
                    this.wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                var showDefaultMessage = true;
                var errorMessage = this.Resource.GetString("PeripheralsPoleDisplayErrorRemoving");
                // SqlException number 547 is reported as the display being in use and is not
                // logged; any other failure is logged as fatal and shows the generic message.
                if (ex is SqlException)
                {
                    if (((SqlException)ex).Number.Equals(547))
                    {
                        errorMessage = this.Resource.GetString("PeripheralsPoleDisplayErrorRemovingInUse");
                        showDefaultMessage = false;
                    }
                }

                if (showDefaultMessage)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, this.Request));
                }

                this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), errorMessage, false);
            }
        }
    }
}
