/*
 * Lists idioms in a paged file list and routes its commands: select, clone and insert open
 * IdiomEdit in a window, delete removes the record here, and exit closes the page. When the
 * terminal's visual interface asks for a row count other than the list's own page size, OnInit
 * sizes the window to fit. Page_Load then uses that count as the page size and sets the table
 * height by script on every request.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Web.MFiles
{
    public partial class IdiomFileList : WebUIBasePage
    {
        #region Attributes

        /// <summary>
        /// Each list row counts as 22 px, added to the base window height of 190 px.
        /// </summary>
        private const int ListLineHeight = 22; // px
        private const int WindowWidth = 531; // px
        private const int WindowHeight = 190; // px

        /// <summary>
        /// Height of the custom rows; it is set in OnInit on each request and reused for the
        /// client-side table resize.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;

        private bool UseVisualInterfaceFileListNumberOfRows;

        #endregion

        #region Properties

        public override string PageOptionID
        {
            get { return "fileIdioms"; }
        }

        #endregion

        #region Page Events

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += new Func<WebUserControls.wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            UseVisualInterfaceFileListNumberOfRows = false;
            // The custom count is used only when set, nonzero and different from the default, e.g.
            // 10 rows gives RowsHeight 220 and a window of 531 by 410 px, resized only on the
            // first request.
            if (((CurrentSession.TerminalConfiguration.VisualInterface != null)) &&
                 (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0) && 
                 (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize))
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;

                if (!IsPostBack)
                {
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // columns
                wucFileList1.AddField(new WebUserControls.cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Code", Resource.GetString("IdiomCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), true);
                wucFileList1.AddField("Designation", Resource.GetString("IdiomDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);

                // The extra filter restricts the list to idioms whose IsActive is true.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveIdioms"), "FileListOnlyActiveIdioms", "IsActive=true", true);

                FileListPageSize = wucFileList1.iPageSize;

                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;             
                }

                wucFileList1.InitList("Idioms", "Designation", "ID", true, true, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), true, true);
            }

            // Runs on every request because the height is set on the client, e.g. 220 px of rows
            // makes the table 230 px high.
            if(UseVisualInterfaceFileListNumberOfRows)
            {
                //Resizes the control Table
                string resizeTable = String.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", resizeTable, true);
            }
        }

        #endregion

        #region Functions

        #region Control Events

        private bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            // This local height hides the class constant; the edit window is 210 px, or 360 px
            // when the Menus license option makes IdiomEdit show its weekday rows.
            int WindowHeight = 210;
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Menus))
            {
                WindowHeight = 210 + 150;
            }
            switch (command)
            {
                case WebUserControls.wucFileList.eCommandType.Select:
                    Window.Open("IdiomEdit", "|IdiomEditTitle", "MFiles/IdiomEdit.aspx?id=" + ItemID, 500, WindowHeight);
                    break;
                case WebUserControls.wucFileList.eCommandType.Clone:
                    Window.Open("IdiomEdit", "|IdiomCloneTitle", "MFiles/IdiomEdit.aspx?cloneid=" + ItemID, 500, WindowHeight);
                    break;
                case WebUserControls.wucFileList.eCommandType.Insert:
                    // The helper's text is appended straight to the page path, carrying the
                    // selected code as defaultCode for IdiomEdit to prefill.
                    string defaultCode = wucFileList1.GetContentIfSelectedField("Code", "?defaultCode={0}");
                    Window.Open("IdiomEdit", "|IdiomInsertTitle", "MFiles/IdiomEdit.aspx" + defaultCode, 500, WindowHeight);
                    break;
                case WebUserControls.wucFileList.eCommandType.Delete:
                    RemoveIdiom(Convert.ToInt32(ItemID));
                    break;
                case WebUserControls.wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            // Returns true for every command, including unrecognised ones, which only clear the
            // message panel.
            return true;
        }

        #endregion

        private void RemoveIdiom(int ID)
        {
            try
            {
                IQueryable<DorneTia.Idiom> idioms = CompanyDatabase.Idioms.Where(idiom => idiom.ID == ID);
                // An ID with no matching record is ignored without a message; after a delete the
                // list is refreshed.
                if (idioms.Any())
                {                    
                    CompanyDatabase.Idioms.DeleteOnSubmit(idioms.First());
                    CompanyDatabase.SubmitChanges();
                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                bool logError = true;
                string errorMessage = Resource.GetString("IdiomErrorRemoving");

                {
                    if (ex is SqlException exSql)
                    {
                        // SQL Server error 547 is a constraint conflict, taken here as the idiom
                        // still being referenced; it gets the in-use message and is not logged.
                        if(exSql.Number.Equals(547))
                        {
                            errorMessage = Resource.GetString("IdiomErrorRemovingInUse");
                            logError = false;
                        }
                    }
                }

                if (logError)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                }

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
            }
        }

        #endregion
    }
}
