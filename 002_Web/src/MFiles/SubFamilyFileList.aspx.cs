/*
 * Lists subfamilies in a pageable file list and routes its commands: select, clone and insert open
 * SubFamilyEdit in a popup, delete removes the subfamily on this page, and exit closes the window.
 * Sizing works as in StateFileList: a configured row count other than the default page size
 * enlarges the window on first load and sets the table height through a script registered on each
 * request. The list can also receive a URL-decoded CustomQuery from the query string.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    public class SubFamilyFileList : WebUIBasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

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
        /// True when the terminal's configured row count is non-zero and differs from the list's
        /// page size; recomputed on every request.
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

                // For example, 12 rows give a RowsHeight of 264, a window of 531 by 454 pixels and
                // a table height of 274.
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
                // Code is declared with typeof(int), unlike the text Designation column.
                wucFileList1.AddField("Code", Resource.GetString("SubFamilyCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(int));
                wucFileList1.AddField("Designation", Resource.GetString("SubFamilyDesignation"), true, Unit.Empty, HorizontalAlign.Left);
                FileListPageSize = wucFileList1.iPageSize;
                // The configured row count replaces the default page size only when the flag is
                // set.
                if (UseVisualInterfaceFileListNumberOfRows) FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                // A CustomQuery query-string value is URL-decoded and passed to the list; without
                // it, an empty string is passed. Where StateFileList passes access rights, this
                // call passes true.
                wucFileList1.InitList("SubFamilies", "Designation", "ID", true, true, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), true, true, Request.QueryString["CustomQuery"] != null ? Server.UrlDecode(Request.QueryString["CustomQuery"]) : "");
            }

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // Registered on every request, so the table height is set again after postbacks.
                string ScriptString = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", ScriptString, true);
            }
        }

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // The query string picks SubFamilyEdit's operation: id edits, cloneid clones,
                    // and no parameter inserts.
                    Window.Open("SubFamilyEdit", "|SubFamilyEditTitle", "MFiles/SubFamilyEdit.aspx?id=" + ItemID.ToString(), 510, 450);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("SubFamilyEdit", "|SubFamilyCloneTitle", "MFiles/SubFamilyEdit.aspx?cloneid=" + ItemID.ToString(), 510, 450);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("SubFamilyEdit", "|SubFamilyInsertTitle", "MFiles/SubFamilyEdit.aspx", 510, 450);
                    break;
                case wucFileList.eCommandType.Delete:
                    // ItemID must be an integer string, or Convert throws before RemoveSubFamily
                    // runs.
                    RemoveSubFamily(Convert.ToInt32(ItemID));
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

        private void RemoveSubFamily(int ID)
        {
            try
            {
                // A subfamily that no longer exists is ignored, and the list is not redrawn.
                var query = from subFamily in CompanyDatabase.SubFamilies where subFamily.ID == ID select subFamily;

                if (query.Any())
                {
                    CompanyDatabase.SubFamilies.DeleteOnSubmit(query.First());
                    CompanyDatabase.SubmitChanges();

                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                bool LogErrorException = true;
                string Message = Resource.GetString("SubFamilyErrorRemoving");

                if (ex is System.Data.SqlClient.SqlException)
                {
                    // A 547 error shows the in-use message and skips logging; every other error is
                    // logged as fatal.
                    if (((System.Data.SqlClient.SqlException)ex).Number.Equals(547))
                    {
                        // Foreign Key Violation error
                        Message = Resource.GetString("SubFamilyErrorRemovingInUse");
                        LogErrorException = false;
                    }
                }

                if (LogErrorException) LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                // The message is shown whether or not the error was logged.
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Message, false);
            }
        }
    }
}
