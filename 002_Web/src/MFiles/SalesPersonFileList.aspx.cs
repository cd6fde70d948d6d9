/*
 * Shows a paged list of sales persons and turns the list control's commands into actions: select,
 * clone and insert open the SalesPersonEdit page in a child window, delete removes the record
 * here, and exit closes the window. OnInit decides whether the terminal's configured row count
 * should override the control's own page size and, if so, works out the pixel height those rows
 * need. Page_Load defines the columns and initialises the list only on the first request, but on
 * every request it re-sends a script that sizes the list table from that height.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class SalesPersonFileList : WebUIBasePage
    {
        /// <summary>
        /// Pixel height of one list row; multiplied by the configured row count to get RowsHeight.
        /// </summary>
        private const int ListLineHeight = 22;
        /// <summary>
        /// Base window size before rows are added; the height grows by RowsHeight, e.g. 10 rows
        /// give 190 + 220 = 410 pixels.
        /// </summary>
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;

        /// <summary>
        /// These fields are not kept across postbacks, so OnInit recomputes RowsHeight and the flag
        /// on every request, and Page_Load relies on both to emit the sizing script each time.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;


        public override string PageOptionID  {
            get { return "fileSalesPerson"; }            
        }

        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            // Reset first so the flag is false unless every condition below holds.
            UseVisualInterfaceFileListNumberOfRows = false;

            // The override applies only when a visual-interface configuration exists, its row
            // count is non-zero and that count differs from the control's own page size; otherwise
            // the list keeps its defaults and no sizing script is sent.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null &&
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 &&
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize) {
                
                UseVisualInterfaceFileListNumberOfRows = true;
                // Example: 15 rows times 22 gives 330 pixels, used for the window height here and,
                // plus 10, for the table height in Page_Load.
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * SalesPersonFileList.ListLineHeight;

                // The window is resized only on the first request, so postbacks keep whatever size
                // it has.
                if (!IsPostBack) {
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared at the start of every request so a message from an earlier action does not
            // linger.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Hidden integer ID column; InitList names ID as the key field, and the command
                // handler receives its value as ItemID.
                wucFileList1.AddField(new WebUserControls.cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("SalesPersonCode", Resource.GetString("SalesPersonCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), true);
                wucFileList1.AddField("Name", Resource.GetString("SalesPersonName"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveSalesPersons"), "FileListOnlyActiveSalesPersons", "IsActive=true", true);
            
                // Defaults to the control's own page size and is replaced by the configured row
                // count only when OnInit turned the override on.
                FileListPageSize = wucFileList1.iPageSize;

                if (UseVisualInterfaceFileListNumberOfRows) {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                // Insert and delete are offered only as far as the page option's access rights
                // allow, and FileListPageSize sets the rows per page.
                wucFileList1.InitList("SalesPersons", "Name", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);

                
            }

            // Runs on postbacks too, because a registered script block is written only into the
            // response of the request that registers it; for 15 rows the table height becomes 330
            // + 10 = 340.
            if (UseVisualInterfaceFileListNumberOfRows) {
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", script, true);
            }
        }

        /// <summary>
        /// Returns true for every command; Select and Clone pass the row's ID to the edit page as
        /// id or cloneid, while Delete parses it as an integer and removes the record in place.
        /// </summary>
        private bool wucFileList1_ControlCommand(Web.WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case WebUserControls.wucFileList.eCommandType.Select:
                    Window.Open("SalesPersonEdit", "|SalesPersonEditTitle", "MFiles/SalesPersonEdit.aspx?id=" + ItemID.ToString(), 510, 380);
                    break;
                case WebUserControls.wucFileList.eCommandType.Clone:
                    Window.Open("SalesPersonEdit", "|SalesPersonCloneTitle", "MFiles/SalesPersonEdit.aspx?cloneid=" + ItemID.ToString(), 510, 380);
                    break;
                case WebUserControls.wucFileList.eCommandType.Insert:
                    // The returned string is appended to the edit page URL as it stands; the
                    // format argument supplies the defaultCode query part, filled from the
                    // selected SalesPersonCode field.
                    string defaultContent = wucFileList1.GetContentIfSelectedField("SalesPersonCode", "?defaultCode={0}");
                    Window.Open("SalesPersonEdit", "|SalesPersonInsertTitle", "MFiles/SalesPersonEdit.aspx" + defaultContent, 510, 380);
                    break;
                case WebUserControls.wucFileList.eCommandType.Delete:
                    RemoveSalesPerson(Convert.ToInt32(ItemID));
                    break;
                case WebUserControls.wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    // Any other command only clears the message panel.
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }

        /// <summary>
        /// Deletes the sales person with the given ID and refreshes the list; when no row matches
        /// nothing happens and no message appears, and any exception ends up as a message in the
        /// panel instead of propagating.
        /// </summary>
        private void RemoveSalesPerson(int ID)
        {
            try
            {
                IQueryable<SalesPerson> qSalesPerson = from salesperson in CompanyDatabase.SalesPersons where salesperson.ID == ID select salesperson;

                // Any and First each run a query; the delete is queued and submitted only when a
                // row was found.
                if (qSalesPerson.Any())
                {
                    CompanyDatabase.SalesPersons.DeleteOnSubmit(qSalesPerson.First());
                    CompanyDatabase.SubmitChanges();
                    // The list is reloaded only after a successful submit, so a failed delete
                    // leaves it as it was.
                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                bool logError = true;
                var message = Resource.GetString("SalesPersonErrorRemoving");

                // Only a SqlException with Number 547 switches to the in-use message and skips
                // logging; every other failure keeps the generic message and is logged as a fatal
                // error.
                if (ex is System.Data.SqlClient.SqlException)
                {
                    var sqlEx = (System.Data.SqlClient.SqlException)ex;
                    if (sqlEx.Number.Equals(547))
                    {
                        message = Resource.GetString("SalesPersonErrorRemovingInUse");
                        logError = false;
                    }
                }

                if (logError)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                }

                // Shown in both cases, whether or not the error was logged.
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);                
            }           
        }
    }
}
