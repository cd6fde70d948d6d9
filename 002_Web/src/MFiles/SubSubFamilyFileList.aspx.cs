/*
 * Lists sub-sub-families in a paged file-list control and turns the control's commands into edit,
 * clone, insert, delete and close actions. OnInit subscribes the command handler. It also decides,
 * from the terminal's visual-interface settings, whether a configured row count replaces the
 * control's own page size. Page_Load then defines the columns, starts the list and, when that
 * configured count is in use, sets the list table's height in the browser. Select, clone and
 * insert open SubSubFamilyEdit.aspx in a child window, while delete runs here against
 * CompanyDatabase and then reloads the list.
 */
using System;
using System.Web.Http;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Linq;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Data.Linq;
using DorneTia;
using Web;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;


namespace Web.MFiles
{
    public class SubSubFamilyFileList : Web.WebUIBasePage
    {
        /// <summary>
        /// Pixel height allowed for each list row; multiplied by the configured row count to size
        /// both the window and the list table.
        /// </summary>
        private const int ListLineHeight = 22;

        /// <summary>
        /// Base window size before any rows are added; only the height grows with the row count.
        /// </summary>
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

        private int RowsHeight; //number of rows * row height
        private int FileListPageSize;
        /// <summary>
        /// Recomputed in OnInit on every request, so Page_Load can rely on it on postbacks as well
        /// as on the first request.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;
        #region Base override
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            UseVisualInterfaceFileListNumberOfRows = false;
            // The configured count is used only when the settings exist, are non-zero and differ
            // from the control's page size. For example, 10 rows against a page size of 15 gives
            // RowsHeight 10 * 22 = 220 and a window of 531 by 190 + 220 = 410.
            if ((CurrentSession.TerminalConfiguration.VisualInterface != null) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize))
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                // The window is resized only on the first request, so postbacks leave its size
                // alone.
                if (!IsPostBack)
                {
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight);
                }
            }
        }

        #endregion

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request so a message from an earlier delete does not stay on
            // screen.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Columns and list setup run only on the first request; the ID column is added as
                // a hidden int field.
                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Code", Resource.GetString("SubSubFamilyCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(int));
                wucFileList1.AddField("Designation", Resource.GetString("SubSubFamilyDesignation"), true, Unit.Empty, HorizontalAlign.Left);

                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                // An optional CustomQuery query-string value is URL-decoded and passed on; when it
                // is absent, an empty string is passed.
                wucFileList1.InitList("SubSubFamilies", "Designation", "ID", true, true, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), true, true, (Request.QueryString["CustomQuery"] != null) ? Server.UrlDecode(Request.QueryString["CustomQuery"]) : "");
            }

            // The script is registered on every request because a registered client script block
            // appears only in the response that registered it. With 10 rows, the table height
            // becomes 220 + 10 = 230.
            if (UseVisualInterfaceFileListNumberOfRows)
            {
                string customScript = string.Format("$('#wucFileList1_TableFileList').css('height', {0});",
                    RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", customScript, true);
            }
        }

        #endregion

        #region FileList
        /// <summary>
        /// Returns true for every command. Select and Clone put ItemID in the edit page's query
        /// string as id or cloneid, and Insert passes no ID.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    Window.Open("SubSubFamilyEdit", "|SubSubFamilyEditTitle", "MFiles/SubSubFamilyEdit.aspx?id=" + ItemID.ToString(), 510, 450);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("SubSubFamilyEdit", "|SubSubFamilyCloneTitle", "MFiles/SubSubFamilyEdit.aspx?cloneid=" + ItemID.ToString(), 510, 450);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("SubSubFamilyEdit", "|SubSubFamilyInsertTitle", "MFiles/SubSubFamilyEdit.aspx", 510, 450);
                    break;
                case wucFileList.eCommandType.Delete:
                    // ItemID is converted to int here, before RemoveSubSubFamily's try block is
                    // entered.
                    RemoveSubSubFamily(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    {
                        Window.Close();
                    }
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            };
            return true;
        }

        /// <summary>
        /// Deletes the row with the given ID, saves, and reloads the list without keeping state.
        /// When no row matches, nothing is deleted and the list is not reloaded. Any and First each
        /// query the table.
        /// </summary>
        private void RemoveSubSubFamily(int ID)
        {
            try
            {
                IQueryable<SubSubFamily> SqlFormSubSubFamily = from SubSubFamily in CompanyDatabase.SubSubFamilies
                                                               where SubSubFamily.ID == ID
                                                               select SubSubFamily;

                if (SqlFormSubSubFamily.Any())
                {
                    CompanyDatabase.SubSubFamilies.DeleteOnSubmit(SqlFormSubSubFamily.First());
                    CompanyDatabase.SubmitChanges();
                    wucFileList1.UpdateFileList(false);
                };

            }
            catch (Exception ex)
            {
                bool LogError = true;
                string MessageToShow = Resource.GetString("SubSubFamilyErrorRemoving");
                // A reference-constraint failure shows the in-use message and skips logging; any
                // other exception keeps the generic message and is logged as a fatal error.
                if (ex is SqlException)
                {
                    // If we are here because "The DELETE statement conflicted with the REFERENCE constraint" error
                    if (((SqlException)ex).Number.Equals(547))
                    {
                        MessageToShow = Resource.GetString("SubSubFamilyErrorRemovingInUse");
                        LogError = false;
                    }
                }

                if (LogError) { LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request)); }
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), MessageToShow, false);
            }
        }

        #endregion
    }
}
