/*
 * Lists preparation centers in a file list control, sends its select, clone and insert commands to
 * an edit window, and handles delete on this page. OnInit decides on each request whether the
 * terminal's configured row count should replace the control's page size. Page_Load then uses that
 * flag and the derived pixel height to size the list. Deleting a center removes its service zone
 * articles before the center itself and turns any failure into a message on the panel.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Web.MFiles
{
    public partial class PreparationCenterFileList : WebUIBasePage
    {
        private const int ListLineHeight = 22; // px
        private const int WindowWidth = 531;   // px
        private const int WindowHeight = 190; // px
        /// <summary>
        /// Set in OnInit only when the configured row count is used. Page fields are not kept
        /// across requests, so OnInit computes it again on every request.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;

        #region "Properties"

        public override string PageOptionID
        {
            get
            {
                return "filePreparationCenter";
            }
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucFileList1.OnCommand += new Func<Web.WebUserControls.wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
            UseVisualInterfaceFileListNumberOfRows = false;
            // The configured count is used only when visual interface settings exist, the count is
            // nonzero, and it differs from the control's page size. For example, 10 rows gives
            // RowsHeight 10 * 22 = 220 and a first-load window of 531 by 190 + 220 = 410.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null && 
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 &&
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                if (!IsPostBack)
                {
                    // This runs only on the first request, so postbacks do not resize the window
                    // again.
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                // Columns and the active-only filter are added once, on the first load.
                wucFileList1.AddField(new WebUserControls.cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Designation", Resource.GetString("PreparationCenterDesignation"),
                    true, Unit.Empty, HorizontalAlign.Left, "", "",
                    true, typeof(string), true);
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActivePreparationCenter"), "FileListOnlyActivePreparationCenter", "IsActive=true", true);

                // The page size starts from the control's own value and is replaced by the
                // configured row count only when OnInit set the flag.
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                wucFileList1.InitList("PreparationCenters", "Designation", "ID",
                    PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
            }

            // This also runs on postbacks, so the height script is registered again on every
            // request. The table gets 10 px on top of the rows' height, so 220 becomes 230.
            if (UseVisualInterfaceFileListNumberOfRows)
            {
                string sclipt = String.Format("$('#wucFileList1_TableFileList').css('height', {0});", (RowsHeight + 10));
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", sclipt, true);
            }
        }

        /// <summary>
        /// Returns true for every command. Select and Clone pass ItemID to the edit page as id and
        /// cloneid, Insert opens it with no key, and unlisted commands only clear the message
        /// panel.
        /// </summary>
        private bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {                
                case Web.WebUserControls.wucFileList.eCommandType.Select:
                    Window.Open("PreparationCenterEdit",
                           "|PreparationCenterEditTitle",
                           "MFiles/PreparationCenterEdit.aspx?id=" + ItemID.ToString(),
                           620,
                           400);
                    break;
                case Web.WebUserControls.wucFileList.eCommandType.Clone:
                    Window.Open("PreparationCenterEdit",
                           "|PreparationCenterCloneTitle",
                           "MFiles/PreparationCenterEdit.aspx?cloneid=" + ItemID.ToString(),
                           620,
                           400);
                    break;
                case Web.WebUserControls.wucFileList.eCommandType.Insert:
                    Window.Open("PreparationCenterEdit",
                           "|PreparationCenterInsertTitle",
                           "MFiles/PreparationCenterEdit.aspx",
                           620,
                           400);
                    break;
                case Web.WebUserControls.wucFileList.eCommandType.Delete:
                    // Delete is handled here rather than in the edit window, after ItemID is
                    // converted to an int.
                    RemovePreparationCenter(Convert.ToInt32(ItemID));
                    break;
                case Web.WebUserControls.wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Does nothing when no center has this ID. Otherwise the center's service zone articles
        /// are deleted and submitted before the center, so the center no longer has these
        /// dependents when it is removed. The list reloads only after both submits succeed.
        /// </summary>
        private void RemovePreparationCenter(int ID)
        {
            try
            {
                var preparationCenter = CompanyDatabase.PreparationCenters.Where(pc => pc.ID == ID);
                if (preparationCenter.Any())
                {
                    DatabaseTools.SubmitInOneTransaction(CompanyDatabase, () =>
                    {
                        CompanyDatabase.ServiceZoneArticles.DeleteAllOnSubmit(CompanyDatabase.ServiceZoneArticles.Where(sza => sza.PreparationCenterID == ID));
                        CompanyDatabase.SubmitChanges();
                        CompanyDatabase.PreparationCenters.DeleteOnSubmit(preparationCenter.First());
                        CompanyDatabase.SubmitChanges();
                    });
                    wucFileList1.UpdateFileList(false);  // jak je to úspešné, propočítej list odznovu,z databaze.
                }
            }
            catch (Exception ex)
            {
                bool ShowError = true;
                string ErrorMessage = Resource.GetString("PreparationCenterErrorRemoving");
                // The key-violation case gets the in-use message and is not logged. Any other
                // exception is logged as a fatal error and keeps the generic removal message.
                if (ex is System.Data.SqlClient.SqlException)
                {
                    if (((System.Data.SqlClient.SqlException)ex).Number.Equals(547))    // key violation
                    {
                        ErrorMessage = Resource.GetString("PreparationCenterErrorRemovingInUse");
                        ShowError = false;
                    }
                }
                if(ShowError)
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, this.Request), null);
                // The message is shown in both cases, and the list is left unchanged.
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), ErrorMessage, false);
            }
        }
    }
}
