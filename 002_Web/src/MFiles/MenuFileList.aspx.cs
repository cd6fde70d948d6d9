/*
 * Lists menus in a paged file list control and acts on its commands: select, clone or insert open
 * the MenuEdit page in a window, delete removes the menu and its dependent rows, and exit closes
 * the window. OnInit decides on every request whether the terminal's configured row count
 * overrides the list's default page size. Page_Load then uses that flag to set the page size once,
 * on the first load, and to set the table height on every request.
 */
namespace Web.MFiles
{
  using System;
  using System.Data;
  using System.Linq;
  using System.Web;
  using System.Web.Security;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.WebControls.WebParts;
  using System.Web.UI.HtmlControls;
  using Newtonsoft.Json.Linq;
  using DorneTia;
  using Web.WebUserControls;
  using Unit = System.Web.UI.WebControls.Unit;

  public partial class MenuFileList : WebUIBasePage
  {
    /// <summary>
    /// Pixel height of one list row; multiplied by the configured row count to size both the window
    /// and the table.
    /// </summary>
    private const int ListLineHeight = 22;
    private const int WindowWidth = 531;
    private const int WindowHeight = 190;

    private int RowsHeight;
    private int FileListPageSize;
    /// <summary>
    /// Set in OnInit on every request and read by Page_Load, so it must be computed before
    /// Page_Load runs.
    /// </summary>
    private bool UseVisualInterfaceFileListNumberOfRows;

    #region Properties

    public override string PageOptionID
    {
      get
      {
        return "fileMenus";
      }
    }

    #endregion

    #region Page Events

    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);

      this.wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(this.wucFileList1_ControlCommand);

      this.UseVisualInterfaceFileListNumberOfRows = false;
      // The override applies only when a row count is configured, is non-zero and differs from the
      // list's own page size. Example: 10 rows gives RowsHeight 220 and a window of 531 by 410.
      if (this.CurrentSession.TerminalConfiguration.VisualInterface != null && this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != this.wucFileList1.iPageSize)
      {
        this.UseVisualInterfaceFileListNumberOfRows = true;
        this.RowsHeight = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
        if (!this.IsPostBack)
        {
          // Resized only on the first load, so postbacks leave the window size as it is.
          this.Window.Resize(WindowWidth, WindowHeight + this.RowsHeight, true);          
        }
      }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      this.wucMessagePanel1.ClearMessage();

      if (!this.IsPostBack)
      {
        //Inicia lista de ficheiros
        this.wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
        this.wucFileList1.AddField("Designation", Resource.GetString("MenuDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
        this.wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveMenus"), "FileListOnlyActiveMenus", "IsActive=true", true);

        // Starts from the control's default page size and replaces it only when the configured row
        // count applies.
        FileListPageSize = this.wucFileList1.iPageSize;

        if (this.UseVisualInterfaceFileListNumberOfRows)
        {
          FileListPageSize = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
        }

        this.wucFileList1.InitList("Menus", "Designation", "ID", true, true, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), true, true);
      }

      if (this.UseVisualInterfaceFileListNumberOfRows)
      {
        // Also runs on postbacks; the table gets 10 px more than the rows need, for example 230
        // for 10 rows.
        string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", this.RowsHeight + 10);
        ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", script, true);
      }
    }

    private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
    {
      switch (command)
      {
        case wucFileList.eCommandType.Select:
          this.Window.Open("MenuEdit", "|MenuEditTitle", "MFiles/MenuEdit.aspx?id=" + ItemID, 500, 300);
          break;
        case wucFileList.eCommandType.Clone:
          this.Window.Open("MenuEdit", "|MenuCloneTitle", "MFiles/MenuEdit.aspx?cloneid=" + ItemID, 500, 300);
          break;
        case wucFileList.eCommandType.Insert:
          this.Window.Open("MenuEdit", "|MenuInsertTitle", "MFiles/MenuEdit.aspx", 500, 300);
          break;
        case wucFileList.eCommandType.Delete:
          this.RemoveMenu(Convert.ToInt32(ItemID));
          break;
        case wucFileList.eCommandType.Exit:
          this.Window.Close();
          break;
        default:
          this.wucMessagePanel1.ClearMessage();
          break;
      }

      // Returns true for every command, including ones that fall through to the default case.
      return true;
    }

    #endregion

    #region Private Methods

    private void RemoveMenu(int ID)
    {
      try
      {
        // When no menu has this ID, nothing is deleted and no message is shown.
        DorneTia.Menu menuToDelete = (from Menu in this.CompanyDatabase.Menus where Menu.ID == ID select Menu).FirstOrDefault();
        if (menuToDelete != null)
        {
          // apagar ligações à ementa
          this.CompanyDatabase.MenuArticles.DeleteAllOnSubmit(from ma in this.CompanyDatabase.MenuArticles where ma.MenuID == menuToDelete.ID select ma);
          // apagar grupos da ementa
          foreach (MenuArticleGroup ag in from mai in this.CompanyDatabase.MenuArticleGroups where mai.MenuID == menuToDelete.ID select mai)
          {
            // apagar idiomas do grupo de artigos da ementa
            this.CompanyDatabase.MenuArticleGroupIdioms.DeleteAllOnSubmit(from mai in this.CompanyDatabase.MenuArticleGroupIdioms where mai.MenuArticleGroupID == ag.ID select mai);
            this.CompanyDatabase.MenuArticleGroups.DeleteOnSubmit(ag);
          }
          // apagar idiomas da ementa
          this.CompanyDatabase.MenuIdioms.DeleteAllOnSubmit(from mi in this.CompanyDatabase.MenuIdioms where mi.MenuID == menuToDelete.ID select mi);
          this.CompanyDatabase.Menus.DeleteOnSubmit(menuToDelete);

          // All deletions queued above, the child rows and the menu itself, are sent in this one
          // call, and the list is refreshed only if it succeeds.
          this.CompanyDatabase.SubmitChanges();
          this.wucFileList1.UpdateFileList(false);
        }
      }
      catch (Exception e)
      {
        bool LogError = true;

        string message = Resource.GetString("MenuErrorRemoving");

        if (e is System.Data.SqlClient.SqlException)
        {
          // SQL error number 547 gets the in-use message and is not logged; any other failure gets
          // the generic message and is logged as a fatal error.
          if (((System.Data.SqlClient.SqlException)e).Number.Equals(547))
          {
            message = Resource.GetString("MenuErrorRemovingInUse");
            LogError = false;
          }
        }

        if (LogError)
        {
          this.LogTools.Add(LogTools.eType.FatalError, e.Message, Global.GetFormatedException(e, this.Request));
        }

        this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message);
      }
    }

    #endregion
  }
}
