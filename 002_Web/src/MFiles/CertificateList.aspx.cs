/*
 * Lists certificates in a paged grid and turns its commands into actions: select and insert open
 * the certificate edit window, delete removes the row here, and exit closes the window. OnInit
 * decides whether the terminal's configured row count replaces the grid's default page size and
 * derives a pixel height from it. Page_Load defines the columns on the first request and reapplies
 * the height script on every request. A delete that fails with SQL error 547 shows an in-use
 * message without being logged.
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
    public partial class CertificateList : WebUIBasePage
    {
      #region Properties

      public override string PageOptionID { get { return "fileCertificates"; } }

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
        // default page size. For example, 15 rows gives RowsHeight 15 × 22 = 330 and, on the first
        // request only, a window of 531 by 190 + 330 = 520 pixels.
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

        // Columns, the filter and the list setup are built only on the first request; postbacks do
        // not rebuild them here.
        if (!IsPostBack)
        {
          this.wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
          this.wucFileList1.AddField("Designation", Resource.GetString("CertificateDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
          // The "{0:d}" format shows both validity dates as short dates.
          this.wucFileList1.AddField("ValidFrom", Resource.GetString("CertificateValidFrom"), true, new Unit(80, UnitType.Pixel), HorizontalAlign.Center, "{0:d}", "", true, typeof(DateTime), true);
          this.wucFileList1.AddField("ValidTo", Resource.GetString("CertificateValidTo"), true, new Unit(80, UnitType.Pixel), HorizontalAlign.Center, "{0:d}", "", true, typeof(DateTime), true);
          this.wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveCertificates"), "FileListOnlyActiveCertificates", "IsActive=true", true);

          // The page size is the grid default unless OnInit chose the configured row count, e.g.
          // 15.
          this.FileListPageSize = this.wucFileList1.iPageSize;
          if (UseVisualInterfaceFileListNumberOfRows)
            this.FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;

          this.wucFileList1.InitList("Certificates", "Designation", "ID", false, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), this.PageOptionAccess.CanInsert, true);
        }

        // This runs on every request because a client script block is emitted only for the request
        // that registers it; with 15 rows the table height is set to 330 + 10 = 340.
        if (UseVisualInterfaceFileListNumberOfRows)
        {
          string strScript = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
          ScriptManager.RegisterClientScriptBlock(Page, this.GetType(), "ResizePanel", strScript, true);
        }
      }

      /// <summary>
      /// Always returns true. Select passes the row ID in the query string, Insert opens the same
      /// page without an id, Delete converts ItemID to an integer, and any other command only
      /// clears the message panel.
      /// </summary>
      private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
      {
        switch (command)
        {
          case wucFileList.eCommandType.Select:
            Window.Open("CertificateEdit", "|CertificateEditTitle", "MFiles/CertificateEdit.aspx?id=" + ItemID, 450, 165);
            break;
          case wucFileList.eCommandType.Insert:
            Window.Open("CertificateEdit", "|CertificateInsertTitle", "MFiles/CertificateEdit.aspx", 450, 165);
            break;
          case wucFileList.eCommandType.Delete:
            RemoveCertificate(Convert.ToInt32(ItemID));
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

      #region Remove Certificates

      /// <summary>
      /// Deletes the row only if it still exists, then refreshes the grid and the notifications; an
      /// ID that matches no row does nothing.
      /// </summary>
      private void RemoveCertificate(int ID)
      {
        try
        {
          var results = from Certificate in this.CompanyDatabase.Certificates
                        where Certificate.ID == ID
                        select Certificate;

          if (results.Any())
          {
            this.CompanyDatabase.Certificates.DeleteOnSubmit(results.First());
            this.CompanyDatabase.SubmitChanges();

            this.wucFileList1.UpdateFileList(false);

            this.RefreshNotifications(true);
          }
        }
        catch (Exception exception)
        {
          bool LOG = true;
          string mensagem = Resource.GetString("CertificateErrorRemoving");
          if (exception is System.Data.SqlClient.SqlException)
          {
            // SQL Server reports error 547 for a constraint conflict, such as a row still
            // referencing this certificate; that case gets the in-use message and skips the
            // fatal-error log, while every other failure is logged.
            if (((System.Data.SqlClient.SqlException)exception).Number.Equals(547))
            {
              mensagem = Resource.GetString("CertificateErrorRemovingInUse");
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
