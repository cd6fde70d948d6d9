/*
 * Lets the user reorder, soft-delete, insert and edit the article groups of one menu, keeping
 * every change in session until Confirm. LoadMenuArticleGroups fills two session lists: a
 * committed list loaded from CompanyDatabase for the menu in PageOperationID, and an editing list
 * of separate copies sorted by SortOrder. The grid reads the editing list through
 * GetListEditingMenuArticleGroups, and the arrow images and the delete command change only that
 * list. ConfirmForm copies the editing list back onto the committed list by UniqueID, so Cancel
 * leaves the committed list as it was.
 */
namespace Web.MFiles
{
    using System;
    using System.Linq;
    using System.Web.UI.WebControls;
    using DorneTia;
    using Web.WebUserControls;
    using Unit = System.Web.UI.WebControls.Unit;

    public class MenuArticleGroupsList : WebUIBasePage
    {
        #region Constants

        /// <summary>
        /// Session key of the committed list; once it is present, LoadMenuArticleGroups reuses it
        /// instead of reading the database.
        /// </summary>
        public const string SESSION_NAME_MENU_ARTICLE_GROUPS = "MenuArticleGroups";
        /// <summary>
        /// Session key of the working copy that the grid shows and that the reorder and delete
        /// actions change.
        /// </summary>
        public const string SESSION_NAME_MENU_ARTICLE_GROUPS_EDITING = "ListEditingMenuArticleGroups";

        #endregion

        #region Enums

        /// <summary>
        /// Action codes that the arrow images write into hfContent as byte values, MoveUp 0 and
        /// MoveDown 1, and that lbChangeOrder_Click reads back.
        /// </summary>
        private enum eGridEdit
        {
            MoveUp,
            MoveDown
        }

        /// <summary>
        /// Grid cell indexes; RowDataBound overwrites the cell at index 3 with the arrow images.
        /// </summary>
        private enum eColumn
        {
            UniqueID = 1,
            SortOrder = 3
        }

        #endregion

        #region Members

        /// <summary>
        /// Committed groups; LoadMenuArticleGroups replaces this from session on each request.
        /// </summary>
        private System.Collections.Generic.List<cMenuArticleGroup> ListMenuArticleGroups = new System.Collections.Generic.List<cMenuArticleGroup>();
        /// <summary>
        /// Groups as currently edited; these are distinct objects from the committed ones, so
        /// changes stay here until ConfirmForm.
        /// </summary>
        private System.Collections.Generic.List<cMenuArticleGroup> ListEditingMenuArticleGroups = new System.Collections.Generic.List<cMenuArticleGroup>();

        #endregion

        #region Controls

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected LinkButton lbChangeOrder;
        protected HiddenField hfContent;
        protected wucMessagePanel wucMessagePanel1;

        #endregion

        #region Properties

        /// <summary>
        /// Page_Load hands this property's name to InitList as the grid's data. Each read reloads
        /// both lists from session before returning the editing list.
        /// </summary>
        public System.Collections.Generic.List<MenuArticleGroupsList.cMenuArticleGroup> GetListEditingMenuArticleGroups
        {
            get { this.LoadMenuArticleGroups(); return this.ListEditingMenuArticleGroups; }
        }

        #endregion

        #region Public classes

        /// <summary>
        /// Article group row with its per-idiom designations. UniqueID is the key that every lookup
        /// on this page matches on, and IsDeleted marks a removal while the row stays in the list.
        /// </summary>
        public class cMenuArticleGroup : MenuArticleGroup
        {
            #region Members

            public int UniqueID;
            public System.Collections.Generic.List<MenuArticleGroupsEdit.cMenuArticleGroupIdiom> Idioms = new System.Collections.Generic.List<MenuArticleGroupsEdit.cMenuArticleGroupIdiom>();
            public bool IsDeleted;

            #endregion

            #region Methods

            public cMenuArticleGroup()
            {}

            /// <summary>
            /// Rows loaded from the database pass their ID as both originalID and uniqueID.
            /// </summary>
            public cMenuArticleGroup(int originalID, bool isDeleted, bool isActive, string designation, byte sortOrder, int uniqueID)
            {
                ID = originalID;
                UniqueID = uniqueID;
                IsDeleted = isDeleted;
                IsActive = isActive;
                Designation = designation;
                SortOrder = sortOrder;
            }

            #endregion
        }

        #endregion

        #region Methods

        /// <summary>
        /// When either session entry is missing, the committed list is read from session or,
        /// failing that, loaded from the database. The editing list is then rebuilt as fresh copies
        /// of it. When both entries exist, both lists are simply read back, so unconfirmed edits
        /// survive postbacks.
        /// </summary>
        private void LoadMenuArticleGroups()
        {
            if (Session[SESSION_NAME_MENU_ARTICLE_GROUPS_EDITING] == null || Session[SESSION_NAME_MENU_ARTICLE_GROUPS] == null)
            {
                // Maps idiom ID to Idiom for the code and designation lookups below; an IdiomID
                // with no entry makes the indexer throw KeyNotFoundException.
                System.Collections.Generic.Dictionary<int, Idiom> dicIdioms = new System.Collections.Generic.Dictionary<int, Idiom>();
                
                foreach (Idiom i in CompanyDatabase.Idioms)
                    {
                        dicIdioms.Add(i.ID, i);
                    }
                if (Session[SESSION_NAME_MENU_ARTICLE_GROUPS] == null)
                {
                    // Only groups belonging to the menu in PageOperationID are loaded.
                    foreach (MenuArticleGroup mi in CompanyDatabase.MenuArticleGroups.Where(mi => mi.MenuID == PageOperationID))
                    {
                        cMenuArticleGroup menuArticleGroup = new cMenuArticleGroup(mi.ID, false, mi.IsActive, mi.Designation, mi.SortOrder, mi.ID);
                        foreach (MenuArticleGroupIdiom miIdiom in CompanyDatabase.MenuArticleGroupIdioms.Where(agi => agi.MenuArticleGroupID == mi.ID))
                        { menuArticleGroup.Idioms.Add(new MenuArticleGroupsEdit.cMenuArticleGroupIdiom(miIdiom.ID, miIdiom.Designation, miIdiom.IdiomID, dicIdioms[miIdiom.IdiomID].Code, dicIdioms[miIdiom.IdiomID].Designation)); }
                        ListMenuArticleGroups.Add(menuArticleGroup);
                    }
                    Session[SESSION_NAME_MENU_ARTICLE_GROUPS] = ListMenuArticleGroups;
                }
                else {
                    ListMenuArticleGroups = (System.Collections.Generic.List<cMenuArticleGroup>)Session[SESSION_NAME_MENU_ARTICLE_GROUPS];
                }
                // Copies are added in SortOrder order, e.g. stored orders 3, 1, 2 give an editing
                // list ordered 1, 2, 3. Idiom designations are taken from each idiom's
                // txtDesignation text.
                foreach (cMenuArticleGroup mag in ListMenuArticleGroups.OrderBy(ag => { return ag.SortOrder; }))
                {
                   
                    cMenuArticleGroup editingMenuArticleGroup = new cMenuArticleGroup(mag.ID, mag.IsDeleted, mag.IsActive, mag.Designation, mag.SortOrder, mag.UniqueID);
                    foreach (MenuArticleGroupsEdit.cMenuArticleGroupIdiom magi in mag.Idioms)
                    {
                        editingMenuArticleGroup.Idioms.Add(new MenuArticleGroupsEdit.cMenuArticleGroupIdiom(magi.ID, magi.txtDesignation.Text, magi.IdiomID, dicIdioms[magi.IdiomID].Code, dicIdioms[magi.IdiomID].Designation)); ;
                    }
                    ListEditingMenuArticleGroups.Add(editingMenuArticleGroup);
                }
                Session[SESSION_NAME_MENU_ARTICLE_GROUPS_EDITING] = ListEditingMenuArticleGroups;
            }
            else
            {
                ListMenuArticleGroups = (System.Collections.Generic.List<cMenuArticleGroup>)Session[SESSION_NAME_MENU_ARTICLE_GROUPS];
                ListEditingMenuArticleGroups = (System.Collections.Generic.List<cMenuArticleGroup>)Session[SESSION_NAME_MENU_ARTICLE_GROUPS_EDITING];
            }
        }

        #endregion

        #region Events

        #region OnInit

        /// <summary>
        /// Handlers are attached and the lists loaded here, before Page_Load and the postback
        /// events, so ListEditingMenuArticleGroups is already filled when RowDataBound and the
        /// click handlers run.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
            wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs>(this.RowDataBound);

            this.LoadMenuArticleGroups();

            this.AddCSS(CurrentSession.Style.FileList);
        }

        #endregion

        #region OnLoad

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Columns, filter and buttons are set up only on the first request.
                wucFileList1.AddField( new cListField { DataField = "UniqueID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Designation", Resource.GetString("MenuArticleGroupsDesignation"), false, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), false);
                wucFileList1.AddField("SortOrder", Resource.GetString("MenuArticleGroupsSortOrder"), false, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(byte));
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveMenuArticleGroups"), "FileListOnlyActiveMenuArticleGroups", "IsActive=true");
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;

                wucFileList1.AddExtraButton(Resource.GetString("Insert"), "Insert", 90, 0, wucFileList.eExtraButtonAlign.Right);
                wucFileList1.AddExtraButton(Resource.GetString("Confirm"), "Confirm", 90, 0, wucFileList.eExtraButtonAlign.Right);
                wucFileList1.AddExtraButton(Resource.GetString("Cancel"), "Cancel", 90, 0, wucFileList.eExtraButtonAlign.Right);
               
                // Binds the grid by property name to the editing list, passing "!IsDeleted" as the
                // last argument.
                wucFileList1.InitList("GetListEditingMenuArticleGroups", "SortOrder", "UniqueID", false, true, true, null, 10, Unit.Percentage(100), false, false, "!IsDeleted");
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        #endregion
        #region RowDataBound

        protected void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows get arrows.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Matches the bound row to its group by UniqueID; SingleOrDefault throws if two
                // groups share one.
                cMenuArticleGroup menuGroup = ListEditingMenuArticleGroups.Where(ag => ag.UniqueID == Convert.ToInt32(System.Web.UI.DataBinder.Eval(e.Row.DataItem, "UniqueID"))).SingleOrDefault();
                if (menuGroup != null)
                {
                    // The bounds are taken over non-deleted groups only, so the first and last
                    // visible rows get the gray arrows.
                    int minSortOrder = ListEditingMenuArticleGroups.Where(ag => !ag.IsDeleted).OrderBy(ag => ag.SortOrder).First().SortOrder;
                    int maxSortOrder = ListEditingMenuArticleGroups.Where(ag => !ag.IsDeleted).OrderByDescending(ag => ag.SortOrder).First().SortOrder;

                    string imageUp = "up2.png";
                    string imageDown = "down2.png";

                    if (menuGroup.SortOrder == minSortOrder) imageUp = "up2Gray.png";
                    if (menuGroup.SortOrder == maxSortOrder) imageDown = "down2Gray.png";

                    // Each image's onclick writes "action|UniqueID" into hfContent, e.g. "0|7" for
                    // moving group 7 up, then posts back through lbChangeOrder. For the top or
                    // bottom row the matching postback script is empty, so that gray arrow only
                    // sets the field.
                    e.Row.Cells[(int)eColumn.SortOrder].Text = String.Format("<img onclick=\"document.getElementById('{3}').value='{5}{7}{4}';{8}\" src='{0}{1}' /><img onclick=\"document.getElementById('{3}').value='{6}{7}{4}';{9}\" src='{0}{2}' />", CurrentSession.Style.ImagesPath, imageUp, imageDown, hfContent.ClientID, menuGroup.UniqueID, (byte)eGridEdit.MoveUp, (byte)eGridEdit.MoveDown, '|', menuGroup.SortOrder != minSortOrder ? ClientScript.GetPostBackEventReference(lbChangeOrder, "") : "", menuGroup.SortOrder != maxSortOrder ? ClientScript.GetPostBackEventReference(lbChangeOrder, "") : "");
                }
            }
        }

        #endregion

        #region lbChangeOrder_Click

        /// <summary>
        /// Reads the action and UniqueID written by an arrow and swaps SortOrder with the nearest
        /// non-deleted neighbour in that direction. With orders 1, 3 and 5, moving the 5 up trades
        /// it with the 3, giving 3 and 5. Only the two values trade places, so the set of orders is
        /// unchanged. If there is no such neighbour, nothing moves.
        /// </summary>
        protected void lbChangeOrder_Click(object sender, EventArgs e)
        {
            string[] parameters = hfContent.Value.Split('|');
            eGridEdit editType = (eGridEdit)Convert.ToByte(parameters[0]);

            cMenuArticleGroup menuArticleGroup = ListEditingMenuArticleGroups.Where(ag => ag.UniqueID == Convert.ToInt32(parameters[1])).SingleOrDefault();
            if (menuArticleGroup != null)
            {
                switch (editType)
                {
                    case eGridEdit.MoveUp:
                        cMenuArticleGroup replacedMenuArticleGroup = ListEditingMenuArticleGroups.Where(ag => !ag.IsDeleted && ag.SortOrder < menuArticleGroup.SortOrder).OrderByDescending(mi => mi.SortOrder).FirstOrDefault();
                        if (replacedMenuArticleGroup != null)
                        {
                            byte currentSortOrder = replacedMenuArticleGroup.SortOrder;
                            replacedMenuArticleGroup.SortOrder = menuArticleGroup.SortOrder;
                            menuArticleGroup.SortOrder = currentSortOrder;
                        }
                        break;

                    case eGridEdit.MoveDown:
                        replacedMenuArticleGroup = ListEditingMenuArticleGroups.Where(ag => !ag.IsDeleted && ag.SortOrder > menuArticleGroup.SortOrder).OrderBy(ag => ag.SortOrder).FirstOrDefault();
                        if (replacedMenuArticleGroup != null)
                        {
                            byte currentSortOrder = replacedMenuArticleGroup.SortOrder;
                            replacedMenuArticleGroup.SortOrder = menuArticleGroup.SortOrder;
                            menuArticleGroup.SortOrder = currentSortOrder;
                        }
                        break;
                }
            }
            // Rebinds the grid so the new order is shown.
            wucFileList1.UpdateFileList(false);
        }
        #endregion

        #region wucFileList1_ControlCommand

/// <summary>
/// Dispatches the grid's commands and returns true on every path.
/// </summary>
private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.ExtraButton:

                    if (ItemID == "Confirm")
                    {
                        ConfirmForm();
                    }
                    else if (ItemID == "Insert")
                    {
                        // Clears the edit window's session entries before opening it, passing ID 0
                        // and the menu ID in the query string.
                        Session.Remove("MenuArticleGroupSelected");
                        Session.Remove("MenuArticleGroupEdit");

                        Window.Open("MenuArticleGroupsEdit", String.Format(Resource.GetString("MenuArticleGroupsInsertTitle"), Server.UrlDecode(Request.QueryString["menuDesignation"])), String.Format("{0}MenuArticleGroupsEdit.aspx?ID={1}&menuID={2}", CurrentSession.Path.HTTP.MFiles, 0, PageOperationID), 550, 345, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    }

                    else if (ItemID == "Cancel")
                    {
                        // Closes without copying the editing list onto the committed list.
                        Window.Close();
                    }
                    break;
                case wucFileList.eCommandType.Select:
                    // Same reset as Insert, but the selected item's ID goes into the query string.
                    Session.Remove("MenuArticleGroupSelected");
                    Session.Remove("MenuArticleGroupEdit");
                    Window.Open("MenuArticleGroupsEdit", String.Format(Resource.GetString("MenuArticleGroupsEditTitle"), Server.UrlDecode(Request.QueryString["menuDesignation"])), String.Format("{0}MenuArticleGroupsEdit.aspx?ID={1}&menuID={2}", CurrentSession.Path.HTTP.MFiles, ItemID, PageOperationID), 550, 345, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    break;

                case wucFileList.eCommandType.Delete:
                    RemoveArticleGroup(Convert.ToInt32(ItemID));
                    break;
                default:
                    // Any other command just clears the message panel.
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }
        #endregion
        #region RemoveArticleGroup

        /// <summary>
        /// Marks the group as deleted rather than removing it, so ConfirmForm still finds it and
        /// carries IsDeleted over to the committed list. An unknown UniqueID changes nothing, but
        /// the grid is still refreshed.
        /// </summary>
        private void RemoveArticleGroup(int uniqueID)
        {
            cMenuArticleGroup menuArticleGroup = ListEditingMenuArticleGroups.Where(ag => ag.UniqueID == uniqueID).SingleOrDefault();
            if (menuArticleGroup != null)
            {
                menuArticleGroup.IsDeleted = true;
            }

            wucFileList1.UpdateFileList(false);
        }
        #endregion

        #region Confirm Form

        /// <summary>
        /// Merges each editing group into the committed list by UniqueID, appending a new group
        /// when none matches; ID is not set on such a new group. Fields are copied, and idioms are
        /// rebuilt from their txtDesignation text with empty code and designation. Only the session
        /// is written here, not the database.
        /// </summary>
        private void ConfirmForm()
        {
            foreach (cMenuArticleGroup editingMenuArticleGroup in ListEditingMenuArticleGroups)
            {
                cMenuArticleGroup menuArticleGroup = ListMenuArticleGroups.Where(mi => mi.UniqueID == editingMenuArticleGroup.UniqueID).SingleOrDefault();
                if (menuArticleGroup == null)
                {
                    menuArticleGroup = new cMenuArticleGroup();
                    menuArticleGroup.UniqueID = editingMenuArticleGroup.UniqueID;
                    ListMenuArticleGroups.Add(menuArticleGroup);
                }

                menuArticleGroup.IsActive = editingMenuArticleGroup.IsActive;
                menuArticleGroup.Designation = editingMenuArticleGroup.Designation;
                menuArticleGroup.SortOrder = editingMenuArticleGroup.SortOrder;
                menuArticleGroup.IsDeleted = editingMenuArticleGroup.IsDeleted;

                menuArticleGroup.Idioms.Clear();
                foreach (MenuArticleGroupsEdit.cMenuArticleGroupIdiom articleGroupIdiom in editingMenuArticleGroup.Idioms)
                {
                    menuArticleGroup.Idioms.Add(new MenuArticleGroupsEdit.cMenuArticleGroupIdiom(articleGroupIdiom.ID, articleGroupIdiom.txtDesignation.Text, articleGroupIdiom.IdiomID,"",""));
                }
            }
            
            Session[SESSION_NAME_MENU_ARTICLE_GROUPS] = ListMenuArticleGroups;

            Window.Close();
        }

        #endregion

        #endregion
    }
}
