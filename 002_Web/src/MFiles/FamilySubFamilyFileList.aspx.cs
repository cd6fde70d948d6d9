/*
 * Lists the subfamilies of one parent from the subfamily collection in session and turns list
 * commands into actions. Select, Clone and Insert open the edit window, with the item id and the
 * parent id in its query. Delete acts on the session collection and redraws the list. The list
 * control reads its rows through the SubFamiliesListValues property by name and filters them to
 * non-deleted entries of this parent. A row count from the terminal's visual-interface settings
 * can replace the control's page size, and the window and table are then resized to fit.
 */
namespace Web.MFiles
{
    using System;
    using System.Collections.Generic;

    public class FamilySubFamilyFileList : WebUIBasePage
    {
        /// <summary>
        /// True when the terminal sets a row count that is nonzero and differs from the control's
        /// default page size.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;
        /// <summary>
        /// Stays empty when the session has no subfamily collection. Otherwise it is the session
        /// object.
        /// </summary>
        public FamilyEdit.cSubFamilies SubFamilies = new FamilyEdit.cSubFamilies();
        /// <summary>
        /// Pixels per row (22). Example: 10 configured rows give RowsHeight 220, a window of 500 by
        /// 410, and a table height of 230.
        /// </summary>
        private const int ListLineHeight = 0x16;
        private const int WindowWidth = 500;
        private const int WindowHeight = 190;
        private int FileListPageSize;
        private int ParentUniqueID;
        private int RowsHeight;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request so a message from an earlier action does not linger.
            this.wucMessagePanel1.ClearMessage();
            if (!base.IsPostBack)
            {
                // The hidden UniqueID column is the key that comes back as ItemID in command
                // callbacks.
                this.wucFileList1.AddField(new Web.WebUserControls.cListField { DataField = "UniqueID", Visible = false, FieldType = typeof(int) });
                this.wucFileList1.AddField("Code", Resource.GetString("SubFamilyCode"), true, new System.Web.UI.WebControls.Unit(70.0, System.Web.UI.WebControls.UnitType.Pixel), System.Web.UI.WebControls.HorizontalAlign.Right, "", "", true, typeof(int), true);
                this.wucFileList1.AddField("Designation", Resource.GetString("SubFamilyDesignation"), true, System.Web.UI.WebControls.Unit.Empty, System.Web.UI.WebControls.HorizontalAlign.Left, "", "", true, typeof(string), true);
                // GetType() is the generated page class, so BaseType names this class, whose
                // public list property the control resolves by name.
                this.wucFileList1.strContextTypeName = base.GetType().BaseType.FullName;
                this.FileListPageSize = this.wucFileList1.iPageSize;
                if (this.UseVisualInterfaceFileListNumberOfRows)
                {
                    this.FileListPageSize = base.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }
                // The edit and delete flags follow CanEdit. The filter string is evaluated per
                // row, so entries marked Deleted and entries under other parents never appear.
                this.wucFileList1.InitList("SubFamiliesListValues", "Designation", "UniqueID", this.PageOptionAccess.CanEdit, this.PageOptionAccess.CanEdit, true, null, this.FileListPageSize, new System.Web.UI.WebControls.Unit(100.0, System.Web.UI.WebControls.UnitType.Percentage), this.PageOptionAccess.CanEdit, true, string.Format("!Deleted && ParentUniqueID=={0}", this.ParentUniqueID));
            }
            if (this.UseVisualInterfaceFileListNumberOfRows)
            {
                // Registered on every request because partial postbacks redraw the table at its
                // default height.
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", this.RowsHeight + 10);
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(base.Page, base.GetType(), "ResizePanel", script, true);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // base.OnInit runs first here, unlike the edit pages, before the handler and data
            // setup.
            base.OnInit(e);
            this.wucFileList1.OnCommand += new Func<Web.WebUserControls.wucFileList.eCommandType, string, bool>(this.wucFileList1_ControlCommand);
            this.ParentUniqueID = Convert.ToInt32(base.Request.QueryString["parentUniqueID"]);
            this.LoadSubFamiles();
            this.UseVisualInterfaceFileListNumberOfRows = false;
            // A missing visual-interface section, a zero row count, or a count equal to the
            // default page size all leave the default sizing.
            if ((base.CurrentSession.TerminalConfiguration.VisualInterface != null) && ((base.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0) && (base.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != this.wucFileList1.iPageSize)))
            {
                this.UseVisualInterfaceFileListNumberOfRows = true;
                this.RowsHeight = base.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * 0x16;
                if (!base.IsPostBack)
                {
                    // The window is resized only on the first request. Postbacks keep whatever
                    // size the user has set.
                    base.Window.Resize(500, 190 + this.RowsHeight, true);
                }
            }
        }

        private void LoadSubFamiles()
        {
            if (this.Session[FamilyEdit.SESSION_NAME_SUBFAMILIES] != null)
            {
                this.SubFamilies = (FamilyEdit.cSubFamilies) this.Session[FamilyEdit.SESSION_NAME_SUBFAMILIES];
            }
        }

        /// <summary>
        /// Returns true for every command.
        /// </summary>
        private bool wucFileList1_ControlCommand(Web.WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case Web.WebUserControls.wucFileList.eCommandType.Select:
                    // The query key is the only thing that tells the edit page which operation to
                    // run: id for Select, cloneid for Clone, and neither for Insert.
                    base.Window.Open("FamilySubFamilyEdit", Resource.GetFormatedString("FamilySubFamilyEditTitle", new object[] { base.Server.UrlDecode(base.Request.QueryString["FamilyDesignation"]) }), string.Format("{0}FamilySubFamilyEdit.aspx?id={1}&FamilyDesignation={2}&ParentUniqueID={3}", new object[] { base.CurrentSession.Path.HTTP.MFiles, Global.GetSafeURLEncode(this, ItemID), Global.GetSafeURLEncode(this, base.Request.QueryString["FamilyDesignation"]), this.ParentUniqueID }), 360, 0xa5);
                    break;

                case Web.WebUserControls.wucFileList.eCommandType.Clone:
                    base.Window.Open("FamilySubFamilyEdit", Resource.GetFormatedString("FamilySubFamilyCloneTitle", new object[] { base.Server.UrlDecode(base.Request.QueryString["FamilyDesignation"]) }), string.Format("{0}FamilySubFamilyEdit.aspx?cloneid={1}&FamilyDesignation={2}&ParentUniqueID={3}", new object[] { base.CurrentSession.Path.HTTP.MFiles, Global.GetSafeURLEncode(this, ItemID), Global.GetSafeURLEncode(this, base.Request.QueryString["FamilyDesignation"]), this.ParentUniqueID }), 360, 0xa5);
                    break;

                case Web.WebUserControls.wucFileList.eCommandType.Insert:
                    base.Window.Open("FamilySubFamilyEdit", Resource.GetFormatedString("FamilySubFamilyInsertTitle", new object[] { base.Server.UrlDecode(base.Request.QueryString["FamilyDesignation"]) }), string.Format("{0}FamilySubFamilyEdit.aspx?FamilyDesignation={1}&ParentUniqueID={2}", base.CurrentSession.Path.HTTP.MFiles, Global.GetSafeURLEncode(this, base.Request.QueryString["FamilyDesignation"]), this.ParentUniqueID), 360, 0xa5);
                    break;

                case Web.WebUserControls.wucFileList.eCommandType.Delete:
                    // ItemID is the hidden UniqueID. After the collection handles the deletion,
                    // the list is redrawn and the Deleted filter hides the entry.
                    this.SubFamilies.DeleteFromID(Convert.ToInt32(ItemID));
                    this.wucFileList1.UpdateFileList(false);
                    break;

                case Web.WebUserControls.wucFileList.eCommandType.Exit:
                    base.Window.Close();
                    break;

                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Re-reads the session on each access, so a refresh shows entries that the edit windows
        /// changed in the shared collection.
        /// </summary>
        public Dictionary<int, FamilyEdit.cSubFamily>.ValueCollection SubFamiliesListValues
        {
            get
            {
                this.LoadSubFamiles();
                return this.SubFamilies.GetAll();
            }
        }

        public override string PageOptionID =>
            "fileFamilies";

        protected Web.WebUserControls.wucFileList wucFileList1;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.ScriptManager ScriptManager1;
    }
}
