/*
 * Shows the sub-subfamilies of one subfamily, taken from the collection under
 * FamilyEdit.SESSION_NAME_SUBSUBFAMILIES, and handles the list control's commands. Select, Clone
 * and Insert open the sub-subfamily edit window with the parent's unique id and both ancestor
 * designations. Delete goes through the session collection, then the list redraws. The control
 * reads rows through SubSubFamiliesListValues by name and filters them by parent and deletion
 * state. An optional terminal row count overrides the page size and drives the window and table
 * heights.
 */
namespace Web.MFiles
{
    using System;
    using System.Collections.Generic;

    public class FamilySubSubFamilyFileList : WebUIBasePage
    {
        /// <summary>
        /// Set in OnInit only when the terminal's row count is nonzero and differs from the
        /// control's page size.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;
        /// <summary>
        /// Public and left empty if the session has no sub-subfamily collection.
        /// </summary>
        public FamilyEdit.cSubFamilies SubSubFamilies = new FamilyEdit.cSubFamilies();
        /// <summary>
        /// A row height of 22 pixels. Example: 8 rows give RowsHeight 176, window height 366 and
        /// table height 186.
        /// </summary>
        private const int ListLineHeight = 0x16;
        private const int WindowWidth = 500;
        private const int WindowHeight = 190;
        private int FileListPageSize;
        /// <summary>
        /// A session unique id from the subfamily collection, passed here as parentUniqueID by the
        /// subfamily edit page.
        /// </summary>
        private int ParentUniqueID;
        private int RowsHeight;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clearing on every request keeps old messages from showing after a new action.
            this.wucMessagePanel1.ClearMessage();
            if (!base.IsPostBack)
            {
                // UniqueID is hidden but is the key column; it is what ItemID carries into
                // wucFileList1_ControlCommand.
                this.wucFileList1.AddField(new Web.WebUserControls.cListField { DataField = "UniqueID", Visible = false, FieldType = typeof(int) });
                this.wucFileList1.AddField("Code", Resource.GetString("SubSubFamilyCode"), true, new System.Web.UI.WebControls.Unit(70.0, System.Web.UI.WebControls.UnitType.Pixel), System.Web.UI.WebControls.HorizontalAlign.Right, "", "", true, typeof(int), true);
                this.wucFileList1.AddField("Designation", Resource.GetString("SubSubFamilyDesignation"), true, System.Web.UI.WebControls.Unit.Empty, System.Web.UI.WebControls.HorizontalAlign.Left, "", "", true, typeof(string), true);
                // The base type of the generated page class is this class, whose property the list
                // looks up by name.
                this.wucFileList1.strContextTypeName = base.GetType().BaseType.FullName;
                this.FileListPageSize = this.wucFileList1.iPageSize;
                if (this.UseVisualInterfaceFileListNumberOfRows)
                {
                    this.FileListPageSize = base.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }
                // Editing, deleting and inserting in the list are allowed only with CanEdit. The
                // filter limits rows to non-deleted entries whose ParentUniqueID equals this
                // page's parent.
                this.wucFileList1.InitList("SubSubFamiliesListValues", "Designation", "UniqueID", this.PageOptionAccess.CanEdit, this.PageOptionAccess.CanEdit, true, null, this.FileListPageSize, new System.Web.UI.WebControls.Unit(100.0, System.Web.UI.WebControls.UnitType.Percentage), this.PageOptionAccess.CanEdit, true, string.Format("!Deleted && ParentUniqueID=={0}", this.ParentUniqueID));
            }
            if (this.UseVisualInterfaceFileListNumberOfRows)
            {
                // The height is re-applied on every request, ten pixels above the row total.
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", this.RowsHeight + 10);
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(base.Page, base.GetType(), "ResizePanel", script, true);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.wucFileList1.OnCommand += new Func<Web.WebUserControls.wucFileList.eCommandType, string, bool>(this.wucFileList1_ControlCommand);
            this.ParentUniqueID = Convert.ToInt32(base.Request.QueryString["parentUniqueID"]);
            this.LoadSubSubFamilies();
            this.UseVisualInterfaceFileListNumberOfRows = false;
            // Any of a missing section, a zero count, or a count equal to the default page size
            // keeps default sizing.
            if ((base.CurrentSession.TerminalConfiguration.VisualInterface != null) && ((base.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0) && (base.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != this.wucFileList1.iPageSize)))
            {
                this.UseVisualInterfaceFileListNumberOfRows = true;
                this.RowsHeight = base.CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * 0x16;
                if (!base.IsPostBack)
                {
                    // The resize happens only on the first request, so postbacks do not undo the
                    // user's sizing.
                    base.Window.Resize(500, 190 + this.RowsHeight, true);
                }
            }
        }

        /// <summary>
        /// A missing session entry leaves the current collection in place instead of nulling it.
        /// </summary>
        private void LoadSubSubFamilies()
        {
            if (this.Session[FamilyEdit.SESSION_NAME_SUBSUBFAMILIES] != null)
            {
                this.SubSubFamilies = (FamilyEdit.cSubFamilies) this.Session[FamilyEdit.SESSION_NAME_SUBSUBFAMILIES];
            }
        }

        private bool wucFileList1_ControlCommand(Web.WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case Web.WebUserControls.wucFileList.eCommandType.Select:
                    // The subfamily edit page appends its page-operation parameters to this page's
                    // URL. This page forwards its PageOperationID as SubFamilyID next to the item
                    // id.
                    base.Window.Open("FamilySubSubFamilyEdit", Resource.GetFormatedString("FamilySubSubFamilyEditTitle", new object[] { base.Server.UrlDecode(base.Request.QueryString["FamilyDesignation"]), base.Server.UrlDecode(base.Request.QueryString["SubFamilyDesignation"]) }), string.Format("{0}FamilySubSubFamilyEdit.aspx?id={1}&SubFamilyID={2}&ParentUniqueID={3}&FamilyDesignation={4}&SubFamilyDesignation={5}", new object[] { base.CurrentSession.Path.HTTP.MFiles, Global.GetSafeURLEncode(this, ItemID), base.PageOperationID, this.ParentUniqueID, Global.GetSafeURLEncode(this, base.Request.QueryString["FamilyDesignation"]), Global.GetSafeURLEncode(this, base.Request.QueryString["SubFamilyDesignation"]) }), 400, 0xa5);
                    break;

                case Web.WebUserControls.wucFileList.eCommandType.Clone:
                    // Identical to Select except that the item id travels as cloneid, which marks
                    // the operation as Clone.
                    base.Window.Open("FamilySubSubFamilyEdit", Resource.GetFormatedString("FamilySubSubFamilyCloneTitle", new object[] { base.Server.UrlDecode(base.Request.QueryString["FamilyDesignation"]), base.Server.UrlDecode(base.Request.QueryString["SubFamilyDesignation"]) }), string.Format("{0}FamilySubSubFamilyEdit.aspx?cloneid={1}&SubFamilyID={2}&ParentUniqueID={3}&FamilyDesignation={4}&SubFamilyDesignation={5}", new object[] { base.CurrentSession.Path.HTTP.MFiles, Global.GetSafeURLEncode(this, ItemID), base.PageOperationID, this.ParentUniqueID, Global.GetSafeURLEncode(this, base.Request.QueryString["FamilyDesignation"]), Global.GetSafeURLEncode(this, base.Request.QueryString["SubFamilyDesignation"]) }), 400, 0xa5);
                    break;

                case Web.WebUserControls.wucFileList.eCommandType.Insert:
                    // No item key is sent, so the edit page treats the request as Insert under
                    // ParentUniqueID.
                    base.Window.Open("FamilySubSubFamilyEdit", Resource.GetFormatedString("FamilySubSubFamilyInsertTitle", new object[] { base.Server.UrlDecode(base.Request.QueryString["FamilyDesignation"]), base.Server.UrlDecode(base.Request.QueryString["SubFamilyDesignation"]) }), string.Format("{0}FamilySubSubFamilyEdit.aspx?SubFamilyID={1}&ParentUniqueID={2}&FamilyDesignation={3}&SubFamilyDesignation={4}", new object[] { base.CurrentSession.Path.HTTP.MFiles, base.PageOperationID, this.ParentUniqueID, Global.GetSafeURLEncode(this, base.Request.QueryString["FamilyDesignation"]), Global.GetSafeURLEncode(this, base.Request.QueryString["SubFamilyDesignation"]) }), 400, 0xa5);
                    break;

                case Web.WebUserControls.wucFileList.eCommandType.Delete:
                    // ItemID is the hidden UniqueID. The list is redrawn at once, and its Deleted
                    // filter hides the entry.
                    this.SubSubFamilies.DeleteFromID(Convert.ToInt32(ItemID));
                    this.wucFileList1.UpdateFileList(false);
                    break;

                case Web.WebUserControls.wucFileList.eCommandType.Exit:
                    base.Window.Close();
                    break;

                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }
            // Every command reports true.
            return true;
        }

        /// <summary>
        /// Reloads from session on each read, so a refresh picks up changes made by the edit
        /// windows.
        /// </summary>
        public Dictionary<int, FamilyEdit.cSubFamily>.ValueCollection SubSubFamiliesListValues
        {
            get
            {
                this.LoadSubSubFamilies();
                return this.SubSubFamilies.GetAll();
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
