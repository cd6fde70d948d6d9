/*
 * Lists states in a pageable file list and routes its commands: select, clone and insert open
 * StateEdit in a popup, delete removes the state on this page, and exit closes the window. When
 * the terminal's visual interface sets a row count that is non-zero and differs from the list's
 * page size, OnInit computes a rows height. On the first load that height enlarges the window, and
 * a client script registered on each request sets the list table's height from it. Insert and
 * delete rights from PageOptionAccess are passed to the list.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    public class StateFileList : WebUIBasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

        public override string PageOptionID
        {
            get
            {
                return "fileStates";
            }
        }

        /// <summary>
        /// Pixel height per list row, used to size the window and the table for a configured row
        /// count.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;

        private int RowsHeight;
        private int FileListPageSize;

        /// <summary>
        /// True when a configured row count applies; set again in OnInit on every request.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            UseVisualInterfaceFileListNumberOfRows = false;

            if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;

                // For example, 15 rows give a RowsHeight of 330, a window of 531 by 520 pixels and
                // a table height of 340.
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;

                // Resized only on the first load; postbacks keep the window size.
                if (!IsPostBack) Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Designation", Resource.GetString("StateDesignation"), true, Unit.Empty, HorizontalAlign.Left);
                // Offers a filter for active states only, using the IsActive=true expression.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveStates"), "FileListOnlyActiveStates", "IsActive=true", true);

                FileListPageSize = wucFileList1.iPageSize;
                // The configured row count replaces the default page size only when the flag above
                // is set.
                if (UseVisualInterfaceFileListNumberOfRows) FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                wucFileList1.InitList("States", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
            }

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // Registered outside the first-load block, so the height is applied again after
                // every postback.
                string ScriptString = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", ScriptString, true);
            }
        }

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // The query string picks StateEdit's operation: id edits, cloneid clones, and
                    // no parameter inserts.
                    Window.Open("StateEdit", "|StateEditTitle", "MFiles/StateEdit.aspx?id=" + ItemID, 400, 140);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("StateEdit", "|StateCloneTitle", "MFiles/StateEdit.aspx?cloneid=" + ItemID, 400, 140);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("StateEdit", "|StateInsertTitle", "MFiles/StateEdit.aspx", 400, 140);
                    break;
                case wucFileList.eCommandType.Delete:
                    // ItemID must be an integer string, or Convert throws here before RemoveState
                    // is reached.
                    RemoveState(Convert.ToInt32(ItemID));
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

        private void RemoveState(int ID)
        {
            try
            {
                // An ID that no longer exists is ignored without a message.
                var query = from state in CompanyDatabase.States where state.ID == ID select state;
                if (query.Any())
                {
                    CompanyDatabase.States.DeleteOnSubmit(query.First());

                    CompanyDatabase.SubmitChanges();

                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                bool LogErrorException = true;
                string Message = Resource.GetString("StateErrorRemoving");

                if (ex is System.Data.SqlClient.SqlException)
                {
                    // A 547 error shows the in-use message and is not logged; every other error is
                    // logged as fatal with the generic text.
                    if (((System.Data.SqlClient.SqlException)ex).Number.Equals(547))
                    {
                        // Foreign Key Violation error
                        Message = Resource.GetString("StateErrorRemovingInUse");
                        LogErrorException = false;
                    }
                }

                if (LogErrorException) LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                // The message is shown for every failure, whether or not it was logged.
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Message, false);
            }
        }
    }
}
