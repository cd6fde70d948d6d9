/*
 * Shows a paged list of stores and opens StoreEdit in a popup for the select, clone and insert
 * commands. On the first request, stores are synchronized through BFMWI before the list's fields,
 * an active-only extra filter and the list itself are set up. On every request, OnInit decides
 * whether the terminal's visual interface row count overrides the list's default page size. When
 * it does, the window is resized on the first load and the table height is set by script on each
 * request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.Linq;
using DorneTia;

namespace Web.SYVIRIO
{
    public class StoreFileList : WebUIBasePage
    {
        #region Controls

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected Web.WebUserControls.wucFileList wucFileList1;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        #endregion

        #region Properties

        public override string PageOptionID
        {
            get { return "mwiStores"; }
        }

        #endregion

        #region Herança de FileList - Dimensao da listagem
        // Para esta FileList, o controlo será com base no VisualInterface da configuração do terminal
        // Esta altera o numero de linhas a apresentar na dupla, mediante decisão dos utilizadores

        private const int ListLineHeight = 22;               //altura de linha base - 22px

        private const int WindowWidth = 531;
        private const int WindowHeight = 190;

        private int RowsHeight;                              //altura da dupla em função do visual interface

        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows; //não repetir a inicialização desnecessáriamente
        #endregion

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.wucFileList1.OnCommand += new Func<WebUserControls.wucFileList.eCommandType, string, bool>(this.wucFileList1_ControlCommand);

            // Load de VisualInterface - Número de linhas da dupla
            UseVisualInterfaceFileListNumberOfRows = false;
            // The override applies only when a visual interface exists and its row count is
            // non-zero and differs from the control's page size. Fields are not kept between
            // requests, so this check runs on every request, including postbacks.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                // For example, 10 rows give a RowsHeight of 220, so the first load resizes the
                // window to 531 by 410 and Page_Load sets the table height to 230.
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;

                if (!IsPostBack)
                {
                    Window.Resize(WindowWidth,WindowHeight+RowsHeight,true);
                }    
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Synchronization runs before the list is set up, and only on the first request of
                // the window.
                new BusinessFunctions.BFMWI(Database, CompanyDatabase, CurrentSession.ApplicationInfo, generalConfiguration).SynchronizeStores();

                wucFileList1.AddField(new WebUserControls.cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Code", Resource.GetString("StoreCode"), true, new Unit(70.0, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), true);
                wucFileList1.AddField("Designation", Resource.GetString("StoreDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveStores"), "FileListOnlyActiveStores", "IsActive=true", true);

                // The page size stays at the control's own value unless the visual interface
                // override applies.
                FileListPageSize = wucFileList1.iPageSize;

                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                wucFileList1.InitList("Stores", "Designation", "ID", false, false, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), false, true);
            }

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // Adds 10 pixels to the rows height. The script block is registered again on every
                // request, postbacks included.
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight+10);
                ScriptManager.RegisterClientScriptBlock(this.Page, GetType(), "ResizePanel", script, true);
            }
        }

        #region ControlManagement
        /// <summary>
        /// Select opens the store by id, Clone by cloneid, and Insert with no parameter, all under
        /// the same StoreEdit window name and size. Other commands only clear the message panel,
        /// and the method returns true for every command.
        /// </summary>
        private bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case WebUserControls.wucFileList.eCommandType.Select:
                    Window.Open("StoreEdit", "|StoreEditTitle", "SYVIRIO/StoreEdit.aspx?id=" + ItemID.ToString(), 600, 290);
                    break;

                case WebUserControls.wucFileList.eCommandType.Clone:
                    Window.Open("StoreEdit", "|StoreCloneTitle", "SYVIRIO/StoreEdit.aspx?cloneid=" + ItemID.ToString(), 600, 290);
                    break;

                case WebUserControls.wucFileList.eCommandType.Insert:
                    Window.Open("StoreEdit", "|StoreInsertTitle", "SYVIRIO/StoreEdit.aspx", 600, 290);
                    break;

                case WebUserControls.wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }
        #endregion
    }
}
