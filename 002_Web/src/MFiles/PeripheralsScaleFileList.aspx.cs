/*
 * Lists peripheral scales in a shared file-list control and opens an edit window to view, clone or
 * insert a scale. When the terminal's visual interface gives a row count that differs from the
 * control's own page size, that count sets the page size and the window and table heights. OnInit
 * sets the row flag and RowsHeight before Page_Load reads them. Control commands come back through
 * one handler. Deletes go straight to the database, and failures are reported in the message
 * panel.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public class PeripheralsScaleFileList : WebUIBasePage
    {
        /// <summary>
        /// Height of one list row. It is multiplied by the configured row count to size both the
        /// window and the table.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;
        
        /// <summary>
        /// Recomputed in OnInit on every request, so the resize script also gets the height on
        /// postbacks.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;
        /// <summary>
        /// Stays false when there is no visual interface, the row count is zero, or the count
        /// already equals the control's page size. In those cases the control's defaults are used.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

        public override string PageOptionID
        {
            get { return "filePeripheralsScales"; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucFileList1.OnCommand += new Func<WebUserControls.wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
            UseVisualInterfaceFileListNumberOfRows = false;

            if ((CurrentSession.TerminalConfiguration.VisualInterface != null) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)) 
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                // For example, 10 rows give 10 × 22 = 220, so the window height becomes 190 + 220
                // = 410.
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                
                // The window is resized only on first load. Postbacks keep whatever size it
                // already has.
                if (!IsPostBack) 
                {
                    this.Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            } 
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            // Fields, filter and list setup are done once. On postbacks the control keeps its
            // state.
            if (!IsPostBack)
            {
                // A hidden integer ID column gives each row the key that is passed to the command
                // handler as ItemID.
                wucFileList1.AddField(new cListField  { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Designation", Resource.GetString("PeripheralsScalesDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                // Adds an extra filter that restricts the list to rows where IsActive is true.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActivePeripheralsScales"), "FileListOnlyActivePeripheralsScales", "IsActive=true", true);
                
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows; 
                }     
                
                wucFileList1.InitList("Scales", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
            }
                        
            // Runs on every request, postbacks included, because the table height set by this
            // client script would otherwise be lost after a partial render.
            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // Sets the table to RowsHeight plus 10. For 10 rows that is 230.
                string stExpresion = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, GetType(), "ResizePanel", stExpresion, true);                        
            }            
        }

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select: 
                    // The same edit page serves select, clone and insert. The query string chooses
                    // between them: id, cloneid, or no parameter.
                    Window.Open("PeripheralsScaleEdit", "|PeripheralsScaleEditTitle", "MFiles/PeripheralsScaleEdit.aspx?id=" + ItemID, 600, 320);
                    break;
                case wucFileList.eCommandType.Clone: 
                    Window.Open("PeripheralsScaleEdit", "|PeripheralsScaleCloneTitle", "MFiles/PeripheralsScaleEdit.aspx?cloneid=" + ItemID, 600, 320);
                    break;
                case wucFileList.eCommandType.Insert: 
                    Window.Open("PeripheralsScaleEdit", "|PeripheralsScaleInsertTitle", "MFiles/PeripheralsScaleEdit.aspx", 600, 320);
                    break;
                case wucFileList.eCommandType.Delete: 
                    RemoveScale(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit: 
                    Window.Close();
                    break;
                default: 
                    // Any command not handled above only clears the message panel.
                    wucMessagePanel1.ClearMessage(); 
                    break;
            }
            return true;
        }

        private void RemoveScale(int ID)
        {
            try
            {
                var Scale = (from s in CompanyDatabase.Scales where s.ID == ID select s);

                // If no scale has the ID, nothing is deleted, the list is not refreshed, and no
                // message is shown.
                if (Scale.Any())
                {
                    CompanyDatabase.Scales.DeleteOnSubmit(Scale.First());
                    CompanyDatabase.SubmitChanges();
                    // The list is refreshed only after the delete has been submitted successfully.
                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                bool LogError = true;
                string Message = Resource.GetString("PeripheralsScaleErrorRemoving");

                if (ex is SqlException)
                {
                    // SQL error number 547 is shown as the scale being in use and is not logged.
                    // Every other failure is logged as a fatal error with the general removal
                    // message.
                    if (((SqlException)ex).Number.Equals(547))
                    {
                        Message = Resource.GetString("PeripheralsScaleErrorRemovingInUse");
                        LogError = false;
                    }
                }

                if (LogError)
                {
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                }
                
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Message , false);
            }
        }
    }
}
