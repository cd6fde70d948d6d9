/*
 * Lists cash drawers in the shared file-list control and acts on its commands. OnInit wires the
 * handler and, when the terminal's visual interface requests a row count other than the control's
 * default, flags the page and enlarges the window on the first request. Page_Load defines the ID
 * and Designation columns and an active-only filter once, passes that row count as the page size,
 * and on every request sends a table-height script. Select, clone and insert open
 * PeripheralsCashDrawerEdit; delete runs RemoveCashDrawer here.
 */
using System;
using System.Linq;
using DorneTia;
using WUC = Web.WebUserControls;

namespace Web.MFiles {
    public partial class PeripheralsCashDrawerFileList : WebUIBasePage {

        /// <summary>
        /// Row height in pixels; RowsHeight is the configured row count times this.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        /// <summary>
        /// Base height; the rows' height is added to it when the custom count applies.
        /// </summary>
        private const int WindowHeight = 190;

        private int RowsHeight;
        private int FileListPageSize;
        /// <summary>
        /// Set in OnInit on every request, before Page_Load reads it.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;

        public override string PageOptionID { get { return "filePeripheralsCashDrawers"; } }

        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            this.wucFileList1.OnCommand += this.wucFileList1_ControlCommand;

            this.UseVisualInterfaceFileListNumberOfRows = false;

            var visualInterface = this.CurrentSession.TerminalConfiguration.VisualInterface;

            // Zero, or the same count as iPageSize, keeps the defaults. For 12 rows, RowsHeight is
            // 264 and the window becomes 531 by 454, resized only on the first request.
            if (visualInterface != null && visualInterface.FileListNumberOfRows != 0 && visualInterface.FileListNumberOfRows != this.wucFileList1.iPageSize) {
                this.UseVisualInterfaceFileListNumberOfRows = true;
                this.RowsHeight = visualInterface.FileListNumberOfRows * ListLineHeight;

                if (this.IsPostBack == false) {
                    this.Window.Resize(WindowWidth, WindowHeight + this.RowsHeight, true);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e) {
            this.wucMessagePanel1.ClearMessage();

            // Columns, filter and list setup happen once; postbacks rely on the control keeping
            // them.
            if (this.IsPostBack == false) {
                // The hidden ID column provides the ItemID that the command handler receives.
                this.wucFileList1.AddField(new WUC.cListField { DataField = "ID", Visible = false, FieldType = typeof(System.Int32) });

                this.wucFileList1.AddField(
                    "Designation",
                    Resource.GetString("PeripheralsCashDrawersDesignation"),
                    true,
                    new System.Web.UI.WebControls.Unit(),
                    System.Web.UI.WebControls.HorizontalAlign.Left,
                    "",
                    "",
                    true,
                    typeof(System.String),
                    true);

                // Optional filter showing only rows with IsActive true.
                this.wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActivePeripheralsCashDrawers"), "FileListOnlyActivePeripheralsCashDrawers", "IsActive=true", true);

                this.FileListPageSize = this.wucFileList1.iPageSize;

                if (this.UseVisualInterfaceFileListNumberOfRows) {
                    this.FileListPageSize = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                // Insert and delete rights from the page option decide which list actions appear;
                // the page size is the custom row count when that applies.
                this.wucFileList1.InitList("CashDrawers", "Designation", "ID", this.PageOptionAccess.CanInsert, this.PageOptionAccess.CanDelete, true, null, this.FileListPageSize, new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage), this.PageOptionAccess.CanInsert, true);
            }

            // Sent on every request so postbacks keep the height; for 12 rows the table is set to
            // 264 + 10 = 274.
            if (this.UseVisualInterfaceFileListNumberOfRows) {
                string resizeScript = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", this.RowsHeight + 10);
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", resizeScript, true);
            }
        }

        private bool wucFileList1_ControlCommand(WUC.wucFileList.eCommandType command, string ItemID) {
            switch (command) {
                case WUC.wucFileList.eCommandType.Select:
                    // The edit window is a fixed 520 by 160 for select, clone and insert.
                    this.Window.Open("PeripheralsCashDrawerEdit", "|PeripheralsCashDrawerEditTitle", "MFiles/PeripheralsCashDrawerEdit.aspx?id=" + ItemID, 520, 160);
                    break;
                case WUC.wucFileList.eCommandType.Clone:
                    this.Window.Open("PeripheralsCashDrawerEdit", "|PeripheralsCashDrawerCloneTitle", "MFiles/PeripheralsCashDrawerEdit.aspx?cloneid=" + ItemID, 520, 160);
                    break;
                case WUC.wucFileList.eCommandType.Insert:
                    this.Window.Open("PeripheralsCashDrawerEdit", "|PeripheralsCashDrawerInsertTitle", "MFiles/PeripheralsCashDrawerEdit.aspx", 520, 160);
                    break;
                case WUC.wucFileList.eCommandType.Delete:
                    // ItemID is parsed to an int before the delete.
                    this.RemoveCashDrawer(System.Convert.ToInt32(ItemID));
                    break;
                case WUC.wucFileList.eCommandType.Exit:
                    this.Window.Close();
                    break;
                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }
            // True is returned for every command.
            return true;
        }

        /// <summary>
        /// Deletes the cash drawer with this ID and refreshes the list; an ID with no row leaves
        /// everything unchanged.
        /// </summary>
        private void RemoveCashDrawer(int ID) {
            try {
                var c = from t in this.CompanyDatabase.CashDrawers
                        where t.ID == ID
                        select t;

                if (c.Any() == true) {
                    this.CompanyDatabase.CashDrawers.DeleteOnSubmit(c.First());
                    this.CompanyDatabase.SubmitChanges();
                    this.wucFileList1.UpdateFileList(false);
                }
            } catch (System.Exception x) {
                bool isFatalError = true;
                string errorMsg = Resource.GetString("PeripheralsCashDrawerErrorRemoving");

                if (x is System.Data.SqlClient.SqlException) {
                    // Error 547 is SQL Server's constraint conflict, such as a drawer still
                    // referenced elsewhere. It shows the in-use text unlogged, while other errors
                    // are logged as fatal.
                    if (((System.Data.SqlClient.SqlException)x).Number.Equals(547)) {
                        errorMsg = Resource.GetString("PeripheralsCashDrawerErrorRemovingInUse");
                        isFatalError = false;
                    }
                }

                if (isFatalError) {
                    this.LogTools.Add(LogTools.eType.FatalError, x.Message, Global.GetFormatedException(x, this.Request));
                }

                this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMsg, false);
            }
        }
    }
}
