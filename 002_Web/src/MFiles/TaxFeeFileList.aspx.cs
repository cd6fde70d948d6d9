/*
 * Shows tax and fee records in a file list control, defines its columns and an active-only filter,
 * and turns the control's commands into edit, clone or insert windows, a delete, or closing the
 * window. OnInit subscribes to the control's command event and checks the terminal's visual
 * interface settings to decide whether to override the list's page size. It stores that decision
 * in UseVisualInterfaceFileListNumberOfRows and the matching pixel height in RowsHeight, and
 * Page_Load reads both. Deletes go through the company database context, refresh the list, and
 * report failures in the message panel.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using DorneTia;
using System.Data.SqlClient;
using System.Data.Linq;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
  public partial class TaxFeeFileList : WebUIBasePage
  {
    public override string PageOptionID { get { return "fileTaxes"; } }

    const int ListLineHeight = 22;
    const int WindowWidth = 531;
    const int WindowHeight = 190;
    /// <summary>
    /// Pixel height of the configured rows; for example, 15 rows × 22 = 330. It is set only when
    /// the override applies and otherwise stays 0.
    /// </summary>
    private int RowsHeight;
    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);
      // Attached in OnInit, so the handler is present on every request, postbacks included.
      wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

      UseVisualInterfaceFileListNumberOfRows = false;
      // The override applies only when a visual interface exists, its row count is non-zero, and
      // that count differs from the control's own page size.
      if (CurrentSession.TerminalConfiguration.VisualInterface != null &&
        CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 &&
        CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
      {
        UseVisualInterfaceFileListNumberOfRows = true;
        RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
        if (!IsPostBack)
        {
          // The window is resized only on first load; with 15 rows it becomes 531 × (190 + 330) =
          // 531 × 520.
          Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
        }
      }
    }

    /// <summary>
    /// Neither field survives a postback. The flag is recomputed in OnInit on every request, but
    /// FileListPageSize is set only on first load.
    /// </summary>
    private int FileListPageSize;
    private bool UseVisualInterfaceFileListNumberOfRows;

    protected void Page_Load(object sender, EventArgs e)
    {
      wucMessagePanel1.ClearMessage();
      if (!IsPostBack)
      {
        cListField listFieldType = new cListField()
        {
          DataField = "Type",
          HeaderText = Resource.GetString("TaxFeeType"),
          Sortable = false,
          FieldType = typeof(int),
          InFilter = true,
          HAlign = HorizontalAlign.Center,
          Width = Unit.Pixel(100)
        };
        // Each item's value is the numeric enum value as a string, so it can match the int Type
        // column.
        listFieldType.EnumItems = new System.Web.UI.WebControls.ListItemCollection()
        {
          new System.Web.UI.WebControls.ListItem(Resource.GetString("TaxFeeTypePercentage"), ((byte)DorneTia.TaxFee.eTaxFeeType.Percentage).ToString()) ,
          new System.Web.UI.WebControls.ListItem(Resource.GetString("TaxFeeTypeFixedAmount"), ((byte)DorneTia.TaxFee.eTaxFeeType.FixedValue).ToString()) ,
          new System.Web.UI.WebControls.ListItem(Resource.GetString("TaxFeeTypeInformative"), ((byte)DorneTia.TaxFee.eTaxFeeType.Informative).ToString())
        };

        wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
        wucFileList1.AddField("Code", Resource.GetString("TaxFeeCode"), true, Unit.Pixel(70), HorizontalAlign.Center, "", "", true, typeof(string), true);
        wucFileList1.AddField("Designation", Resource.GetString("TaxFeeDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
        wucFileList1.AddField(listFieldType);
        wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveTaxFees"), "FileListOnlyActiveTaxFees", "IsActive=true", true);
        FileListPageSize = wucFileList1.iPageSize;
        if (UseVisualInterfaceFileListNumberOfRows)
        {
          FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
        }

        wucFileList1.InitList("TaxFees", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, Unit.Percentage(100), PageOptionAccess.CanInsert);
      }

      if (UseVisualInterfaceFileListNumberOfRows)
      {
        // Registered on every request, not only on first load; with RowsHeight 330 the table
        // height is set to 340.
        string sValue = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", sValue, true);
      }
    }

    private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
    {
      // Edit windows are 531 + 239 = 770 wide and 430 high, or 450 high when the company is
      // certified for Cape Verde.
      int windowHeight = 430;
      if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
      {
        windowHeight += 20;
      }
      switch (command)
      {
        case wucFileList.eCommandType.Select:
          Window.Open("TaxFeeEdit", "|TaxFeeEditTitle", "MFiles/TaxFeeEdit.aspx?id=" + ItemID, WindowWidth + 239, windowHeight);
          break;
        case wucFileList.eCommandType.Clone:
          Window.Open("TaxFeeEdit", "|TaxFeeCloneTitle", "MFiles/TaxFeeEdit.aspx?cloneid=" + ItemID, WindowWidth + 239, windowHeight);
          break;
        case wucFileList.eCommandType.Insert:
          // Whatever this returns is appended unchanged to the edit page URL.
          string defaultData = wucFileList1.GetContentIfSelectedField("Code", "?defaultCode={0}");
          Window.Open("TaxFeeEdit", "|TaxFeeInsertTitle", "MFiles/TaxFeeEdit.aspx" + defaultData, WindowWidth + 239, windowHeight);
          break;
        case wucFileList.eCommandType.Delete:
          // Convert.ToInt32 turns a null ItemID into 0, which matches no row, so nothing is
          // deleted.
          RemoveTaxFee(Convert.ToInt32(ItemID));
          break;
        case wucFileList.eCommandType.Exit:
          Window.Close();
          break;
        default:
          wucMessagePanel1.ClearMessage();
          break;
      }
      // The handler returns true for every command.
      return true;
    }

    private void RemoveTaxFee(int ID)
    {
      try
      {
        var ac = from taxfee in CompanyDatabase.TaxFees where taxfee.ID == ID select taxfee;
        // If no record matches, nothing is deleted, no message is shown, and the list is not
        // refreshed.
        if (ac.Any())
        {
          CompanyDatabase.TaxFees.DeleteOnSubmit(ac.First());
          CompanyDatabase.SubmitChanges();
          wucFileList1.UpdateFileList();
        }
      }
      catch (Exception ex)
      {
        bool generateLogException = true;
        string sMessage = Resource.GetString("TaxFeeErrorRemoving");
        if (ex is SqlException)
        {
          // SQL Server error 547 is a constraint violation, meaning the record is still referenced
          // elsewhere. That case gets the in-use message and is not logged.
          if (((SqlException)ex).Number.Equals(547))
          {
            sMessage = Resource.GetString("TaxFeeErrorRemovingInUse");
            generateLogException = false;
          }
        }
        if (generateLogException)
        {
          // Every other failure is logged as a fatal error before the generic message is shown.
          this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
        }
        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), sMessage, false);
      }
    }
  }
}
