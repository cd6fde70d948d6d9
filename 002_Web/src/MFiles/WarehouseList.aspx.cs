/*
 * Lists warehouses with code, designation and suffix columns, and routes list commands either to
 * the warehouse edit window or to a delete done on this page. OnInit wires the command callback
 * and decides whether the terminal's configured row count replaces the list's page size. Page_Load
 * builds the columns and the permission flags on the first request and sizes the table on every
 * request. Whether insert and delete are offered also depends on the licence for multiple
 * warehouses and on whether any warehouse exists yet. RemoveWarehouse deletes a row, refreshes the
 * list and shows a message if the database refuses.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using System.Data.SqlClient;
using DorneTia;
using System.Data.Linq;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class WarehouseList : WebUIBasePage
    {
        /// <summary>
        /// Pixels per list row; for example, 8 configured rows give a RowsHeight of 176.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;

        private int RowsHeight;
        private int FileListPageSize;
        /// <summary>
        /// Set in OnInit on each request and read in Page_Load, so its value depends on OnInit
        /// running first.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;

        public override string PageOptionID
        {
            get
            {
                return ("fileWarehouses");
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
            UseVisualInterfaceFileListNumberOfRows = false;
            // The configured row count is used only if a visual interface exists, its count is not
            // zero and it differs from the list's default page size.
            if ((CurrentSession.TerminalConfiguration.VisualInterface != null) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize))
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                if (!this.IsPostBack)
                {
                    // The window is resized once, on the first request. With 8 rows it becomes 531
                    // by 190 + 176 = 366.
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any earlier delete error at the start of each request.
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                
                // Without the multi-warehouse licence option, a user who may insert has both insert
                // and delete turned off as soon as one warehouse exists, so the count never passes
                // one. With no warehouses yet, the first can still be created.
                bool AllowInsert = this.PageOptionAccess.CanInsert;
                // CanInsertOrRemove starts from the delete permission alone and is forced to false
                // only in the single-warehouse case below.
                bool CanInsertOrRemove = this.PageOptionAccess.CanDelete;
                if ((AllowInsert) && (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlWarehouses) == false))
                {
                    if (CompanyDatabase.Warehouses.Any())
                    {
                        AllowInsert = false;
                        CanInsertOrRemove = false;
                    }
                }

                //Adicionar Campos à Lista
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(Int32) });
                // The code column is typed Int32 and right-aligned, and the suffix is centred.
                // Both have fixed pixel widths, while the designation column has no set width.
                wucFileList1.AddField("WarehouseCode", Resource.GetString("WarehouseCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Right, String.Empty, String.Empty, true, typeof(Int32), true);
                wucFileList1.AddField("Designation", Resource.GetString("WarehouseDesignation"), true, Unit.Empty, HorizontalAlign.Left, String.Empty, String.Empty, true, typeof(String), true);
                wucFileList1.AddField("Suffix", Resource.GetString("WarehouseSuffix"), true, new Unit(80, UnitType.Pixel), HorizontalAlign.Center, String.Empty, String.Empty, true, typeof(String), true);

                // Offers a filter limited to warehouses where IsActive is true.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveWarehouses"), "FileListOnlyActiveWarehouses", "IsActive=true", true);

                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }
                // The licence-adjusted flags are passed here instead of the raw permissions, so
                // the single-warehouse limit reaches the list control.
                wucFileList1.InitList("Warehouses", "Designation", "ID", AllowInsert, CanInsertOrRemove, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), AllowInsert);

            }

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // Set outside the IsPostBack check, so the table height is applied again on every
                // request. With 8 rows it becomes 176 + 10 = 186.
                string scriptString = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", scriptString, true);
            }
        }

        private Boolean wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // Select and Clone hand the row ID to WarehouseEdit as id or cloneid. Insert
                    // passes neither.
                    Window.Open("WarehouseEdit", "|WarehouseEditTitle", "MFiles/WarehouseEdit.aspx?id=" + ItemID.ToString(), 490, 195);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("WarehouseEdit", "|WarehouseCloneTitle", "MFiles/WarehouseEdit.aspx?cloneid=" + ItemID.ToString(), 490, 195);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("WarehouseEdit", "|WarehouseInsertTitle", "MFiles/WarehouseEdit.aspx", 490, 195);
                    break;
                case wucFileList.eCommandType.Delete:
                    RemoveWarehouse(System.Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    // Exit takes no action on this page.
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            // Every command reports true back to the list control.
            return (true);
        }

        private void RemoveWarehouse(int ID)
        {
            try
            {
                var WarehouseToRemove = from warehouse in CompanyDatabase.Warehouses where warehouse.ID == ID select warehouse;
                // If no warehouse has this ID, nothing happens and no message is shown.
                if (WarehouseToRemove.Any())
                {
                    CompanyDatabase.Warehouses.DeleteOnSubmit(WarehouseToRemove.First());
                    CompanyDatabase.SubmitChanges();

                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception Ex)
            {
                // Every failure is logged, including the in-use case, before the message is
                // chosen.
                LogTools.Add(LogTools.eType.FatalError, Ex.Message, Global.GetFormatedException(Ex, Request));
                string ErrorMessage = Resource.GetString("WarehouseErrorRemoving");
                if (Ex is SqlException)
                {
                    // Error 547, a SQL Server constraint conflict, is reported as the warehouse
                    // being in use. Any other failure shows the general removal message.
                    if (((SqlException)Ex).Number.Equals(547))
                    {
                        ErrorMessage = Resource.GetString("WarehouseErrorRemovingInUse");
                    }
                }
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), ErrorMessage, false);
            }
        }
    }
}
