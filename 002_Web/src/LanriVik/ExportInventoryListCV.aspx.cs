/*
 * Cape Verde variant of the inventory export log list, under its own page option id. It uses the
 * same file-list grid over viewInventoryExportLogs, but has no export format column and includes
 * NoContent among the result values. The first load builds the columns and an optional delete
 * button. RowDataBound checks each row's export file on disk and either writes a download link or
 * marks the file unavailable. wucFileList1_ControlCommand opens the linked event log on selection
 * and the shared delete page on the delete button.
 */
using DorneTia;
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using System.Threading;
using System.Web.Routing;
using System.Web.Security;
using System.Web.SessionState;
using Web.WebUserControls;

namespace Web.LanriVik
{
  public partial class ExportInventoryListCV : WebUIBasePage
  {
    /// <summary>
    /// Position of the download column. This page has no ExportFormat column, so Filename
    /// lands at index 8; this must be kept in step with the AddField order below.
    /// </summary>
    private enum eColumn
    {
      /// <summary>
      /// Only RowDataBound reads this value, when it writes the link cell.
      /// </summary>
      InventoryFileDownload = 8
    }

    #region Properties
    /// <summary>
    /// This fixed id matches the one ExportInventoryDelete switches to for Cape Verde companies.
    /// </summary>
    public override string PageOptionID
    {
        get { return "utilsExportInventoryLogCV"; }
    }
    #endregion
    #region EventHandling
    protected override void OnInit (EventArgs e)
    {
      // The handler is attached after base initialisation and on every request, because event
      // wiring on the page object does not persist between requests.
      base.OnInit (e);
      this.wucFileList1.OnCommand += new Func<WebUserControls.wucFileList.eCommandType, string, bool> (this.wucFileList1_ControlCommand);
    }

    protected void Page_Load (object sender, EventArgs e)
    {
      if (!this.IsPostBack)
      {
        if (this.PageOptionAccess.CanDelete)
        {
          // The button is added only on the first load and only for users with delete rights. Its
          // id "ExportInventoryLogDelete" is the value the command handler matches.
          this.wucFileList1.AddExtraButton (Resource.GetString ("MenuUtilsExportInventoryLogDelete"), "ExportInventoryLogDelete", new Unit (110, UnitType.Pixel), 1, WebUserControls.wucFileList.eExtraButtonAlign.Left);
        }

        // The Filename column has no header or bound text and is drawn in RowDataBound through
        // CellDrawEvent.
        WebUserControls.cListField field10 = new WebUserControls.cListField { HeaderText = "", DataField = "Filename", Sortable = false, CellDrawEvent = true, FieldType = typeof(string), Bounded = false, InFilter = false, HAlign = HorizontalAlign.Center, Width = new Unit (20, UnitType.Pixel) };
        // The result column maps each stored byte value to resource text and can be filtered on.
        // Unlike the general list, it includes NoContent.
        WebUserControls.cListField field5 = new WebUserControls.cListField { DataField = "ExportResult", HeaderText = Resource.GetString("InventoryExportResult"), Sortable = false, FieldType = typeof (byte), InFilter = true, Width = Unit.Empty, Visible = true, EnumItems = new ListItemCollection { new ListItem (Resource.GetString("InventoryExportResultUndefined"), ((byte)eInventoryExportResult.Undefined).ToString()), new ListItem (Resource.GetString ("InventoryExportResultAllOk"), ((byte) eInventoryExportResult.AllOk).ToString ()), new ListItem (Resource.GetString ("InventoryExportResultErrorCreatingExportDirectory"), ((byte) eInventoryExportResult.ErrorCreatingExportDirectory).ToString ()), new ListItem (Resource.GetString ("InventoryExportResultErrorCreatingFile"), ((byte) eInventoryExportResult.ErrorCreatingFile).ToString ()), new ListItem (Resource.GetString ("InventoryExportResultErrorValidatingAgainstSchema"), ((byte) eInventoryExportResult.ErrorValidatingAgainstSchema).ToString ()), new ListItem (Resource.GetString ("InventoryExportResultCanceledByUser"), ((byte) eInventoryExportResult.CanceledByUser).ToString ()), new ListItem (Resource.GetString ("InventoryExportResultException"), ((byte) eInventoryExportResult.Exception).ToString ()), new ListItem (Resource.GetString ("InventoryExportResultNoContent"), ((byte) eInventoryExportResult.NoContent).ToString ()) } };
        // This hidden key column is read back by RowDataBound through DataBinder.Eval to load the
        // full entry.
        this.wucFileList1.AddField (new WebUserControls.cListField { DataField = "ID", Visible = false, FieldType = typeof (int) });
        this.wucFileList1.AddField ("ApplicationDate", Resource.GetString ("InventoryExportLogApplicationDate"), true, new Unit (125, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof (DateTime), true);
        this.wucFileList1.AddField ("FiscalYear", Resource.GetString ("InventoryExportFiscalYear"), true, new Unit (65, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof (int), true);
        this.wucFileList1.AddField ("EndDate", Resource.GetString ("InventoryExportEndDate"), true, new Unit (70, UnitType.Pixel), HorizontalAlign.Center, "{0:" + Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof (DateTime), true);
        this.wucFileList1.AddField ("WarehouseFromCode", Resource.GetString ("InventoryExportLogWarehouseFromCode"), true, new Unit (75, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof (int), true);
        this.wucFileList1.AddField ("WarehouseToCode", Resource.GetString ("InventoryExportLogWarehouseToCode"), true, new Unit (75, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof (int), true);
        // No format column comes before the result here, so Filename sits one position earlier
        // than on the general list, and eColumn is one lower to match.
        this.wucFileList1.AddField (field5);
        this.wucFileList1.AddField (field10);
        this.wucFileList1.AddField ("UserLogin", Resource.GetString ("InventoryExportLogUserLogin"), true, new Unit (100, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof (string), true);
        this.wucFileList1.AddField ("TerminalConfigurationCode", Resource.GetString ("InventoryExportLogTerminalConfigurationCode"), true, new Unit (60, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof (int), true);
        this.wucFileList1.InitList ("viewInventoryExportLogs", "ApplicationDate", "ID", false, false, false, null, 10, new Unit (100, UnitType.Percentage), false, true);
      }

      // Reattached on every request so rows bound on postbacks get their links too.
      this.wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs> (RowDataBound);
    }

    private void RowDataBound (object sender, GridViewRowEventArgs e)
    {
      // Loads the entry for the row's ID; First throws if none matches.
      InventoryExportLog item = this.CompanyDatabase.InventoryExportLogs.Where (iel => iel.ID == Convert.ToUInt32 (DataBinder.Eval (e.Row.DataItem, "ID"))).First ();

      // Only entries with a filename that are still flagged available touch the disk.
      if (!string.IsNullOrEmpty (item.Filename) && item.IsFileAvailable)
      {
        // The path is the company's stock export folder, then a fiscal-year subfolder padded to
        // four digits (year 12 gives "0012"), then the file name.
        if (File.Exists (PathTools.GetDynamicContentDiskPath (PathTools.eContentType.ExportsStock, this.CurrentSession.Company.Number, new string[] { string.Format ("{0:0000}", item.FiscalYear) }, item.Filename, true)))
        {
          // The link opens the download page in a new tab, passing the download type and entry ID.
          // The file name serves only as the tooltip, and the icon comes from the session style's
          // images path.
          e.Row.Cells[(int)eColumn.InventoryFileDownload].Text = string.Format ("<a href='{0}' target='_blank' title='{2}'><img src='{1}download.png' border='0' /></a>",
          string.Format ("{0}?type={1}&ID={2}", this.CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.Inventory, item.ID), this.CurrentSession.Style.ImagesPath, item.Filename);
        }
        else
        {
          // Once the cleared flag is saved, later loads skip the file check for this entry and
          // show no link, even if the file reappears.
          item.IsFileAvailable = false;
          this.CompanyDatabase.SubmitChanges ();
        }
      }
    }      

    /// <summary>
    /// Returns true for every command.
    /// </summary>
    private bool wucFileList1_ControlCommand (WebUserControls.wucFileList.eCommandType command, string ItemID)
    {
      switch (command)
      {
        case WebUserControls.wucFileList.eCommandType.Select:
          // Selection opens the event log editor only for users with edit rights, and only when
          // the entry has a linked EventLogID.
          if (this.PageOptionAccess.CanEdit)
          {
            InventoryExportLog iel = this.CompanyDatabase.InventoryExportLogs.Where (l => l.ID == Convert.ToInt32(ItemID)).FirstOrDefault (); 
            // case where milenex_logs don't have what the export file contains
            if (iel != null && iel.EventLogID != null)
            {
              this.Window.Open ("EventViewerEdit", "|EventLogEditTitle", "LanriVik/EventLogEdit.aspx?id=" + iel.EventLogID, 600, 400);
            }
          }
          break;

        case WebUserControls.wucFileList.eCommandType.ExtraButton:
          if (ItemID == "ExportInventoryLogDelete")
          {
            if (this.PageOptionAccess.CanDelete)
            {
              // Opens the same delete page as the general list, modal and draggable. That page
              // checks the company country itself and hides its format filter.
              this.Window.Open ("ExportInventoryLogDelete", "|MenuUtilsExportInventoryLogDeleteTitle", string.Format("{0}ExportInventoryDelete.aspx{1}", this.CurrentSession.Path.HTTP.LanriVik, this.GetPageOperationURLParameters ("?")), 350, 160, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
            }
          }

          // The refresh runs after any extra-button command.
          this.wucFileList1.UpdateFileList (false);
          break;

        default:
          // Other commands only clear the message panel.
          this.wucMessagePanel1.ClearMessage ();
          break;
      }
      return true;
    }
    #endregion
  }
}
