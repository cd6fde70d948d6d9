/*
 * Lists Descriptives records in a paged file-list control and routes the control's commands to
 * edit, clone, insert, delete and close actions. OnInit wires the command handler. When the
 * terminal's configured row count is set, non-zero and different from the control's own page size,
 * OnInit also computes a row-area height. That height enlarges the window on first load and sizes
 * the list table on every request. Page_Load builds the columns, the active-only filter and the
 * page size only on the first load. Delete is carried out on this page and then refreshes the
 * list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Web.MFiles
{
    public partial class DescriptiveFileList : WebUIBasePage
    {
         /// <summary>
         /// Pixel height of one list row, multiplied by the configured row count to get RowsHeight.
         /// </summary>
         private const int ListLineHeight = 22;
         /// <summary>
         /// Base window size without the row area; RowsHeight is added to WindowHeight.
         /// </summary>
         private const int WindowWidth = 531;
         private const int WindowHeight = 190;
         /// <summary>
         /// Set in OnInit on every request, so Page_Load can use it on postbacks too.
         /// </summary>
         private int RowsHeight;
         private int FileListPageSize;
         /// <summary>
         /// True only when a non-zero configured row count differs from the control's default page
         /// size.
         /// </summary>
         private Boolean UseVisualInterfaceFileListNumberOfRows;
         public override string PageOptionID
         {
             get { return "fileDescriptive"; }
         }
         protected override void OnInit(EventArgs e)
         {
             base.OnInit(e);
             // Wired on every request, because handlers attached to a page instance do not carry
             // over between requests.
             wucFileList1.OnCommand += new Func<WebUserControls.wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
             UseVisualInterfaceFileListNumberOfRows = false;
             if ((CurrentSession.TerminalConfiguration.VisualInterface != null) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize))
             {
                 UseVisualInterfaceFileListNumberOfRows = true;
                 // For example, with 10 rows configured: RowsHeight = 10 × 22 = 220, the window
                 // becomes 531 × 410 and the table height is set to 230.
                 RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                 if (!IsPostBack)
                 {
                     // Only on the first load, so postbacks leave the window size as it is.
                     Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                 }
             }
         }
         protected void Page_Load(object sender, EventArgs e)
         {
             wucMessagePanel1.ClearMessage();
             if (!IsPostBack)
             {
                 wucFileList1.AddField(new WebUserControls.cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                 wucFileList1.AddField("Code", Resource.GetString("DescriptiveCode"), true, Unit.Empty, HorizontalAlign.Right, "", "", true, typeof(int));
                 wucFileList1.AddField("Designation", Resource.GetString("DescriptiveDesignation"), true, new Unit(340, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string));
                 wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveDescriptives"), "FileListOnlyActiveDescriptives", "IsActive=true");
                 // Starts from the control's default and is replaced by the configured row count
                 // when that applies.
                 FileListPageSize = wucFileList1.iPageSize;
                 if (UseVisualInterfaceFileListNumberOfRows)
                 {
                     FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                 }
                 wucFileList1.InitList("Descriptives", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert);
             }
             if (UseVisualInterfaceFileListNumberOfRows)
             {
                 // Adds ten pixels beyond the rows' height and targets the list table by its
                 // rendered client ID.
                 System.String ScriptToRun = String.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                 // Registered on every request, postbacks included, so the height is applied again
                 // after each render.
                 ScriptManager.RegisterClientScriptBlock(Page, GetType(), "ResizePanel", ScriptToRun, true);
             }
         }
         private bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
         {
             switch (command)
             {
                 case WebUserControls.wucFileList.eCommandType.Select:
                     Window.Open("DescriptiveEdit", "|DescriptiveEditTitle", "MFiles/DescriptiveEdit.aspx?id=" + ItemID, 400, 160);
                     break;
                 case WebUserControls.wucFileList.eCommandType.Clone:
                     Window.Open("DescriptiveEdit", "|DescriptiveCloneTitle", "MFiles/DescriptiveEdit.aspx?cloneid=" + ItemID, 400, 160);
                     break;
                 case WebUserControls.wucFileList.eCommandType.Insert:
                     Window.Open("DescriptiveEdit", "|DescriptiveInsertTitle", "MFiles/DescriptiveEdit.aspx", 400, 160);
                     break;
                 case WebUserControls.wucFileList.eCommandType.Delete:
                     // ItemID is converted here, before RemoveDescriptive's try block.
                     RemoveDescriptive(Convert.ToInt32(ItemID));
                     break;
                 case WebUserControls.wucFileList.eCommandType.Exit:
                     Window.Close();
                     break;
                 default:
                     wucMessagePanel1.ClearMessage();
                     break;
             }
             // Returns true for every command.
             return true;
         }
         private void RemoveDescriptive(int ID)
         {
             try
             {
                 // Deferred query; Any and First each run it against the database.
                 var myQuery = (from Descriptive in CompanyDatabase.Descriptives where Descriptive.ID == ID select Descriptive);
                 // When no row has this ID, nothing is deleted and no message is shown.
                 if (myQuery.Any())
                 {
                     CompanyDatabase.Descriptives.DeleteOnSubmit(myQuery.First());
                     // The list is refreshed only after the delete commits; a database failure
                     // jumps to the handler below.
                     CompanyDatabase.SubmitChanges();
                     wucFileList1.UpdateFileList();
                 }
             }
             catch (Exception ex)
             {
                 Boolean LogException = true;
                 System.String ErrorMessage = Resource.GetString("DescriptiveErrorRemoving");
                 if (ex is System.Data.SqlClient.SqlException)
                 {
                     // 547 is SQL Server's constraint-conflict error, so the row is still
                     // referenced; it gets the in-use message and is not logged.
                     if (((System.Data.SqlClient.SqlException)(ex)).Number.Equals(547))
                     {
                         ErrorMessage = Resource.GetString("DescriptiveErrorRemovingInUse");
                         LogException = false;
                     }
                 }
                 if (LogException)
                 {
                     // Any other failure is logged as a fatal error with the formatted exception
                     // and request.
                     LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                 }
                 // Page_Load clears this message at the start of the next request.
                 wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), ErrorMessage ,false);
             }
         }
    }
}
