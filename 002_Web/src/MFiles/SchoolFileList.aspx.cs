/*
 * Shows a paged list of schools by designation and maps the list control's commands to actions:
 * select, clone and insert open SchoolEdit in a child window, delete removes the record here, and
 * exit closes the window. OnInit checks whether the terminal's configured row count should replace
 * the control's page size and, if so, computes the rows' pixel height and enlarges the window on
 * the first request. Page_Load builds the columns and initialises the list only on the first
 * request, and on every request registers a script that sets the list table's height.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles {
    public partial class SchoolFileList : WebUIBasePage {
        /// <summary>
        /// Pixel height of one row; with a base height of 190, 12 configured rows give a window 190
        /// + 264 = 454 pixels high.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;

        /// <summary>
        /// Not persisted between requests, so OnInit sets these again on every request before
        /// Page_Load reads them.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;


        public override string PageOptionID  {
            get { return "fileSchool"; }            
        }

        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            UseVisualInterfaceFileListNumberOfRows = false;

            // The override needs a visual-interface configuration with a non-zero row count that
            // differs from the control's default page size; failing any of these the list keeps
            // its defaults.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null &&
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 &&
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize) {
                
                UseVisualInterfaceFileListNumberOfRows = true;
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * SchoolFileList.ListLineHeight;

                // Resizing happens only on the first request, leaving the window's size alone on
                // postbacks.
                if (!IsPostBack) {
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e) {
            // Cleared first on every request so an old message is not carried into this one.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack) {
                // Hidden integer ID column that InitList uses as the key and that the command
                // handler receives as ItemID.
                wucFileList1.AddField(new WebUserControls.cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Designation", Resource.GetString("SchoolDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);

                // Replaced by the configured row count only when OnInit enabled the override.
                FileListPageSize = wucFileList1.iPageSize;

                if (UseVisualInterfaceFileListNumberOfRows) {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                // Insert and delete depend on the page option's access rights, and
                // FileListPageSize sets the rows per page.
                wucFileList1.InitList("Schools", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
            }

            // Registered on postbacks as well, because the script is written only into the current
            // response; 12 rows give a table height of 264 + 10 = 274.
            if (UseVisualInterfaceFileListNumberOfRows) {
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", script, true);
            }
        }

        /// <summary>
        /// Returns true for every command; Select and Clone pass the row's ID as id or cloneid,
        /// Insert opens SchoolEdit with no query string, and Delete parses the ID and removes the
        /// record here.
        /// </summary>
        private bool wucFileList1_ControlCommand(Web.WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case WebUserControls.wucFileList.eCommandType.Select:
                    Window.Open("SchoolEdit", "|SchoolEditTitle", "MFiles/SchoolEdit.aspx?id=" + ItemID, 360, 135);
                    break;
                case WebUserControls.wucFileList.eCommandType.Clone:
                    Window.Open("SchoolEdit", "|SchoolCloneTitle", "MFiles/SchoolEdit.aspx?cloneid=" + ItemID, 360, 135);
                    break;
                case WebUserControls.wucFileList.eCommandType.Insert:
                    Window.Open("SchoolEdit", "|SchoolInsertTitle", "MFiles/SchoolEdit.aspx", 360, 135);
                    break;
                case WebUserControls.wucFileList.eCommandType.Delete:
                    RemoveSchool(Convert.ToInt32(ItemID));
                    break;
                case WebUserControls.wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    // Any other command only clears the message panel.
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }

        /// <summary>
        /// Deletes the school with the given ID and reloads the list; when no row matches nothing
        /// changes and no message is shown, and exceptions become a panel message instead of
        /// propagating.
        /// </summary>
        private void RemoveSchool(int ID)
        {
            try
            {
                IQueryable<School> qSchool = from s in CompanyDatabase.Schools where s.ID == ID select s;

                // Any and First run separate queries; the delete is submitted only when a row
                // exists.
                if (qSchool.Any())
                {
                    CompanyDatabase.Schools.DeleteOnSubmit(qSchool.First());
                    CompanyDatabase.SubmitChanges();
                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                bool logError = true;
                var message = Resource.GetString("SchoolErrorRemoving");

                if (ex is System.Data.SqlClient.SqlException)
                {
                    var sqlEx = (System.Data.SqlClient.SqlException)ex;
                    // A SqlException with Number 547 gives the in-use message and is not logged;
                    // everything else keeps the generic message and is logged as a fatal error.
                    if (sqlEx.Number.Equals(547))
                    {
                        message = Resource.GetString("SchoolErrorRemovingInUse");
                        logError = false;
                    }
                }

                if (logError)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                }

                // The message is shown whether or not the error was logged.
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
            }

        }
    }
}
