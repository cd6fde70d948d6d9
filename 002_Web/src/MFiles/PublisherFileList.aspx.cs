/*
 * Lists publishers by designation in a paged grid and sends grid commands to the publisher edit
 * window or to deletion. When the terminal's configured row count is set and differs from the
 * grid's default, it resizes the window on the first request, becomes the page size, and sets the
 * table height by client script on every request. Select, Clone and Insert open PublisherEdit.aspx
 * with an id, a cloneid or no query string. Delete removes the row and turns a foreign-key refusal
 * into an in-use message.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class PublisherFileList : WebUIBasePage
    {
        /// <summary>
        /// Pixel height per grid row, used to work out the window and table heights.
        /// </summary>
        private const int ListLineHeight = 22;
        /// <summary>
        /// The window width stays fixed while its height grows with the row count.
        /// </summary>
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;
        private int rowsHeight;
        /// <summary>
        /// Set only on the first request and passed to InitList.
        /// </summary>
        private int FileListPageSize;
        /// <summary>
        /// Recomputed in OnInit on every request and read later by Page_Load.
        /// </summary>
        private bool useVisualInterfaceFileListNumberOfRows;

        /// <summary>
        /// OVERRIDES
        /// </summary>
        public override string PageOptionID
        {
            get { return "filePublisher"; }
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Subscribing during init means the grid's postback commands reach the handler.
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            // Visual Interface
            useVisualInterfaceFileListNumberOfRows = false;
            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                // A row count of zero, or one equal to the grid's own page size, keeps the default
                // layout.
                if (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
                {
                    useVisualInterfaceFileListNumberOfRows = true;
                    // For example, 8 rows * 22 px = 176 px, so the window becomes 531 x 366 on the
                    // first request.
                    rowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                    if (!IsPostBack)
                    {
                        Window.Resize(WindowWidth, WindowHeight + rowsHeight, true);
                    }
                }
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared before postback events run, so a message from an earlier request does not
            // linger.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Hidden ID column that supplies the ItemID passed to the command handler.
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Designation", Resource.GetString("PublisherDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);

                FileListPageSize = wucFileList1.iPageSize;
                // When the override applies, the page size becomes the configured row count so the
                // list fills the resized window.
                if (useVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                wucFileList1.InitList("Publishers", "Designation", "ID", 
                                      PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, 
                                      new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
            }

            // Registered on every request so the table height survives postbacks; e.g. 176 + 10 =
            // 186 px.
            if (useVisualInterfaceFileListNumberOfRows)
            {
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", rowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", script, true);
            }
        }

        /// <summary>
        /// ItemID is the row's ID as text; the handler always returns true.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                // Select, Clone and Insert differ only in the query string: id edits, cloneid
                // copies, and none creates; each opens a 360 x 135 window.
                case wucFileList.eCommandType.Select:
                    Window.Open("PublisherEdit", "|PublisherEditTitle", "MFiles/PublisherEdit.aspx?id=" + ItemID, 360, 135);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("PublisherEdit", "|PublisherCloneTitle", "MFiles/PublisherEdit.aspx?cloneid=" + ItemID, 360, 135);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("PublisherEdit", "|PublisherInsertTitle", "MFiles/PublisherEdit.aspx", 360, 135);
                    break;
                case wucFileList.eCommandType.Delete:
                    RemovePublisher(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                // Any other command just clears the message panel.
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            return true;
        }
        #region WINDOW LOGIC
        /// <summary>
        /// Deletes the publisher with this ID; an ID with no row does nothing and skips the
        /// refresh.
        /// </summary>
        private void RemovePublisher(int ID)
        {
            try
            {
                IQueryable<Publisher> queryPublisher = CompanyDatabase.Publishers.Where(p => p.ID == ID);

                if (queryPublisher.Any())
                {
                    CompanyDatabase.Publishers.DeleteOnSubmit(queryPublisher.First());
                    // The delete is sent here, so a database refusal is thrown from this call.
                    CompanyDatabase.SubmitChanges();

                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                bool logThisException = true;
                string errorMessage = Resource.GetString("PublisherErrorRemoving");
                // Error 547 shows the in-use text without logging; every other failure is logged
                // as a fatal error before the generic message is shown.
                if (ex is SqlException)
                {
                    if (((SqlException)ex).Number.Equals(547))   // ID usado em outras tabelas relacionadas (FK) -> não pode ser apagado
                    {
                        errorMessage = Resource.GetString("PublisherErrorRemovingInUse");
                        logThisException = false;
                    }
                }
                if (logThisException)
                {
                    LogTools.Add(LogTools.eType.FatalError,
                                 ex.Message,
                                 Global.GetFormatedException(ex, Request),
                                 null);
                }
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
            }
        }
        #endregion
    }
}
