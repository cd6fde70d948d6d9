/*
 * Lists document serials in a file list control and routes its commands to an edit window or to a
 * database delete. OnInit subscribes the command handler, computes whether changes are allowed,
 * and decides whether the terminal's row count overrides the control's page size. Page_Load then
 * builds the columns and the active-only filter on the first request, and on every request injects
 * a script that resizes the list table when the override applies. RemoveDocumentSerial deletes one
 * row and shows either a specific in-use message or a logged generic error.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class DocumentSerialFileList : WebUIBasePage
    {
        /// <summary>
        /// False while a data conversion has started and not finished; it gates insert, clone, edit
        /// and delete in both the list setup and the command handler.
        /// </summary>
        private bool canChange;

        /// <summary>
        /// Pixels per list row, used to grow the window and the table by the configured number of
        /// rows.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 540;
        private const int WindowHeight = 190;
        /// <summary>
        /// Set in OnInit on every request, so Page_Load can still use it on postbacks.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;

        #region PageOptionID

        public override string PageOptionID
        {
            get { return "fileDocumentSerials"; }
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            // Changes are allowed when no conversion start date is set, or when the conversion
            // status equals Finished.
            this.canChange = !this.generalConfiguration.DataConvertionStartDate.HasValue|| this.generalConfiguration.DataConvertionStatus == (byte)eConvertionState.Finished;

            this.UseVisualInterfaceFileListNumberOfRows = false;
            // The override applies only when a visual interface exists, its row count is non-zero,
            // and that count differs from the control's default page size.
            if ((this.CurrentSession.TerminalConfiguration.VisualInterface != null) && (this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0) && (this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != this.wucFileList1.iPageSize))
            {
                this.UseVisualInterfaceFileListNumberOfRows = true;
                // For example, 15 rows give 15 × 22 = 330 pixels.
                this.RowsHeight = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;

                if (!this.IsPostBack)
                {
                    // Resizing only on the first request keeps postbacks from resizing the window
                    // again; with 15 rows it becomes 540 × 520.
                    this.Window.Resize(WindowWidth, WindowHeight + this.RowsHeight, true);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request so that a message from an earlier postback does not linger.
            wucMessagePanel1.ClearMessage();
            if (!this.canChange)
            {
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"),
                    Resource.GetString("DocumentSerialCantChangeWhileConverting"), false);
            }

            if (!this.IsPostBack)
            {
                // A hidden ID column supplies the key that the control passes as ItemID to the
                // command handler.
                this.wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                this.wucFileList1.AddField("Designation", Resource.GetString("DocumentSerialDesignation"), true, new Unit(200, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);
                // Dates are formatted with the current culture's short date pattern.
                this.wucFileList1.AddField("DateBegin", Resource.GetString("DocumentSerialDateBegin"), true, new Unit(80, UnitType.Pixel), HorizontalAlign.Center, "{0:" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof(DateTime), true);
                this.wucFileList1.AddField("DateEnd", Resource.GetString("DocumentSerialDateEnd"), true, new Unit(80, UnitType.Pixel), HorizontalAlign.Center, "{0:" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof(DateTime), true);

                // Adds an extra filter on IsActive=true for the list.
                this.wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveDocumentSerials"), "FileListOnlyActiveDocumentSerials", "IsActive=true", true);

                // The page size defaults to the control's own size and is replaced by the
                // terminal's row count when the override applies.
                this.FileListPageSize = this.wucFileList1.iPageSize;
                if (this.UseVisualInterfaceFileListNumberOfRows)
                {
                    this.FileListPageSize = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }
                // The insert and delete flags passed here combine page access rights with
                // canChange, so the list offers no changes during a conversion.
                this.wucFileList1.InitList("DocumentSerials", "Designation", "ID", this.PageOptionAccess.CanInsert && canChange, this.PageOptionAccess.CanDelete && this.canChange, this.canChange, null, this.FileListPageSize, new Unit(100, UnitType.Percentage), this.PageOptionAccess.CanInsert && this.canChange, true);
            }

            if(UseVisualInterfaceFileListNumberOfRows)
            {
                // The table is made 10 pixels taller than the rows, so 330 pixels of rows give a
                // height of 340.
                var Script = String.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", Script, true);
            }
        }

        #region wucFileList events

        /// <summary>
        /// Select, Clone and Insert open the edit page with an id, a cloneid or no query,
        /// respectively, and Delete removes the row; each of these does nothing while canChange is
        /// false. The handler returns true for every command.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                // Add our own "Edit" handling
                case wucFileList.eCommandType.Select:
                    if (this.canChange)
                    {
                        // The window is 650 × 410, and the edit page receives the selected ID.
                        Window.Open("DocumentSerialEdit", "|DocumentSerialEditTitle", "MFiles/DocumentSerialEdit.aspx?id=" + ItemID, 650, 410);
                    }
                    break;
                case wucFileList.eCommandType.Clone:
                    if (this.canChange)
                    {
                        // Passing cloneid instead of id lets the edit page start from a copy of
                        // this serial.
                        Window.Open("DocumentSerialEdit", "|DocumentSerialCloneTitle", "MFiles/DocumentSerialEdit.aspx?cloneid=" + ItemID, 650, 410);
                    }
                    break;
                
                // Add our own "Insert" handling
                case wucFileList.eCommandType.Insert:
                    if (this.canChange)
                    {
                        Window.Open("DocumentSerialEdit", "|DocumentSerialInsertTitle", "MFiles/DocumentSerialEdit.aspx", 650, 410);
                    }
                    break;

                // Add our own "Delete" handling
                case wucFileList.eCommandType.Delete:
                    if (this.canChange)
                    {
                        // ItemID comes from the hidden ID column, so it converts to an int.
                        RemoveDocumentSerial(Convert.ToInt32(ItemID));
                    }
                    break;


                // Closing is allowed even while changes are blocked.
                case wucFileList.eCommandType.Exit:
                    this.Window.Close();
                    break;


                // Any other command only clears the message panel.
                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }
            // Returns true for every command.
            return true;
        }

        #endregion


        /// <summary>
        /// Deletes the serial with the given ID and refreshes the list. If no row matches, nothing
        /// is deleted and the list is not refreshed.
        /// </summary>
        private void RemoveDocumentSerial(int ID)
        {
            try
            {

                var q = CompanyDatabase.DocumentSerials.Where(ds => ds.ID == ID);
                // The lookup is checked first, so a missing ID leaves the method without error.
                if (q.Any())
                {
                    CompanyDatabase.DocumentSerials.DeleteOnSubmit(q.First());
                    CompanyDatabase.SubmitChanges();

                    // The list is refreshed only after a successful submit.
                    this.wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception Ex)
            {
                var genericError = true;
                var message = Resource.GetString("DocumentSerialErrorRemoving");
                // SQL error number 547 selects the in-use message and marks the error as
                // non-generic.
                if (Ex is System.Data.SqlClient.SqlException)
                {
                    if (((System.Data.SqlClient.SqlException)Ex).Number.Equals(547))
                    {
                        message = Resource.GetString("DocumentSerialErrorRemovingInUse");
                        genericError = false;
                    }
                }
                // Only generic errors are logged as fatal; the in-use case just shows its message.
                if (genericError)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, Ex.Message, Global.GetFormatedException(Ex, this.Request));
                }
                // The panel shows whichever message was chosen, in both the in-use and the generic
                // case.
                this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message);                
            }
        }

    }
}
