/*
 * Shows the dimension list with code and designation columns and an active-only filter, opens the
 * edit page for select, clone and insert, and deletes a dimension directly. When the terminal's
 * visual interface sets a row count that is neither zero nor the list control's page size, OnInit
 * derives the grid height from it and resizes the window on the first request. Page_Load then uses
 * that row count as the page size and sets the table height in the browser.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
   public partial class DimensionFileList : WebUIBasePage
   {
      public override string PageOptionID { get { return "fileDimensions"; } }

      /// <summary>
      /// Pixel height per list row, and the base window size before the rows are added.
      /// </summary>
      private const int ListLineHeight = 22;
      private const int WindowWidth = 531;
      private const int WindowHeight = 190;

      private int RowsHeight;
      private int FileListPageSize;

      private bool UseVisualInterfaceFileListNumberOfRows;

      protected override void OnInit(EventArgs e)
      {
         base.OnInit(e);
         wucFileList1.OnCommand += wucFileList1_ControlCommand;

         // Recomputed on every request because page fields do not survive postbacks. Example: 10
         // rows gives RowsHeight 220 and a 531 x 410 window on the first request.
         UseVisualInterfaceFileListNumberOfRows = false;
         if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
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
            wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(Int32) });
            wucFileList1.AddField("Code", Resource.GetString("DimensionCode"), true, Unit.Pixel(70), HorizontalAlign.Right, "", "", true, typeof(Int32), true);
            wucFileList1.AddField("Designation", Resource.GetString("DimensionDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
            wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveDimensions"), "FileListOnlyActiveDimensions", "IsActive=true", true);

            // The page size is needed only on the first request, when InitList sets up the list.
            FileListPageSize = wucFileList1.iPageSize;

            if (UseVisualInterfaceFileListNumberOfRows)
            {
               FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
            }

            wucFileList1.InitList("Dimensions", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, Unit.Percentage(100), PageOptionAccess.CanInsert, true);
         }

         if (UseVisualInterfaceFileListNumberOfRows)
         {
            // Sets the table height to the rows' height plus 10 pixels on every request, e.g. 230
            // for 10 rows.
            string Script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
            ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", Script, true);
         }
      }

      private bool wucFileList1_ControlCommand(Web.WebUserControls.wucFileList.eCommandType command, string ItemID)
      {
         switch (command)
         {
            case Web.WebUserControls.wucFileList.eCommandType.Select:
               // Select, Clone and Insert each open the same 390 x 165 edit window, with id,
               // cloneid or no parameter in the query string.
               Window.Open("DimensionEdit", "|DimensionEditTitle", string.Format("{0}DimensionEdit.aspx?id={1}", CurrentSession.Path.HTTP.MFiles, ItemID), 390, 165);
               break;

            case Web.WebUserControls.wucFileList.eCommandType.Clone:
               Window.Open("DimensionEdit", "|DimensionCloneTitle", string.Format("{0}DimensionEdit.aspx?cloneid={1}", CurrentSession.Path.HTTP.MFiles, ItemID), 390, 165);
               break;

            case Web.WebUserControls.wucFileList.eCommandType.Insert:
               Window.Open("DimensionEdit", "|DimensionInsertTitle", string.Format("{0}DimensionEdit.aspx", CurrentSession.Path.HTTP.MFiles), 390, 165);
               break;

            case Web.WebUserControls.wucFileList.eCommandType.Delete:
               RemoveDimension(Convert.ToInt32(ItemID));
               break;

            case Web.WebUserControls.wucFileList.eCommandType.Exit:
               Window.Close();
               break;

            default:
               wucMessagePanel1.ClearMessage();
               break;
         }

         // Returns true for every command, handled or not.
         return true;
      }

      private void RemoveDimension(int ID)
      {
         try
         {
            // An ID with no matching dimension does nothing; the list is refreshed only after a
            // successful delete.
            var q = from Dimension in CompanyDatabase.Dimensions where Dimension.ID == ID select Dimension;
            if (q.Any())
            {
               CompanyDatabase.Dimensions.DeleteOnSubmit(q.First());
               CompanyDatabase.SubmitChanges();
               wucFileList1.UpdateFileList(false);
            }
         }
         catch (Exception ex)
         {
            bool Log = true;
            string Message = Resource.GetString("DimensionErrorRemoving");

            // SQL Server error 547 is a constraint conflict, such as other rows still referring to
            // this dimension; it is shown as in use without logging, and other errors are logged.
            if (ex is SqlException)
            {
               int SQLErrorNumber = ((SqlException)ex).Number;
               if (SQLErrorNumber.Equals(547))
               {
                  Message = Resource.GetString("DimensionErrorRemovingInUse");

                  Log = false;
               }
            }

            if (Log) LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
            wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Message, false);
         }
      }
   }
}
