/*
 * Lists countries in a paged grid and turns its commands into actions: select, clone and insert
 * open the country edit window, delete removes the row here, and exit closes the window. Insert
 * passes the selected row's code so the new country can start from it. OnInit decides whether the
 * terminal's configured row count replaces the grid's default page size, and Page_Load defines the
 * columns on the first request and resizes the list table on every request. An optional CompanyID
 * in the query string is passed to the grid once.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using Web.WebUserControls;
using System.Web.UI.WebControls;
using System.Data.Linq;

namespace Web
{
  namespace MFiles
  {
    public partial class CountryFileList : WebUIBasePage
    {
      #region Properties

      public override string PageOptionID { get { return "fileCountries"; } }

      #endregion

      #region Consts

      /// <summary>
      /// Pixel height per grid row, used to size both the window and the list table when a row
      /// count is configured.
      /// </summary>
      private const int ListLineHeight = 22;
      private const int WindowWidth = 531;
      private const int WindowHeight = 190;

      #endregion

      #region Local variables

      private int RowsHeight;
      private int FileListPageSize;
      private bool UseVisualInterfaceFileListNumberOfRows;

      #endregion

      #region Events udpates

      protected override void OnInit(EventArgs e)
      {
        base.OnInit(e);

        this.wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

        this.UseVisualInterfaceFileListNumberOfRows = false;
        // A configured row count is used only when it is non-zero and differs from the grid's
        // default page size. For example, 10 rows gives RowsHeight 10 × 22 = 220 and, on the first
        // request only, a window height of 190 + 220 = 410 pixels.
        if (CurrentSession.TerminalConfiguration.VisualInterface != null &&
            CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 &&
            CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
        {
          this.UseVisualInterfaceFileListNumberOfRows = true;
          this.RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;

          if (!IsPostBack)
            Window.Resize(WindowWidth, WindowHeight + this.RowsHeight, true);
        } 
      }

      protected void Page_Load(object sender, EventArgs e)
      {
        this.wucMessagePanel1.ClearMessage();

        if (!IsPostBack)
        {
          this.wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
          // The two-letter code column has a fixed width of 70 pixels and is centred.
          this.wucFileList1.AddField("Code", Resource.GetString("CountryCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), true);
          this.wucFileList1.AddField("Designation", Resource.GetString("CountryDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
          this.wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveCountries"), "FileListOnlyActiveCountries", "IsActive=true", true);

          // The page size is the grid default unless OnInit chose the configured row count.
          this.FileListPageSize = this.wucFileList1.iPageSize;
          if (UseVisualInterfaceFileListNumberOfRows)
            this.FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;

          this.wucFileList1.InitList("Countries", "Designation", "ID", this.PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), this.PageOptionAccess.CanInsert, true);
          
          // Applied only on the first request; the value must be an integer string for
          // Convert.ToInt32.
          if (Request.QueryString["CompanyID"] != null)
          {
            this.wucFileList1.CompanyID = Convert.ToInt32(Request.QueryString["CompanyID"]);
          }
        }

        // This runs on every request because a client script block is emitted only for the request
        // that registers it; with 10 rows the table height is set to 220 + 10 = 230.
        if (UseVisualInterfaceFileListNumberOfRows)
        {
          string strScript = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
          ScriptManager.RegisterClientScriptBlock(Page, this.GetType(), "ResizePanel", strScript, true);
        }
      }

      /// <summary>
      /// Always returns true. Select opens the edit window with id and Clone with cloneid, both
      /// using the row's ID. Delete converts ItemID to an integer, and any other command only
      /// clears the message panel.
      /// </summary>
      private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
      {
        switch (command)
        {
          case wucFileList.eCommandType.Select:
            Window.Open("CountryEdit", "|CountryEditTitle", "MFiles/CountryEdit.aspx?id=" + ItemID, 400, 160);
            break;
          case wucFileList.eCommandType.Clone:
            Window.Open("CountryEdit", "|CountryCloneTitle", "MFiles/CountryEdit.aspx?cloneid=" + ItemID, 400, 160);
            break;
          case wucFileList.eCommandType.Insert:
            // The "?defaultCode={0}" format carries the selected row's Code to the edit page,
            // which keeps at most two characters of it.
            string urlParameters = wucFileList1.GetContentIfSelectedField("Code", "?defaultCode={0}");
            Window.Open("CountryEdit", "|CountryInsertTitle", "MFiles/CountryEdit.aspx" + urlParameters, 400, 160);
            break;
          case wucFileList.eCommandType.Delete:
            RemoveCountry(Convert.ToInt32(ItemID));
            break;
          case wucFileList.eCommandType.Exit:
            Window.Close();
            break;
          default:
            this.wucMessagePanel1.ClearMessage();
            break;
        }

        return true;
      }

      #endregion

      #region Remove Countries

      /// <summary>
      /// Deletes the row only if it still exists and then refreshes the grid; an ID that matches no
      /// row does nothing.
      /// </summary>
      private void RemoveCountry(int ID)
      {
        try
        {
          var results = from Country in this.CompanyDatabase.Countries
                        where Country.ID == ID
                        select Country;

          if (results.Any())
          {
            this.CompanyDatabase.Countries.DeleteOnSubmit(results.First());
            this.CompanyDatabase.SubmitChanges();

            this.wucFileList1.UpdateFileList(false);
          }
        }
        catch (Exception exception)
        {
          bool LOG = true;
          string mensagem = Resource.GetString("CountryErrorRemoving");
          if (exception is System.Data.SqlClient.SqlException)
          {
            // SQL Server reports error 547 for a constraint conflict, such as other rows still
            // referencing this country; that case shows the in-use message and is not logged,
            // while any other failure is logged as fatal.
            if (((System.Data.SqlClient.SqlException)exception).Number.Equals(547))
            {
              mensagem = Resource.GetString("CountryErrorRemovingInUse");
              LOG = false;
            }
          }

          if (LOG)
            this.LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, this.Request));

          this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), mensagem, false);
        }
      }

      #endregion
    }
  }
}
