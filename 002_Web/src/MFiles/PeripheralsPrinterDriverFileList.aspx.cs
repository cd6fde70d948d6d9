/*
 * Lists printer drivers in a file list control and either opens the edit page to view, clone or
 * insert a driver, or deletes one in place. OnInit checks whether the terminal's visual interface
 * asks for a different number of rows. If it does, the window and table are resized and that row
 * count becomes the list's page size. List commands go through wucFileList1_ControlCommand. A
 * delete blocked by a constraint shows an in-use message instead of being logged.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Web.WebUserControls;

namespace Web.MFiles
{
  public partial class PeripheralsPrinterDriverFileList : WebUIBasePage
  {
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected ScriptManager ScriptManager1;
    protected wucFileList wucFileList1;
    protected wucMessagePanel wucMessagePanel1;

    public override string PageOptionID
    {
      get { return "filePeripheralsPrinterDrivers"; }
    }

    /// <summary>
    /// The height of one row in pixels, used to size the window and table when a custom row count
    /// applies.
    /// </summary>
    private const int ListLineHeight = 22;
    private const int WindowWidth = 531;
    private const int WindowHeight = 190;
    /// <summary>
    /// RowsHeight and the flag below are set in OnInit on every request, because page fields start
    /// over each time. FileListPageSize is used only while building the list on the first request.
    /// </summary>
    private int RowsHeight = 0;
    private int FileListPageSize = 0;

    private bool UseVisualInterfaceFileListNumberOfRows = false;

    #region Page Methods

    /// <summary>
    /// Initializes the page.
    /// </summary>
    /// <param name="e">Handler event parameters.</param>
    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);

      wucFileList1.OnCommand += wucFileList1_ControlCommand;

      UseVisualInterfaceFileListNumberOfRows = false;
      // A custom row count applies only when it is non-zero and differs from the control's own
      // page size. For example, 10 rows gives a RowsHeight of 220, a 531 by 410 window, and a
      // table height of 230 set by the script in Page_Load.
      if (     CurrentSession.TerminalConfiguration.VisualInterface != null
            && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0
            && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
      {
        UseVisualInterfaceFileListNumberOfRows = true;
        RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
        if (!IsPostBack)
        {
          // The window is resized only on the first request.
          Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
        }
      }
    }


    /// <summary>
    /// Handles the Load event of the page.
    /// </summary>
    /// <param name="sender">Event sender object.</param>
    /// <param name="e">Event parameters.</param> 
    protected void Page_Load(object sender, EventArgs e)
    {
      wucMessagePanel1.ClearMessage();

      if (!IsPostBack)
      {
        wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });

        wucFileList1.AddField("Designation", Resource.GetString("PeripheralsPrinterDriversDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);

        wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActivePeripheralsPrinterDrivers"), "FileListOnlyActivePeripheralsPrinterDrivers", "IsActive=true", true);
        FileListPageSize = wucFileList1.iPageSize;
        if (UseVisualInterfaceFileListNumberOfRows)
        {
          FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
        }

        // Insert and delete are offered only when PageOptionAccess allows them. The page size is
        // the control's default unless a custom row count applies.
        wucFileList1.InitList("PrinterDrivers", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
      }
      if (UseVisualInterfaceFileListNumberOfRows)
      {
        // This script is registered on every request, including postbacks, so the table height is
        // applied again each time the page is rendered. It adds 10 pixels to RowsHeight.
        string Script = $"$('#wucFileList1_TableFileList').css('height', {RowsHeight + 10});";
        ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", Script, true);
      }
    }

    #endregion

    #region Events

    /// <summary>
    /// Called when a command is issued by control wucFileList.
    /// </summary>
    /// <param name="command">Command issued by the control.</param>
    /// <param name="ItemID">parameters passed to the control.</param>
    /// <returns>Returns true if the action was successful; otherwise, false.</returns>
    private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
    {
      // Every command returns true, even when a delete fails. Failures are reported in the message
      // panel instead.
      switch (command)
      {
        case wucFileList.eCommandType.Select:
          // Edit, clone and insert open the same named window at 540 by 480. They differ only in
          // the title key and the query string: id, cloneid or none.
          Window.Open("PeripheralsPrinterDriverEdit", "|PeripheralsPrinterDriverEditTitle", "MFiles/PeripheralsPrinterDriverEdit.aspx?id=" + ItemID, 540, 480);
          break;
        case wucFileList.eCommandType.Clone:
          Window.Open("PeripheralsPrinterDriverEdit", "|PeripheralsPrinterDriverCloneTitle", "MFiles/PeripheralsPrinterDriverEdit.aspx?cloneid=" + ItemID, 540, 480);
          break;
        case wucFileList.eCommandType.Insert:
          Window.Open("PeripheralsPrinterDriverEdit", "|PeripheralsPrinterDriverInsertTitle", "MFiles/PeripheralsPrinterDriverEdit.aspx", 540, 480);
          break;
        case wucFileList.eCommandType.Delete:
          // ItemID is parsed here, before RemovePrinterDriver's try block begins.
          RemovePrinterDriver(Convert.ToInt32(ItemID));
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

    /// <summary>
    /// Remove a POSPrintersDriver.
    /// </summary>
    /// <param name="ID">ID of a POSPrintersDrivers.</param>
    private void RemovePrinterDriver(int ID)
    {
      try
      {
        var PrinterDrivers = from pd in CompanyDatabase.PrinterDrivers where pd.ID == ID select pd;

        // An ID with no matching row is ignored: nothing is deleted, no message is shown and the
        // list is not refreshed.
        if (PrinterDrivers.Any())
        {
          CompanyDatabase.PrinterDrivers.DeleteOnSubmit(PrinterDrivers.First());
          CompanyDatabase.SubmitChanges();

          // The list is refreshed only after the delete has been submitted.
          wucFileList1.UpdateFileList(false);
        }
      }
      catch (Exception ex)
      {
        bool isFatalError = true;
        string MessageToShowToUser = Resource.GetString("PeripheralsPrinterDriverErrorRemoving");

        //Sql Exception casting
        if (ex is SqlException)
        {
          // SQL Server error 547 is a constraint conflict. The code treats it as the driver still
          // being in use, tells the user so and skips logging.
          if ((ex as SqlException).Number.Equals(547))
          {
            MessageToShowToUser = Resource.GetString("PeripheralsPrinterDriverErrorRemovingInUse");
            isFatalError = false;
          }
        }

        if (isFatalError)
        {
          this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
        }

        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), MessageToShowToUser, false);
      }
    }

    #endregion
  }
}
