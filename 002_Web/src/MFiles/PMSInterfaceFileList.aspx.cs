/*
 * Lists PMS interface records in a file-list control and turns its commands into actions. Select,
 * clone and insert open the edit page in a pop-up window whose height depends on the interface's
 * type; delete removes the interface together with its sub-department relations; exit closes the
 * window. OnInit decides whether the terminal's visual-interface setting overrides the list's row
 * count. It stores that decision and a pixel height in fields that Page_Load then uses for the
 * page size and for a client script that sets the list table's height. List commands reach
 * wucFileList1_ControlCommand through the handler attached in OnInit.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Data.Linq.SqlClient;
using DorneTia;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class PMSInterfaceFileList : WebUIBasePage
    {
        #region Constructor
        public PMSInterfaceFileList()
        {
        }
        #endregion

        #region Private Constant
        /// <summary>
        /// Pixel height per list row; it is multiplied by the configured row count to size both the
        /// window and the list table.
        /// </summary>
        private const int ListLineHeight = 22;
        #endregion

        #region Private Constant
        /// <summary>
        /// Base pop-up size before any rows are added; only the height grows with the row count.
        /// </summary>
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;
        #endregion

        #region Private Properties
        /// <summary>
        /// Set in OnInit on every request, so Page_Load can rely on it on postbacks too; for
        /// example, 15 rows give 15 * 22 = 330.
        /// </summary>
        private int RowsHeight;
        /// <summary>
        /// Page size handed to InitList; it is only assigned on the first request.
        /// </summary>
        private int FileListPageSize;
        /// <summary>
        /// True only when the terminal sets a non-zero row count that differs from the control's
        /// own page size.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;

        public override string PageOptionID
        {
            get
            {
                return "filePMSInterface";
            }
        }
        #endregion

        #region Control Events
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The handler is attached on every request because event subscriptions are not kept
            // across postbacks.
            this.wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(this.wucFileList1_ControlCommand);

            this.UseVisualInterfaceFileListNumberOfRows = false;

            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                // Zero means no override, and a count equal to the control's default needs no
                // resizing, so both cases leave the flag false.
                if (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
                {
                    this.UseVisualInterfaceFileListNumberOfRows = true;
                    this.RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;

                    // The window is resized once, on the first request; with 15 rows it becomes
                    // 531 wide and 190 + 330 = 520 high.
                    if (!this.IsPostBack)
                    {
                        Window.Resize(WindowWidth, (WindowHeight + RowsHeight), true);
                    }
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // The hidden ID column supplies the item ID that commands pass back to
                // wucFileList1_ControlCommand.
                this.wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                this.wucFileList1.AddField("Designation", Resource.GetString("PMSInterfaceDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                // Adds an extra filter, keyed FileListOnlyActivePMSInterface, with the condition
                // IsActive=true.
                this.wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActivePMSInterface"), "FileListOnlyActivePMSInterface", "IsActive=true", true);

                FileListPageSize = wucFileList1.iPageSize;

                if (this.UseVisualInterfaceFileListNumberOfRows)
                { 
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                this.wucFileList1.InitList("PMSInterfaces", "Designation", "ID", this.PageOptionAccess.CanInsert, this.PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), this.PageOptionAccess.CanInsert, true);
            }

            if (this.UseVisualInterfaceFileListNumberOfRows)
            {
                // Registered on every request, postbacks included, so the table keeps its height;
                // 10 pixels are added to the rows' height, for example 330 + 10 = 340.
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", (this.RowsHeight + 10));
                ScriptManager.RegisterClientScriptBlock(Page, this.GetType(), "ResizePanel", script, true);
            }
        }
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            int ID;
            int Height = 0;

            // Fallback type used when ItemID is not a number (as for Insert) or no interface has
            // that ID, so a window height can always be computed.
            ePMSInterfaceType pmsInterfaceType = ePMSInterfaceType.InovGuest;

            if (Int32.TryParse(ItemID, out ID))
            { 
                var pmsInterface = CompanyDatabase.PMSInterfaces.Where(pms => pms.ID == ID).SingleOrDefault();

                if (pmsInterface != null)
                {
                    pmsInterfaceType = (ePMSInterfaceType)pmsInterface.Type;
                }
            }
            // The edit window's height follows the interface type, while its width stays fixed at
            // 630.
            Height = PMSInterfaceEdit.GetWindowHeight(pmsInterfaceType);
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    Window.Open("PMSInterfaceEdit", "|PMSInterfaceEditTitle", "MFiles/PMSInterfaceEdit.aspx?id=" + ItemID.ToString(), 630, Height);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("PMSInterfaceEdit", "|PMSInterfaceCloneTitle", "MFiles/PMSInterfaceEdit.aspx?cloneid=" + ItemID.ToString(), 630, Height);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("PMSInterfaceEdit", "|PMSInterfaceInsertTitle", "MFiles/PMSInterfaceEdit.aspx", 630, Height);
                    break;
                case wucFileList.eCommandType.Delete:
                    RemovePMSInterface(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }
            // Every command path returns true.
            return true;
        }
        #endregion

        #region Privat Methods
        private void RemovePMSInterface(int ID)
        {
            try
            {
                IQueryable<PMSInterface> PMSInterfaces = CompanyDatabase.PMSInterfaces.Where(PMSInterface => PMSInterface.ID == ID);

                // When no interface has this ID, nothing is deleted and the list is not refreshed.
                if (PMSInterfaces.Any())
                { 
                    // The relation rows are removed and submitted before the interface itself, so
                    // they cannot block its deletion; both submits share one transaction.
                    DatabaseTools.SubmitInOneTransaction(CompanyDatabase, () =>
                    {
                        CompanyDatabase.PMSInterfaceSubDepartmentRelations.DeleteAllOnSubmit(
                            CompanyDatabase.PMSInterfaceSubDepartmentRelations
                                .Where(sdr => sdr.PMSInterfaceID == ID));
                        CompanyDatabase.SubmitChanges();

                        CompanyDatabase.PMSInterfaces.DeleteOnSubmit(PMSInterfaces.First());
                        CompanyDatabase.SubmitChanges();
                    });

                    // Reached only after the transaction call returns without an exception, so the
                    // refreshed list no longer shows the row.
                    this.wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                bool LogError = true;
                string ErrorMessage = Resource.GetString("PMSInterfaceErrorRemoving");

                // SQL Server error 547 is a constraint conflict, meaning other records still
                // reference the interface; that case gets its own message and is not logged.
                if (ex is SqlException)
                {
                    if (((SqlException)ex).Number.Equals(547))
                    {
                        ErrorMessage = Resource.GetString("PMSInterfaceErrorRemovingInUse");
                        LogError = false;
                    }
                }

                if (LogError)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, ex.Message,   Global.GetFormatedException(ex,Request), null);
                }

                // Both cases show a message to the user; only the generic case is also logged as a
                // fatal error.
                this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), ErrorMessage, false);
            }
        }
        #endregion
    }
}
