/*
 * Lists payment types in the shared file-list control and acts on its commands. OnInit wires the
 * command handler and checks whether the terminal's visual interface asks for a row count
 * different from the control's default; if it does, it sets a flag and enlarges the window.
 * Page_Load defines the columns and the active-only filter once and uses that row count as the
 * page size. It also sends a script that sizes the table on every request. Select, clone and
 * insert open PaymentTypeEdit in a child window, while delete runs RemovePaymentType here and
 * reports any failure in the message panel.
 */
using System;
using System.Linq;
using DorneTia;
using CT = Web.CertificationTools;
using WUC = Web.WebUserControls;

namespace Web.MFiles {
    public partial class PaymentTypeFileList : WebUIBasePage {

        /// <summary>
        /// Pixel height of one list row; RowsHeight is the configured row count times this.
        /// </summary>
        private const int ListLineHeight = 22;
        /// <summary>
        /// Base window size, before the height of the extra rows is added; used only when the
        /// custom row count applies.
        /// </summary>
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;

        /// <summary>
        /// Set in OnInit only when the custom row count applies; for example, 10 rows give 10 * 22
        /// = 220.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;
        /// <summary>
        /// Reset in OnInit on every request, so it is ready before Page_Load reads it.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;

        public override string PageOptionID { get { return "filePaymentTypes"; } }

        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            this.wucFileList1.OnCommand += this.wucFileList1_ControlCommand;

            this.UseVisualInterfaceFileListNumberOfRows = false;

            var visualInterface = this.CurrentSession.TerminalConfiguration.VisualInterface;

            // A zero row count, or one equal to the control's own page size, keeps the defaults.
            // With 10 rows the window becomes 531 by 190 + 220 = 410. The resize runs only on the
            // first request, not on postbacks.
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

            // Columns, filter and list setup run once; later postbacks rely on the control keeping
            // them.
            if (this.IsPostBack == false) {
                // This hidden ID column holds the key that the command handler receives as ItemID.
                this.wucFileList1.AddField(new WUC.cListField { DataField = "ID", Visible = false, FieldType = typeof(System.Int32) });

                this.wucFileList1.AddField(
                    "Designation",
                    Resource.GetString("PaymentTypeDesignation"),
                    true,
                    new System.Web.UI.WebControls.Unit(),
                    System.Web.UI.WebControls.HorizontalAlign.Left,
                    "",
                    "",
                    true,
                    typeof(System.String),
                    true);

                // Optional filter that limits the list to rows where IsActive is true.
                this.wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActivePaymentTypes"), "FileListOnlyActivePaymentTypes", "IsActive=true", true);

                this.FileListPageSize = this.wucFileList1.iPageSize;

                if (this.UseVisualInterfaceFileListNumberOfRows) {
                    this.FileListPageSize = this.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                // The page option's insert and delete rights decide which actions the list offers.
                // The page size is the custom row count when one applies, otherwise the control's
                // default.
                this.wucFileList1.InitList("PaymentTypes", "Designation", "ID", this.PageOptionAccess.CanInsert, this.PageOptionAccess.CanDelete, true, null, this.FileListPageSize, new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage), this.PageOptionAccess.CanInsert, true);
            }

            // Registered on every request, so the table keeps the custom height after postbacks
            // too: rows height plus 10, e.g. 230 for 10 rows.
            if (this.UseVisualInterfaceFileListNumberOfRows) {
                string resizeScript = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", this.RowsHeight + 10);
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", resizeScript, true);
            }
        }

        private bool wucFileList1_ControlCommand(WUC.wucFileList.eCommandType command, string ItemID) {
            // The edit window is 380 high, or 400 when the company's certification country is Cape
            // Verde.
            int EditWindowHeight = 380;

            if (this.CurrentSession.CompanyCertificationCountry == CT.eCertificationCountry.CapeVerde) {
                EditWindowHeight += 20;
            }

            switch (command) {
                case WUC.wucFileList.eCommandType.Select:
                    this.Window.Open("PaymentTypeEdit", "|PaymentTypeEditTitle", "MFiles/PaymentTypeEdit.aspx?id=" + ItemID.ToString(), 650, EditWindowHeight);
                    break;
                case WUC.wucFileList.eCommandType.Clone:
                    this.Window.Open("PaymentTypeEdit", "|PaymentTypeCloneTitle", "MFiles/PaymentTypeEdit.aspx?cloneid=" + ItemID.ToString(), 650, EditWindowHeight);
                    break;
                case WUC.wucFileList.eCommandType.Insert:
                    this.Window.Open("PaymentTypeEdit", "|PaymentTypeInsertTitle", "MFiles/PaymentTypeEdit.aspx", 650, EditWindowHeight);
                    break;
                case WUC.wucFileList.eCommandType.Delete:
                    // ItemID is the value of the hidden ID column, parsed to an int for the
                    // delete.
                    this.RemovePaymentType(System.Convert.ToInt32(ItemID));
                    break;
                case WUC.wucFileList.eCommandType.Exit:
                    this.Window.Close();
                    break;
                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }
            // Every command returns true.
            return true;
        }

        /// <summary>
        /// Looks up the payment type by ID and deletes it. If no row matches, nothing is deleted
        /// and the list is not refreshed.
        /// </summary>
        private void RemovePaymentType(int ID) {
            try {
                var pt = from t in this.CompanyDatabase.PaymentTypes
                         where t.ID == ID
                         select t;

                if (pt.Any() == true) {
                    this.CompanyDatabase.PaymentTypes.DeleteOnSubmit(pt.First());
                    this.CompanyDatabase.SubmitChanges();
                    // The list is refreshed only after a successful delete.
                    this.wucFileList1.UpdateFileList(false);
                }
            } catch (System.Exception x) {
                bool isFatalError = true;
                string errorMsg = Resource.GetString("PaymentTypeErrorRemoving");

                // SQL Server error 547 is a constraint conflict, such as the payment type still
                // being referenced elsewhere. It gets the in-use message and is not logged, while
                // any other error is logged as fatal and gets the generic message.
                if (x is System.Data.SqlClient.SqlException) {
                    if (((System.Data.SqlClient.SqlException)x).Number.Equals(547)) {
                        errorMsg = Resource.GetString("PaymentTypeErrorRemovingInUse");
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
