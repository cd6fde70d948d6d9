/*
 * Shows a paged list of education areas with one visible Designation column, and turns the list's
 * commands into actions: opening the edit window, deleting a row, or closing the window. OnInit
 * decides whether the terminal's configured row count replaces the control's page size. It keeps
 * that flag and the pixel height for Page_Load, which sets the columns and page size on first load
 * and registers a table-resize script on every load when the override applies. Deletion has no
 * usage pre-check and no transaction, so a referenced area is reported through the database's
 * constraint error.
 */
using System;
using System.Data.SqlClient;
using System.Linq;


using System.Web.UI;
using System.Web.UI.WebControls;

using DorneTia;

using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class EducationAreaFileList : Web.WebUIBasePage
    {
        /// <summary>
        /// Each list row is taken as 22 pixels; 8 configured rows give RowsHeight 8 * 22 = 176.
        /// </summary>
        private const int ListLineHeight = 22;
        /// <summary>
        /// Base window size before rows; with 8 rows the window becomes 531 by 190 + 176 = 366
        /// pixels.
        /// </summary>
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;
        /// <summary>
        /// Recomputed in OnInit on every request, but only when the override applies.
        /// </summary>
        private int RowsHeight;
        /// <summary>
        /// Set only on first load and used only for InitList.
        /// </summary>
        private int FileListPageSize;
        /// <summary>
        /// Reset to false on each request and set to true in OnInit only when the override applies.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;

        public override string PageOptionID
        {
            get { return "fileEducationArea"; }
        }

        protected override void OnInit(EventArgs e)
        {
            // Here base.OnInit runs before the command handler is attached.
            base.OnInit(e);

            //Switch the method that handles the commands of the file list
            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            UseVisualInterfaceFileListNumberOfRows = false;
            // The override applies only when a visual-interface configuration exists, its row
            // count is nonzero, and that count differs from iPageSize. A count equal to iPageSize
            // would change nothing.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0
                && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;

                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                // The window is resized only on first load, so postbacks keep its current size.
                if (!IsPostBack)
                {
                    // Resize and position window
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every load, postbacks included, so an earlier message is removed.
            wucMessagePanel1.ClearMessage();

            //Will only happen on the first time it loads
            if (!IsPostBack)
            {
                //PK should be the first column
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                //Responsible for setting the list fields
                wucFileList1.AddField("Designation", Resource.GetString("EducationAreaDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);

                // The control's own page size is the default, replaced by the configured count
                // only when the override flag is set.
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                //Responsible for initializing the list
                wucFileList1.InitList("EducationAreas", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
            }

            // Registered on every load, so each response carries the resize script. For 8 rows the
            // table height is 176 + 10 = 186 pixels.
            if (UseVisualInterfaceFileListNumberOfRows)
            {
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", script, true);
            }
        }


        #region File-list handlers

        /// <summary>
        /// Every branch returns true. Unlike the document-type list, Insert passes no default value
        /// to the edit page.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    Window.Open("EducationAreaEdit", "|EducationAreaEditTitle", "MFiles/EducationAreaEdit.aspx?id=" + ItemID, 360, 135);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("EducationAreaEdit", "|EducationAreaCloneTitle", "MFiles/EducationAreaEdit.aspx?cloneid=" + ItemID, 360, 135);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("EducationAreaEdit", "|EducationAreaInsertTitle", "MFiles/EducationAreaEdit.aspx", 360, 135);
                    break;
                case wucFileList.eCommandType.Delete:
                    // Convert.ToInt32 runs outside RemoveEducationArea's try block, so a
                    // non-numeric ItemID is not caught there.
                    RemoveEducationArea(Convert.ToInt32(ItemID));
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

        /// <summary>
        /// Deletes the area in a single SubmitChanges and relies on the database to reject areas
        /// that are still referenced.
        /// </summary>
        private void RemoveEducationArea(int ID)
        {
            try
            {
                var getEducationArea = CompanyDatabase.EducationAreas.Where(ea => ea.ID == ID);

                // A missing ID does nothing, and the list is not refreshed.
                if (getEducationArea.Any())
                {
                    //remove it
                    CompanyDatabase.EducationAreas.DeleteOnSubmit(getEducationArea.First());
                    CompanyDatabase.SubmitChanges();

                    //update the list of the page without reloading everything
                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                bool addErrorFromLogging = true;
                string errorMessage = Resource.GetString("EducationAreaErrorRemoving");

                if (ex is SqlException)
                {
                    // A constraint conflict is reported as "in use" and is not logged; every other
                    // failure keeps the generic message and is logged.
                    if (((SqlException)ex).Number.Equals(547)) // Cannot DELETE or UPDATE a parent row: a FOREIGN KEY constraint fails
                    {
                        errorMessage = Resource.GetString("EducationAreaErrorRemovingInUse");
                        addErrorFromLogging = false;
                    }
                }

                if (addErrorFromLogging)
                {
                    // Unexpected failures are logged as FatalError with the formatted exception
                    // and request details.
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                }
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
            }
        }

        #endregion
    }
}
