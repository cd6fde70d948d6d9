/*
 * Lists inventory headers from ViewInventoryLists, newest first, and handles the list's commands.
 * Select opens the editor, Insert opens InventoryInsert, Delete removes an inventory after checks,
 * and Exit closes the window. OnInit enlarges the window when the terminal's visual interface asks
 * for a different number of rows; Page_Load sets the list's page size and table height to match.
 * When stock is not accounted, the page shows an error and closes before the list is set up. Each
 * bound row is checked against InventoryHeaders. An automatically created inventory gets an extra
 * style and a status text added to its designation cell.
 */
using DorneTia;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web;
using Web.BusinessFunctions;
using Web.WebUserControls;
using System.Linq;
using System.Data;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MTransactions
{
    public partial class InventoryList : WebUIBasePage
    {
        public override string PageOptionID => "transactionInventory";

        private class eColumn
        {
	        public const int Designation = 4;
	    }

        #region Initialization

        /// <summary>
        /// The window grows by rows × ListLineHeight. For example, 15 rows add 330 px, giving a
        /// 600×520 window.
        /// </summary>
        const int ListLineHeight = 22;
        const int WindowWidth = 600;
        const int WindowHeight = 190;
        int RowsHeight;
        int FileListPageSize;
        /// <summary>
        /// Set in OnInit on every request, so Page_Load can rely on it for both the page size and
        /// the resize script.
        /// </summary>
        bool UseVisualInterfaceFileListNumberOfRows;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += wucFileList1_ControlCommand;
            wucFileList1.OnRowDataBound += RowDataBound;

            UseVisualInterfaceFileListNumberOfRows = false;
            // Only a visual interface with a nonzero row count that differs from the list's
            // default page size changes the sizing.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;

                // Computed on every request, because the resize script in Page_Load needs it on
                // postbacks too; the window itself is resized only on the first request.
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                if (!IsPostBack)
                {
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared at the start of each request, so a message from an earlier delete does not
            // stay on screen.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Without stock accounting, the list is never set up; an error box is shown and
                // the window closes.
                if (!generalConfiguration.AccountStock)
                {
                    MessageBox.Show(this, "InventoryNotAvailable", "", Resource.GetString("InventoryNotAvailableNotAccountingStock"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error, false, "");
                    Window.Close();
                    return;
                }

                // The hidden ID column is the list's key in InitList and the value RowDataBound
                // reads from each row.
                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                // The date format is built from the current culture's short date pattern. For
                // example, a dd/MM/yyyy culture gives "{0:dd/MM/yyyy}".
                wucFileList1.AddField("InventoryDate", Resource.GetString("InventoryListInventoryDateHeader"), true, new Unit(130, UnitType.Pixel), HorizontalAlign.Center, "{0:" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof(DateTime), true);
                wucFileList1.AddField("WarehouseCode", Resource.GetString("InventoryListWarehouseCodeHeader"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(int), true);
                wucFileList1.AddField("WarehouseDesignation", Resource.GetString("InventoryListWarehouseDesignationHeader"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);

                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                // Sorted by InventoryDate descending. Delete and Insert are allowed only when
                // PageOptionAccess permits them.
                wucFileList1.InitList("ViewInventoryLists", "InventoryDate desc", "ID", false, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
            }

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // The table height is the rows height plus 10. For example, 330 gives 340. The
                // script is registered on every request so postbacks keep the size.
                string resizeScript = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", resizeScript, true);
            }
        }

        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Each bound row runs its own header query, and in-progress automatic inventories run
            // an extra queue query. Rows from inventories not created automatically are left
            // unchanged.
            InventoryHeader inventoryHeader = CompanyDatabase.InventoryHeaders.SingleOrDefault(ih => ih.ID == Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "ID")));
            if (inventoryHeader != null && inventoryHeader.CreatedAutomatically)
            {
                e.Row.CssClass += " cAutomaticProcessed";
                // The mouse-out handler restores the full class list, including
                // cAutomaticProcessed, so the marker survives the hover highlight.
                e.Row.Attributes["onmouseout"] = "FileListHighLight(this, false, '" + e.Row.CssClass + "');";

                string status = "";
                switch ((eInventoryStatus)inventoryHeader.Status)
                {
                    case eInventoryStatus.Initialized:
                    case eInventoryStatus.GettingArticles:
                    case eInventoryStatus.Processing:
                        // Without a queue entry, the status stays empty and nothing is added to
                        // the row. Initialized shares the Processing text.
                        var queueItem = CompanyDatabase.AutomaticInventoryQueues.SingleOrDefault(aiq => aiq.InventoryHeaderID == inventoryHeader.ID);
                        if (queueItem != null)
                        {
                            if (inventoryHeader.Status == eInventoryStatus.GettingArticles.AsByte())
                            {
                                // The queue's Completed value is shown as a formatted percentage
                                // inside the status text.
                                status = Resource.GetFormatedString("AutomaticInventoryStatusGettingArticles", Global.GetFormatedPercentage(queueItem.Completed));
                            }
                            else
                            {
                                status = Resource.GetFormatedString("AutomaticInventoryStatusProcessing", Global.GetFormatedPercentage(queueItem.Completed));
                            }
                        }
                        break;
                    case eInventoryStatus.Canceled:
                        status = Resource.GetString("AutomaticInventoryStatusCanceled");
                        break;
                    case eInventoryStatus.FinishedIncomplete:
                        status = Resource.GetString("AutomaticInventoryStatusFinishedIncomplete");
                        break;
                }
                if (!string.IsNullOrEmpty(status))
                {
                    // The status is added in parentheses after the existing text of the cell at
                    // index 4.
                    TableCell designationCell = e.Row.Cells[4];
                    designationCell.Text += $" ({status})";
                }
            }
        }

        #endregion Initialization

        #region Logic

        /// <summary>
        /// Always returns true, whatever the command and whether or not the selected inventory was
        /// found.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:

                    // Reads the view for the window title. An ID with no matching row opens
                    // nothing.
                    ViewInventoryList Inventory = CompanyDatabase.ViewInventoryLists.Where(i => i.ID == Convert.ToInt32(ItemID)).SingleOrDefault();

                    if (Inventory != null)
                    {
                        Window.Open("InventoryEdit", Resource.GetFormatedString("InventoryEditTitle", Inventory.InventoryDate.ToShortDateString(), Inventory.WarehouseDesignation), string.Format("{0}InventoryEdit.aspx?id={1}", CurrentSession.Path.HTTP.MTransactions, ItemID), InventoryEdit.GetInventoryWindowWidth(CurrentSession.TerminalConfiguration.VisualInterface), InventoryEdit.GetInventoryWindowHeight(CurrentSession.TerminalConfiguration.VisualInterface));
                    }

                    break;

                case wucFileList.eCommandType.Insert:
                    {
                        // The insert window has a fixed 390×175 size.
                        Window.Open("InventoryInsert", "|InventoryInsertTitle", "MTransactions/InventoryInsert.aspx", 390, 175);
                        break;
                    }

                case wucFileList.eCommandType.Delete:
                    {
                        RemoveInventory(Convert.ToInt32(ItemID));
                        break;
                    }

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
        /// Removes inventory header
        /// </summary>
        /// <param name="ID">Inventory Header ID</param>
        private void RemoveInventory(int ID)
        {
            BFInventory bfInventory = new BFInventory(CompanyDatabase, generalConfiguration);

            try
            {
                // Single throws if the header no longer exists. The catch below then logs the
                // error and shows the generic removal error.
                InventoryHeader inventoryHeader = CompanyDatabase.InventoryHeaders.Where(ih => ih.ID == ID).Single();

                // Removal goes ahead only when no later inventory exists for the same warehouse,
                // so inventories can be removed only from the newest backwards.
                if (!bfInventory.IsThereAnInventoryAfter(inventoryHeader.InventoryDate, inventoryHeader.WarehouseID, null))
                {
                    // Only the ProcessingAutomatically result shows a message; any other result of
                    // Remove is silent.
                    if (bfInventory.Remove(ID) == BFInventory.eRemoveInventoryResult.ProcessingAutomatically)
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryCantBeRemovedWhileProcessingAutomatically"), false);
                    };
                }
                else
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryCantBeRemovedSinceItsNotTheLast"), false);
                }

                // The list is refreshed after both the removed and the refused cases.
                wucFileList1.UpdateFileList(false);
            }
            catch (Exception exc)
            {
                bool Log = true;
                string ErrorMessage = Resource.GetString("InventoryErrorRemoving");
                if (exc is SqlException)
                {
                    // SQL Server error 547 is a constraint conflict. It is shown as "in use" and
                    // not logged; any other failure is logged with the generic removal error.
                    if (((SqlException)exc).Number.Equals(547))
                    {
                        ErrorMessage = Resource.GetString("InventoryErrorRemovingInUse");
                        Log = false;
                    }
                }

                if (Log)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc, Request));
                }

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), ErrorMessage, false);
            }
        }

        #endregion Logic
    }
}
