/*
 * Shows the visual interface records in a paged list control and turns its commands into edit,
 * clone or insert windows, or into a delete done on this page. OnInit wires the list's command
 * callback and decides, from the terminal's visual interface settings, whether a configured row
 * count replaces the list's default page size. Page_Load then defines the columns and the filter
 * on the first request and sizes the table on every request. RemoveVisualInterface deletes one row
 * through the company database context, refreshes the list, and reports any failure in the message
 * panel.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Web.WebUserControls;
using DorneTia;
using System.Data.Linq;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class VisualInterfaceFileList : WebUIBasePage
    {
        /// <summary>
        /// Pixels per list row. It is multiplied by the configured row count to grow both the
        /// window and the list table.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;

        /// <summary>
        /// Set only when the configured row count is used. For example, 10 rows × 22 = 220 pixels.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;
        /// <summary>
        /// Decided in OnInit and read in Page_Load, so OnInit must run first. It is recomputed on
        /// each request rather than carried between requests.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;

        public override string PageOptionID
        {
            get
            {
                return ("fileVisualInterface");
            }
        }

        protected override void OnInit(EventArgs e)
        {

            base.OnInit(e);
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
            UseVisualInterfaceFileListNumberOfRows = false;
            // The override applies only when a visual interface is configured, its row count is
            // not zero and that count differs from the list's own page size. Otherwise the list
            // keeps its defaults and the window keeps its size.
            if ((CurrentSession.TerminalConfiguration.VisualInterface != null) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize))
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                if (!this.IsPostBack)
                {
                    // The window is resized only on the first request. With 10 rows it becomes 531
                    // by 190 + 220 = 410 pixels.
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared at the start of every request, so an error shown by an earlier delete does
            // not stay visible after the next postback.
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {

                //Adicionar Campos à Lista

                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(Int32) });

                // Designation is the only visible column. The hidden ID field added above is the
                // one named as the key field in InitList below.
                wucFileList1.AddField("Designation", Resource.GetString("VisualInterfaceDesignation"), true, Unit.Empty, HorizontalAlign.Left, String.Empty, String.Empty, true, typeof(String), true);


                // Offers a filter option that limits the list to rows where IsActive is true.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveVisualInterfaces"), "FileListOnlyActiveVisualInterfaces", "IsActive=true", true);


                // The page size falls back to the control's default unless OnInit chose the
                // configured row count.
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                wucFileList1.InitList("VisualInterfaces", "Designation", "ID", this.PageOptionAccess.CanInsert, this.PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), this.PageOptionAccess.CanInsert);

            }

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // This sits outside the IsPostBack check, so the table height is set again on
                // every request. With 10 rows the height becomes 220 + 10 = 230.
                string scriptString = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", scriptString, true);
            }
        }

        private Boolean wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            // Maps each list command to an action, and every path returns true. Select and Clone
            // pass the item ID to the edit page as id or cloneid; Insert opens the page with
            // neither.
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    Window.Open("VisualInterfaceEdit", "|VisualInterfaceEditTitle", "MFiles/VisualInterfaceEdit.aspx?id=" + ItemID, 640, 340);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("VisualInterfaceEdit", "|VisualInterfaceCloneTitle", "MFiles/VisualInterfaceEdit.aspx?cloneid=" + ItemID, 640, 340);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("VisualInterfaceEdit", "|VisualInterfaceInsertTitle", "MFiles/VisualInterfaceEdit.aspx", 640, 340);
                    break;
                case wucFileList.eCommandType.Delete:
                    // ItemID arrives as a string from the list control and is converted to the
                    // integer key here.
                    RemoveVisualInterface(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
					Window.Close();
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            return (true);
        }

        private void RemoveVisualInterface(int ID)
        {
            try
            {
                // The row is removed only if one with this ID exists. If none is found, nothing is
                // deleted, the list is not refreshed and no message appears.
                var VisualInterfacesToRemove = from VisualInterface in CompanyDatabase.VisualInterfaces where VisualInterface.ID == ID select VisualInterface;
                if (VisualInterfacesToRemove.Any())
                {
                    CompanyDatabase.VisualInterfaces.DeleteOnSubmit(VisualInterfacesToRemove.First());
                    CompanyDatabase.SubmitChanges();
                    // The list is refreshed only after SubmitChanges succeeds, so a failed delete
                    // leaves the displayed rows unchanged.
                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception Ex)
            {
                bool LogException = true;
                string ErrorMessage = Resource.GetString("VisualInterfaceErrorRemoving");
                if (Ex is SqlException)
                {
                    // SQL Server error 547 is a constraint conflict, which is reported here as the
                    // record being in use. That case gets its own message and is not logged; every
                    // other failure is logged as a fatal error.
                    if (((SqlException)Ex).Number.Equals(547))
                    {
                        ErrorMessage = Resource.GetString("VisualInterfaceErrorRemovingInUse");
                        LogException = false;
                    }
                }
                if (LogException)
                {
                    LogTools.Add(LogTools.eType.FatalError, Ex.Message, Global.GetFormatedException(Ex, Request));
                }
                
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), ErrorMessage, false);
            }
        }
    }
}
