/*
 * Code-behind for a popup page that creates, edits or clones a menu record along with its idioms,
 * article groups and articles. OnInit loads the menu entity on every request from the page's
 * operation ID. The form fields are filled only on the first request, which also clears the
 * session lists that child popups use to hand back their edits. The Idioms, ArticleGroups and
 * Articles buttons open those child windows, and Confirm runs ConfirmForm. ConfirmForm checks that
 * the designation is free, saves the menu, then writes idioms, article groups and articles in that
 * order. Each child set comes from its session list when present, and on clone is otherwise copied
 * from the source menu; groups are saved before articles so articles can be pointed at the saved
 * group IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class MenuEdit : WebUIBasePage
    {
        /// <summary>
        /// Starts as a blank menu for the create case. LoadMenu replaces it with the stored row
        /// when the operation ID matches one. Because this happens on every request, ConfirmForm
        /// updates the entity loaded during that same postback.
        /// </summary>
        private DorneTia.Menu Menu = new DorneTia.Menu();

        public override string PageOptionID
        {
            get { return "fileMenus"; }
        }

        /// <summary>
        /// The button handlers are attached on every request so postback clicks reach
        /// wucButton_OnCommand. The cancel button is not attached here; it closes the window
        /// through its client-side OnClick script. LoadMenu runs on postbacks too, so Menu is ready
        /// for both BindForm and ConfirmForm.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonIdioms.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonArticleGroups.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonArticles.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);

            LoadMenu();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // First load only: drop child-window edits left in session by an earlier editing
                // session. Otherwise ConfirmForm would apply them to this menu.
                Session.Remove("MenuIdioms");
                Session.Remove("ListEditingMenuIdioms");
                Session.Remove("MenuArticleGroups");
                Session.Remove("ListEditingMenuArticleGroups");
                Session.Remove("MenuArticles");
                Session.Remove("ListEditingMenuArticles");

                wucButtonIdioms.InitButton("Idioms", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonArticleGroups.InitButton("ArticleGroups", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonArticles.InitButton("Articles", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The values "0" and "1" are what ddlType_SelectedIndexChanged and ConfirmForm
                // parse with Convert.ToByte. 0 asks for daily report templates and 1 for weekly
                // ones.
                ddlType.Items.Add(new ListItem(Resource.GetString("MenuTypeDaily"), ((byte)0).ToString()));
                ddlType.Items.Add(new ListItem(Resource.GetString("MenuTypeWeekly"), ((byte)1).ToString()));

                this.FillWithPriceTypes<ePriceType>(generalConfiguration.VisibleSalePrices, ref ddlPriceType, "SalesPrice{0}", "PriceTypeSalesPrice{0}");

                // Binding only on first load keeps the user's typed values across postbacks.
                BindForm();
            }

            // Applied on every request so the Escape key keeps running the close script after
            // postbacks.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #region SQL queries

        /// <summary>
        /// With an operation ID, the matching row replaces the blank Menu. If no row matches, Menu
        /// stays blank and IsActive is not set. Without an ID, the new menu starts active.
        /// </summary>
        private void LoadMenu()
        {
            if (PageOperationID != null)
            {
                var menus = from Menu in CompanyDatabase.Menus where Menu.ID == PageOperationID select Menu;
                if (menus.Any())
                {
                    Menu = menus.First();
                    return;
                }
            }
            else
            {
                Menu.IsActive = true;
            }
        }

        #endregion

        #region Form mappers

        /// <summary>
        /// The type is set and the report list refilled before the report name is selected.
        /// Selecting first would search an empty list, because the report list holds only templates
        /// for the chosen type.
        /// </summary>
        private void BindForm()
        {
            txtDesignation.Text = Menu.Designation;
            cbIsActive.Checked = Menu.IsActive;
            Global.SetSafeDropdownValue(ref ddlType, (int)Menu.Type);
            // Called directly with null arguments, since the handler ignores them and only reads
            // the type dropdown.
            ddlType_SelectedIndexChanged(null, null);
            Global.SetSafeDropdownValue(ref ddlReportName, Menu.ReportName);
            Global.SetSafeDropdownValue(ref ddlPriceType, (int)Menu.PriceType);
            txtText1.Text = Menu.Text1;
            txtText2.Text = Menu.Text2;

            txtDesignation.Focus();
        }

        /// <summary>
        /// Rebuilds the report template list for the selected type and keeps the previous choice
        /// where possible.
        /// </summary>
        protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string templateName = "";
            // Remember the current template so it can be offered again after the refill. On first
            // load the list has no selection, so nothing is remembered.
            if (ddlReportName.SelectedIndex >= 0)
                templateName = ddlReportName.SelectedValue;

            ddlReportName.Items.Clear();

            BusinessFunctions.BFPrint bfPrint = new Web.BusinessFunctions.BFPrint(CompanyDatabase, CurrentSession.ApplicationInfo);
            // The two flags ask for daily templates when the type is 0 and weekly templates when
            // it is 1; only one can be true.
            bfPrint.FillAvailableMenusTemplates(CurrentSession.Company.Number, ref ddlReportName, Convert.ToByte(ddlType.SelectedValue) == 0, Convert.ToByte(ddlType.SelectedValue) == 1);

            // Reselects the remembered template if the new type's list still contains it.
            Global.SetSafeDropdownValue(ref ddlReportName, templateName);
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Command strings are the names passed to InitButton in Page_Load.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Idioms":
                    // The idioms window gets the page operation parameters as its whole query
                    // string, hence the "?" prefix.
                    Window.Open("MenuIdioms",
                                String.Format(Resource.GetString("MenuIdiomsTitle"), txtDesignation.Text),
                                String.Format("{0}MenuIdiomsEdit.aspx{1}", CurrentSession.Path.HTTP.MFiles, GetPageOperationURLParameters("?")),
                                800,
                                300,
                                cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    break;
                case "ArticleGroups":
                    // Only the list page's editing key is cleared here. MenuArticleGroups, which
                    // holds the edits ConfirmForm saves, is kept, so reopening the window does not
                    // lose them.
                    Session.Remove("ListEditingMenuArticleGroups");
                    Window.Open("MenuArticleGroups",
                                String.Format(Resource.GetString("MenuArticleGroupsTitle"), txtDesignation.Text),
                                String.Format("{0}MenuArticleGroupsList.aspx?menuDesignation={1}{2}", CurrentSession.Path.HTTP.MFiles, Server.UrlEncode(txtDesignation.Text), GetPageOperationURLParameters("&")),
                                550,
                                375,
                                cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    break;
                case "Articles":
                    Session.Remove("ListEditingMenuArticles");
                    Window.Open("MenuArticles",
                                String.Format(Resource.GetString("MenuArticlesTitle"), txtDesignation.Text),
                                String.Format("{0}MenuArticlesList.aspx?menuType={1}{2}", CurrentSession.Path.HTTP.MFiles, ddlType.SelectedValue, GetPageOperationURLParameters("&")),
                                550,
                                370,
                                cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    break;
                case "Confirm":
                    ConfirmForm();
                    break;
            }
        }

        /// <summary>
        /// Validates, then saves the menu and its children. Any exception is logged, and the window
        /// stays open with an error message.
        /// </summary>
        private void ConfirmForm()
        {
            // For edit, the menu's own ID is excluded from the uniqueness check. For create and
            // clone it is 0, so any menu with this designation blocks saving. Example: editing
            // menu 7 named "A" passes unless another menu is also named "A". Cloning menu 7
            // without renaming it fails, because menu 7 itself matches.
            int currentID = (PageOperationID != null && PageOperation != ePageOperation.Clone) ? PageOperationID.Value : 0;
            if (
                CompanyDatabase.Menus.Where(m => m.Designation == txtDesignation.Text && m.ID != currentID)
                    .Any()
                )
            {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("MenuUpdateErrorDesignationInUse"), false);
                return;
            }

            try
            {
                if (PageOperation == ePageOperation.Clone)
                {
                    // Cloning swaps in a fresh entity, so the source menu loaded in OnInit is left
                    // unchanged and a new row is inserted.
                    Menu = new DorneTia.Menu();
                }

                Menu.Designation = txtDesignation.Text;
                Menu.IsActive = cbIsActive.Checked;
                Menu.Type = Convert.ToByte(ddlType.SelectedValue);
                Menu.ReportName = ddlReportName.SelectedValue;
                Menu.PriceType = Convert.ToByte(ddlPriceType.SelectedValue);
                Menu.Text1 = txtText1.Text;
                Menu.Text2 = txtText2.Text;
                // An existing menu is already tracked by the context, so only a new one needs
                // InsertOnSubmit.
                if (Menu.ID <= 0)
                    CompanyDatabase.Menus.InsertOnSubmit(Menu);

                // The menu is saved before any child row, and every child then takes Menu.ID as
                // read after this save.
                CompanyDatabase.SubmitChanges();

                // Idioms edited in the child window take precedence over the stored ones.
                if (Session["MenuIdioms"] != null)
                {

                    foreach (DorneTia.MenuIdiom menuIdiomItem in (List<DorneTia.MenuIdiom>)Session["MenuIdioms"])
                    {
                        DorneTia.MenuIdiom menuIdiom = null;

                        // A stored row is reused only when editing. When cloning, session items
                        // with IDs refer to the source menu's rows, so a new row is built instead
                        // and the source stays untouched.
                        if (menuIdiomItem.ID > 0 && PageOperation == ePageOperation.Edit)
                        {
                            menuIdiom = CompanyDatabase.MenuIdioms.Where(mi => mi.ID == menuIdiomItem.ID).Single();
                        }
                        else
                        {
                            menuIdiom = new DorneTia.MenuIdiom();
                        }

                        menuIdiom.MenuID = Menu.ID;
                        menuIdiom.IdiomID = menuIdiomItem.IdiomID;
                        menuIdiom.IsActive = menuIdiomItem.IsActive;
                        menuIdiom.Designation = menuIdiomItem.Designation;
                        menuIdiom.Text1 = menuIdiomItem.Text1;
                        menuIdiom.Text2 = menuIdiomItem.Text2;
                        menuIdiom.SortOrder = menuIdiomItem.SortOrder;
                        if (menuIdiom.ID == 0)
                            CompanyDatabase.MenuIdioms.InsertOnSubmit(menuIdiom);

                        CompanyDatabase.SubmitChanges();
                    }
                }
                else if (PageOperation == ePageOperation.Clone)
                {
                    // Copy the stuff over.
                    foreach (DorneTia.MenuIdiom menuIdiomItem in CompanyDatabase.MenuIdioms.Where(mi => mi.MenuID == PageOperationID))
                    {
                        // PageOperationID still holds the source menu's ID, so this copies the
                        // source's idioms onto the newly saved menu.
                        CompanyDatabase.MenuIdioms.InsertOnSubmit(new DorneTia.MenuIdiom() {
                            MenuID = Menu.ID,
                            IdiomID = menuIdiomItem.IdiomID,
                            IsActive = menuIdiomItem.IsActive,
                            Designation = menuIdiomItem.Designation,
                            Text1 = menuIdiomItem.Text1,
                            Text2 = menuIdiomItem.Text2,
                            SortOrder = menuIdiomItem.SortOrder
                        });
                        CompanyDatabase.SubmitChanges();
                    }
                }

                // Menu Article Groups & Idioms
                Dictionary<int, int> menuArticleGroupIDs = new Dictionary<int, int>(); // Para articles
                // menuArticleGroupIDs maps a group key to the saved group's database ID, so the
                // article step can repoint its group references. Session groups are keyed by
                // UniqueID, and clone copies by the source group's ID.
                if (Session["MenuArticleGroups"] != null)
                {
                    foreach (MenuArticleGroupsList.cMenuArticleGroup menuArticleGroupItem in (List<MenuArticleGroupsList.cMenuArticleGroup>)Session["MenuArticleGroups"])
                    {
                        DorneTia.MenuArticleGroup menuArticleGroup = null;
                        // As with idioms, existing rows are reused only in edit mode.
                        if (menuArticleGroupItem.ID > 0 && PageOperation == ePageOperation.Edit)
                        {
                            menuArticleGroup = CompanyDatabase.MenuArticleGroups.Where(mi => mi.ID == menuArticleGroupItem.ID).Single();
                        }
                        else
                        {
                            menuArticleGroup = new DorneTia.MenuArticleGroup();
                        }

                        // Items marked deleted are not saved; only stored ones are removed, in the
                        // else branch.
                        if (!menuArticleGroupItem.IsDeleted)
                        {
                            menuArticleGroup.MenuID = Menu.ID;
                            menuArticleGroup.IsActive = menuArticleGroupItem.IsActive;
                            menuArticleGroup.Designation = menuArticleGroupItem.Designation;
                            menuArticleGroup.SortOrder = menuArticleGroupItem.SortOrder;
                            if (menuArticleGroup.ID == 0)
                                CompanyDatabase.MenuArticleGroups.InsertOnSubmit(menuArticleGroup);

                            // Saved here so menuArticleGroup.ID is read after the save, both for
                            // the mapping and for the group's idioms.
                            CompanyDatabase.SubmitChanges();

                            // Dictionary.Add throws on a repeated UniqueID. The catch block then
                            // reports the error, and rows already written by earlier SubmitChanges
                            // calls in this method are not undone here.
                            menuArticleGroupIDs.Add(menuArticleGroupItem.UniqueID, menuArticleGroup.ID);

                            foreach (MenuArticleGroupsEdit.cMenuArticleGroupIdiom menuArticleGroupIdiomItem in menuArticleGroupItem.Idioms)
                            {
                                DorneTia.MenuArticleGroupIdiom menuArticleGroupIdiom = null;
                                if (menuArticleGroupIdiomItem.ID > 0 && PageOperation == ePageOperation.Edit)
                                {
                                    menuArticleGroupIdiom = CompanyDatabase.MenuArticleGroupIdioms.Where(agi => agi.ID == menuArticleGroupIdiomItem.ID).Single();
                                }
                                else
                                {
                                    menuArticleGroupIdiom = new DorneTia.MenuArticleGroupIdiom();
                                }

                                menuArticleGroupIdiom.MenuArticleGroupID = menuArticleGroup.ID;
                                // The designation is read from the item's text box.
                                menuArticleGroupIdiom.Designation = menuArticleGroupIdiomItem.txtDesignation.Text;
                                menuArticleGroupIdiom.IdiomID = menuArticleGroupIdiomItem.IdiomID;
                                // When cloning, the idiom row is always new, so it is inserted
                                // even though the group was built for the cloned menu.
                                if (menuArticleGroupIdiom.ID == 0 || PageOperation == ePageOperation.Clone)
                                    CompanyDatabase.MenuArticleGroupIdioms.InsertOnSubmit(menuArticleGroupIdiom);

                                CompanyDatabase.SubmitChanges();
                            }
                        }
                        else
                        {
                            // A deleted item that was never stored needs no work, and its new
                            // entity is simply discarded. For a stored group, its idioms are
                            // queued for deletion before the group itself.
                            if (menuArticleGroupItem.ID > 0 && PageOperation == ePageOperation.Edit)
                            {
                                CompanyDatabase.MenuArticleGroupIdioms.DeleteAllOnSubmit(CompanyDatabase.MenuArticleGroupIdioms.Where(agi => agi.MenuArticleGroupID == menuArticleGroup.ID));
                                CompanyDatabase.MenuArticleGroups.DeleteOnSubmit(menuArticleGroup);
                                CompanyDatabase.SubmitChanges();
                            }
                        }
                    }
                }
                else if (PageOperation == ePageOperation.Clone)
                {
                    // Copy the stuff over.
                    foreach (DorneTia.MenuArticleGroup menuArticleGroupItem in CompanyDatabase.MenuArticleGroups.Where(mi => mi.MenuID == PageOperationID))
                    {
                        // No session edits exist for this clone, so each source group is copied to
                        // the new menu.
                        DorneTia.MenuArticleGroup menuArticleGroup = new DorneTia.MenuArticleGroup()
                        {
                            MenuID = Menu.ID,
                            IsActive = menuArticleGroupItem.IsActive,
                            Designation = menuArticleGroupItem.Designation,
                            SortOrder = menuArticleGroupItem.SortOrder
                        };
                        CompanyDatabase.MenuArticleGroups.InsertOnSubmit(menuArticleGroup);
                        CompanyDatabase.SubmitChanges();

                        // Keyed by the source group's ID, so copied articles below can find their
                        // new group.
                        menuArticleGroupIDs.Add(menuArticleGroupItem.ID, menuArticleGroup.ID);

                        // Copies the source group's idioms onto the new group; they are written by
                        // the single submit that follows.
                        foreach (DorneTia.MenuArticleGroupIdiom menuArticleGroupIdiom in menuArticleGroupItem.MenuArticleGroupIdioms.Where(agi => agi.MenuArticleGroupID == menuArticleGroupItem.ID))
                        {
                            CompanyDatabase.MenuArticleGroupIdioms.InsertOnSubmit(new DorneTia.MenuArticleGroupIdiom() {
                                MenuArticleGroupID = menuArticleGroup.ID,
                                Designation = menuArticleGroupIdiom.Designation,
                                IdiomID = menuArticleGroupIdiom.IdiomID
                            });
                        }
                        CompanyDatabase.SubmitChanges();
                    }
                }

                if (Session["MenuArticles"] != null)
                {
                    // Articles come last so the group mapping is complete.
                    foreach (MenuArticlesList.cMenuArticle menuArticleItem in (List<MenuArticlesList.cMenuArticle>)Session["MenuArticles"])
                    {
                        DorneTia.MenuArticle menuArticle = null;
                        if (menuArticleItem.ID > 0 && PageOperation == ePageOperation.Edit)
                        {
                            menuArticle = CompanyDatabase.MenuArticles.Where(ma => ma.ID == menuArticleItem.ID).Single();
                        }
                        else
                        {
                            // MenuID is set only on new rows; reused rows already belong to this
                            // menu.
                            menuArticle = new DorneTia.MenuArticle() { MenuID = Menu.ID };
                        }

                        if (!menuArticleItem.IsDeleted)
                        {
                            // The group reference is translated through the mapping when a match
                            // exists and is kept unchanged otherwise. Example: if a group with
                            // UniqueID 3 was saved as ID 42, an article with ArticleGroupUniqueID
                            // 3 is stored with group 42, while a null reference stays null.
                            int? articleGroupID = menuArticleItem.ArticleGroupUniqueID;
                            if (articleGroupID != null && menuArticleGroupIDs.ContainsKey(menuArticleItem.ArticleGroupUniqueID.Value))
                                articleGroupID = menuArticleGroupIDs[menuArticleItem.ArticleGroupUniqueID.Value];

                            menuArticle.DayOfWeek = menuArticleItem.DayOfWeek;
                            menuArticle.ArticleID = menuArticleItem.ArticleID;
                            menuArticle.MenuArticleGroupID = articleGroupID;
                            menuArticle.SortOrder = menuArticleItem.SortOrder;
                            if (menuArticle.ID == 0)
                                CompanyDatabase.MenuArticles.InsertOnSubmit(menuArticle);

                            CompanyDatabase.SubmitChanges();
                        }
                        else
                        {
                            // Only stored articles are deleted, using a fresh fetch of the row by
                            // its ID.
                            if (menuArticleItem.ID > 0 && PageOperation == ePageOperation.Edit)
                            {
                                CompanyDatabase.MenuArticles.DeleteOnSubmit(CompanyDatabase.MenuArticles.Where(ma => ma.ID == menuArticleItem.ID).Single());
                                CompanyDatabase.SubmitChanges();
                            }
                        }
                    }
                }
                else if (PageOperation == ePageOperation.Clone)
                {
                    // Copy the stuff over.
                    foreach (DorneTia.MenuArticle menuArticleItem in CompanyDatabase.MenuArticles.Where(mi => mi.MenuID == PageOperationID))
                    {
                        // A source article whose group has no copy in the mapping, or that had no
                        // group, gets no group on the clone.
                        int? articleGroupID = null;
                        if (menuArticleItem.MenuArticleGroupID != null && menuArticleGroupIDs.ContainsKey(menuArticleItem.MenuArticleGroupID.Value))
                            articleGroupID = menuArticleGroupIDs[menuArticleItem.MenuArticleGroupID.Value];

                        DorneTia.MenuArticle menuArticle = new DorneTia.MenuArticle()
                        {
                            MenuID = Menu.ID,
                            ArticleID = menuArticleItem.ArticleID,
                            DayOfWeek = menuArticleItem.DayOfWeek,
                            MenuArticleGroupID = articleGroupID,
                            SortOrder = menuArticleItem.SortOrder
                        };
                        CompanyDatabase.MenuArticles.InsertOnSubmit(menuArticle);
                        CompanyDatabase.SubmitChanges();
                    }
                }

                // The flag tells the call whether this was an edit.
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
            }
            catch (Exception ex)
            {
                // Single() on a missing row, a duplicate mapping key or a failed submit all end
                // here. The error is logged, and the user sees a generic failure message.
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("MenuUpdateError"), false);
                return;
            }
        }

        #endregion

    }
}
