/*
 * Lists periodicities in the shared file-list control and acts on its commands. OnInit wires the
 * handler and, when the terminal's visual interface sets a row count different from the control's
 * default page size, flags the page and enlarges the window on the first request. Page_Load adds
 * the hidden ID and the Designation column once, sets the page size from that row count, and on
 * every request sends a script that fixes the table height. Select, clone and insert open
 * PeriodicityEdit; delete is done here by RemovePeriodicity.
 */
using System;
using System.Linq;
using DorneTia;
using WUC = Web.WebUserControls;

namespace Web.MFiles {
    public partial class PeriodicityFileList : WebUIBasePage {

        /// <summary>
        /// Pixel height per row; the configured row count times this gives RowsHeight.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        /// <summary>
        /// Base window height; the rows' height is added to it when the custom count applies.
        /// </summary>
        private const int WindowHeight = 190;

        private int RowsHeight;
        private int FileListPageSize;
        /// <summary>
        /// Computed in OnInit on every request, before Page_Load uses it.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;

        public override string PageOptionID { get { return "filePeriodicity"; } }

        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            this.wucFileList1.OnCommand += this.wucFileList1_ControlCommand;

            this.UseVisualInterfaceFileListNumberOfRows = false;

            var visualInterface = this.CurrentSession.TerminalConfiguration.VisualInterface;

            // Skips custom sizing for a zero count or one equal to iPageSize. For 8 rows,
            // RowsHeight is 176 and the window becomes 531 by 366, applied on the first request
            // only.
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

            // Setup runs only on the first request; postbacks rely on the control keeping it.
            if (this.IsPostBack == false) {
                // The hidden ID column supplies the ItemID passed to the command handler.
                this.wucFileList1.AddField(new WUC.cListField { DataField = "ID", Visible = false, FieldType = typeof(System.Int32) });

                this.wucFileList1.AddField(
                    "Designation",
                    Resource.GetString("PeriodicityDesignation"),
                    true,
                    new System.Web.UI.WebControls.Unit(),
                    System.Web.UI.WebControls.HorizontalAlign.Left,
                    "",
                    "",
                    true,
                    typeof(System.String),
                    true);

                // The control's default page size, replaced by the configured row count when that
                // applies.
                this.FileListPageSize = this.wucFileList1.iPageSize;

                if (this.UseVisualInterfaceFileListNumberOfRows) {
                    this.FileListPageSize = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                // The page option's insert and delete rights decide which list actions are
                // offered.
                this.wucFileList1.InitList("Periodicities", "Designation", "ID", this.PageOptionAccess.CanInsert, this.PageOptionAccess.CanDelete, true, null, this.FileListPageSize, new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage), this.PageOptionAccess.CanInsert, true);
            }

            // Re-sent on each request so the height survives postbacks; for 8 rows the table gets
            // 176 + 10 = 186.
            if (this.UseVisualInterfaceFileListNumberOfRows) {
                string resizeScript = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", this.RowsHeight + 10);
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", resizeScript, true);
            }
        }

        private bool wucFileList1_ControlCommand(WUC.wucFileList.eCommandType command, string ItemID) {
            switch (command) {
                case WUC.wucFileList.eCommandType.Select:
                    // The edit window has a fixed size of 360 by 135 for select, clone and insert.
                    this.Window.Open("PeriodicityEdit", "|PeriodicityEditTitle", "MFiles/PeriodicityEdit.aspx?id=" + ItemID, 360, 135);
                    break;
                case WUC.wucFileList.eCommandType.Clone:
                    this.Window.Open("PeriodicityEdit", "|PeriodicityCloneTitle", "MFiles/PeriodicityEdit.aspx?cloneid=" + ItemID, 360, 135);
                    break;
                case WUC.wucFileList.eCommandType.Insert:
                    this.Window.Open("PeriodicityEdit", "|PeriodicityInsertTitle", "MFiles/PeriodicityEdit.aspx", 360, 135);
                    break;
                case WUC.wucFileList.eCommandType.Delete:
                    // The ID from the hidden column is parsed to an int for removal.
                    this.RemovePeriodicity(System.Convert.ToInt32(ItemID));
                    break;
                case WUC.wucFileList.eCommandType.Exit:
                    this.Window.Close();
                    break;
                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }
            // Returns true whatever the command.
            return true;
        }

        /// <summary>
        /// Deletes the matching periodicity and refreshes the list. A missing ID does nothing.
        /// </summary>
        private void RemovePeriodicity(int ID) {
            try {
                var p = from t in this.CompanyDatabase.Periodicities
                        where t.ID == ID
                        select t;

                if (p.Any() == true) {
                    this.CompanyDatabase.Periodicities.DeleteOnSubmit(p.First());
                    this.CompanyDatabase.SubmitChanges();
                    this.wucFileList1.UpdateFileList(false);
                }
            } catch (System.Exception x) {
                bool isFatalError = true;
                string errorMsg = Resource.GetString("PeriodicityErrorRemoving");

                if (x is System.Data.SqlClient.SqlException) {
                    // Error 547 is SQL Server's constraint conflict, such as a periodicity still
                    // in use; it shows the in-use text without logging. Any other error is logged
                    // as fatal.
                    if (((System.Data.SqlClient.SqlException)x).Number.Equals(547)) {
                        errorMsg = Resource.GetString("PeriodicityErrorRemovingInUse");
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
