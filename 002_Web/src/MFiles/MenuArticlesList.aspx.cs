/*
 * Edits the list of articles of one menu, keeping two lists in Session across postbacks: a base
 * list read from the database, and an editing copy that also carries each article's code and
 * designation. OnInit wires the list control's events and loads both lists before Page_Load or any
 * postback handler runs, so every handler works on filled lists. The user filters by day of week
 * and group, swaps sort orders, marks rows deleted and opens an insert window, all against the
 * editing copy. Confirm copies the editing copy into the base list and stores it; Cancel only
 * closes the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    public class MenuArticlesList : WebUIBasePage
    {
        /// <summary>
        /// Nome da sessão dos articles.
        /// </summary>
        public const string SESSION_NAME_MENU_ARTICLES = "MenuArticles";

        /// <summary>
        /// Nome da sessão das articles editados.
        /// </summary>
        public const string SESSION_NAME_MENU_ARTICLES_EDITING = "ListEditingMenuArticles";

        /// <summary>
        /// Lowest and highest SortOrder of the rows now shown, found on the first bound row of each
        /// request; 0 means not yet computed, so while either is 0 they are computed again on every
        /// row.
        /// </summary>
        private byte firstSortOrder;
        private byte lastSortOrder;

        public MenuArticleGroupsList.cMenuArticleGroup MenuGroups;

        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected HtmlTableRow TRDayOfWeek;
        protected Label lblDayOfWeek;
        protected DropDownList ddlDayOfWeek;
        protected HtmlTableRow TRGroup;
        protected Label lblGroup;
        protected DropDownList ddlGroup;
        protected Web.WebUserControls.wucFileList wucFileList1;
        protected LinkButton lbChangeOrder;
        protected HiddenField hfContent;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// Lista de articles.
        /// </summary>
        public List<cMenuArticle> ListMenuArticles = new List<cMenuArticle>();

        /// <summary>
        /// Lista de articles que estão a ser editados.
        /// </summary>
        public List<cMenuArticle> ListEditingMenuArticles = new List<cMenuArticle>();

        /// <summary>
        /// Obtem a lista de articles que estão a ser editados.
        /// </summary>
        public List<cMenuArticle> GetListEditingMenuArticles
        {
            // InitList is given this property's name, and the getter reloads the lists from
            // Session first, so it returns the editing copy as the handlers of this request left
            // it.
            get
            {
                LoadMenuArticles();
                return ListEditingMenuArticles;
            }
        }

        /// <summary>
        /// Carrega os articles.
        /// </summary>
        private void LoadMenuArticles()
        {
            // The editing list is rebuilt whenever either key is missing; if only the editing key
            // is missing, the base list comes from Session and only the join below runs again.
            if (Session[SESSION_NAME_MENU_ARTICLES] == null || Session[SESSION_NAME_MENU_ARTICLES_EDITING] == null)
            {
                if (Session[SESSION_NAME_MENU_ARTICLES] == null)
                {
                    ListMenuArticles = new List<cMenuArticle>();
                    // UniqueID is set to the database ID, so loaded rows are matched by UniqueID
                    // in the same way as entries created later.
                    foreach (DorneTia.MenuArticle MenuArticleQuery in CompanyDatabase.MenuArticles.Where(ma => ma.MenuID == PageOperationID))
                    {
                        ListMenuArticles.Add(
                        new cMenuArticle
                        {
                            ID = MenuArticleQuery.ID,
                            UniqueID = MenuArticleQuery.ID,
                            DayOfWeek = MenuArticleQuery.DayOfWeek,
                            ArticleGroupUniqueID = MenuArticleQuery.MenuArticleGroupID,
                            ArticleID = MenuArticleQuery.ArticleID,
                            SortOrder = MenuArticleQuery.SortOrder,
                            IsDeleted = false
                        });
                    }
                    // The same list instance is stored, so ConfirmForm's changes to it are seen
                    // through this key.
                    Session[SESSION_NAME_MENU_ARTICLES] = ListMenuArticles;
                }
                else { ListMenuArticles = (List<cMenuArticle>)Session[SESSION_NAME_MENU_ARTICLES]; }
                // Inner join on ArticleID: a menu article whose ArticleID has no row in Articles
                // is left out of the editing list. For example, with 3 base entries and one
                // unknown ArticleID, the editing list holds 2. Each entry is a new object, so
                // edits here leave the base list untouched until ConfirmForm copies them.
                ListEditingMenuArticles = ListMenuArticles.Join(CompanyDatabase.Articles, ma => ma.ArticleID, a => a.ID, (ma, a) => new cMenuArticle { ID = ma.ID, UniqueID = ma.UniqueID, DayOfWeek = ma.DayOfWeek, ArticleGroupUniqueID = ma.ArticleGroupUniqueID, ArticleID = ma.ArticleID, SortOrder = ma.SortOrder, IsDeleted = ma.IsDeleted, ArticleCode = a.ArticleCode, ArticleDesignation = a.Designation }).ToList();
                Session[SESSION_NAME_MENU_ARTICLES_EDITING] = ListEditingMenuArticles;
            }
            else
            {
                // These objects are changed in place by lbChangeOrder_Click and RemoveArticle, and
                // neither of them writes the lists back to Session.
                ListMenuArticles = (List<cMenuArticle>)Session[SESSION_NAME_MENU_ARTICLES];
                ListEditingMenuArticles = (List<cMenuArticle>)Session[SESSION_NAME_MENU_ARTICLES_EDITING];
            }
        }

        /// <summary>
        /// Evento disparado antes da página ser carregada.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Handlers are attached in OnInit so that they are in place before the list control
            // raises its events on postback.
            wucFileList1.OnCommand += new System.Func<Web.WebUserControls.wucFileList.eCommandType, string, bool>(this.wucFileList1_ControlCommand);
            wucFileList1.OnRowDataBound += new System.Action<object, GridViewRowEventArgs>(this.RowDataBound);
            LoadMenuArticles();
            AddCSS(CurrentSession.Style.FileList);
        }

        /// <summary>
        /// Evento disparado quando a página é carregada.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only menuType "1" fills the weekday list; the values are DayOfWeek numbers as
                // bytes (Monday "1" through Saturday "6", Sunday "0"). Otherwise the list stays
                // empty, so SelectedIndex is -1 and the filters match DayOfWeek null.
                string tSelectedMenuType = Request.QueryString["menuType"];
                if (tSelectedMenuType == ((byte)1).ToString())
                {
                    ddlDayOfWeek.Items.Add(new ListItem(Resource.GetString("WeekDayMonday"), ((byte)DayOfWeek.Monday).ToString()));
                    ddlDayOfWeek.Items.Add(new ListItem(Resource.GetString("WeekDayTuesday"), ((byte)DayOfWeek.Tuesday).ToString()));
                    ddlDayOfWeek.Items.Add(new ListItem(Resource.GetString("WeekDayWednesday"), ((byte)DayOfWeek.Wednesday).ToString()));
                    ddlDayOfWeek.Items.Add(new ListItem(Resource.GetString("WeekDayThursday"), ((byte)DayOfWeek.Thursday).ToString()));
                    ddlDayOfWeek.Items.Add(new ListItem(Resource.GetString("WeekDayFriday"), ((byte)DayOfWeek.Friday).ToString()));
                    ddlDayOfWeek.Items.Add(new ListItem(Resource.GetString("WeekDaySaturday"), ((byte)DayOfWeek.Saturday).ToString()));
                    ddlDayOfWeek.Items.Add(new ListItem(Resource.GetString("WeekDaySunday"), ((byte)DayOfWeek.Sunday).ToString()));
                }
                else
                {
                    TRDayOfWeek.Visible = false;
                }

                // Carregar Grupos
                if (Session["MenuArticleGroups"] != null)
                {
                    // Groups from Session use UniqueID as value, groups from the database use ID;
                    // either way only active groups are added, in SortOrder order.
                    foreach (MenuArticleGroupsList.cMenuArticleGroup MenuArticleGroup in ((List<MenuArticleGroupsList.cMenuArticleGroup>)Session["MenuArticleGroups"]).OrderBy(mi => mi.SortOrder))
                    {
                        if (MenuArticleGroup.IsActive)
                        {
                            ddlGroup.Items.Add(new ListItem(MenuArticleGroup.Designation, MenuArticleGroup.UniqueID.ToString()));
                        }
                    }
                }
                else
                {
                    foreach (DorneTia.MenuArticleGroup MenuArticleGroup in CompanyDatabase.MenuArticleGroups.Where(mi => mi.MenuID == PageOperationID).OrderBy(mi => mi.SortOrder))
                    {
                        if (MenuArticleGroup.IsActive)
                        {
                            ddlGroup.Items.Add(new ListItem(MenuArticleGroup.Designation, MenuArticleGroup.ID.ToString()));
                        }
                    }
                }
                // Esconder
                if (ddlGroup.Items.Count == 0)
                {
                    TRGroup.Visible = false;
                }

                // Preparar FileList
                wucFileList1.AddField(new Web.WebUserControls.cListField { DataField = "UniqueID", Visible = false, FieldType = typeof(Int32) });
                // Columns are added in order after the hidden UniqueID; RowDataBound writes to
                // cell index eColumn.SortOrder, so that index must still point at the SortOrder
                // column if columns change.
                wucFileList1.AddField("ArticleCode", Resource.GetString("MenuArticleCode"), false, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(String), false);
                wucFileList1.AddField("ArticleDesignation", Resource.GetString("MenuArticleDesignation"), false, new Unit(250, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(String), false);
                wucFileList1.AddField("SortOrder", Resource.GetString("MenuArticleGroupsSortOrder"), false, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(Byte), false);
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                wucFileList1.AddExtraButton(Resource.GetString("Insert"), "Insert", new Unit(90, UnitType.Pixel), 0, Web.WebUserControls.wucFileList.eExtraButtonAlign.Right);
                wucFileList1.AddExtraButton(Resource.GetString("Confirm"), "Confirm", new Unit(90, UnitType.Pixel), 0, Web.WebUserControls.wucFileList.eExtraButtonAlign.Right);
                wucFileList1.AddExtraButton(Resource.GetString("Cancel"), "Cancel", new Unit(90, UnitType.Pixel), 0, Web.WebUserControls.wucFileList.eExtraButtonAlign.Right);
                // The list reads its data through GetListEditingMenuArticles, sorts by SortOrder,
                // keys rows by UniqueID and starts with the filter from GetFilter.
                wucFileList1.InitList("GetListEditingMenuArticles", "SortOrder", "UniqueID", false, true, true, null, 10, new Unit(100, UnitType.Percentage), false, false, GetFilter());
            }
            // Escape da página
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Atualiza a filtragem da lista.
        /// </summary>
        private void UpdateListFilter()
        {
            wucFileList1.SetQuery(GetFilter());
        }

        /// <summary>
        /// Retorna a filtragem da lista.
        /// </summary>
        private String GetFilter()
        {
            // Builds the same conditions GetSelectedList applies in memory; the two must stay in
            // step. Example: day "1" and group "5" give "!IsDeleted && DayOfWeek=1 &&
            // ArticleGroupUniqueID=5"; with no day list and group "0" the result is "!IsDeleted &&
            // DayOfWeek=null && ArticleGroupUniqueID=null".
            String tFilter = "!IsDeleted";

            if (ddlDayOfWeek.SelectedIndex >= 0)
            {
                tFilter += String.Format(" && DayOfWeek={0}", ddlDayOfWeek.SelectedValue);
            }
            else
            {
                tFilter += " && DayOfWeek=null";
            }
            if (ddlGroup.SelectedIndex >= 0 && ddlGroup.SelectedValue != "0")
            {
                tFilter += String.Format(" && ArticleGroupUniqueID={0}", ddlGroup.SelectedValue);
            }
            else
            {
                tFilter += " && ArticleGroupUniqueID=null";
            }
            return tFilter;
        }

        /// <summary>
        /// Retorna a lista de articles selecionada.
        /// </summary>
        private IEnumerable<cMenuArticle> GetSelectedList()
        {
            // The query is deferred, so the dropdown values are read each time the result is
            // enumerated, not when this method returns.
            IEnumerable<cMenuArticle> SelectedMenuArticles = ListEditingMenuArticles.Where(ag => !ag.IsDeleted);
            if (ddlDayOfWeek.SelectedIndex >= 0)
            {
                SelectedMenuArticles = SelectedMenuArticles.Where(l => l.DayOfWeek == Convert.ToByte(ddlDayOfWeek.SelectedValue));
            }
            else
            {
                SelectedMenuArticles = SelectedMenuArticles.Where(l => l.DayOfWeek == null);
            }
            if (ddlGroup.SelectedIndex >= 0 && ddlGroup.SelectedValue != "0")
            {
                SelectedMenuArticles = SelectedMenuArticles.Where(l => l.ArticleGroupUniqueID == Convert.ToInt32(ddlGroup.SelectedValue));
            }
            else
            {
                SelectedMenuArticles = SelectedMenuArticles.Where(l => l.ArticleGroupUniqueID == null);
            }
            return SelectedMenuArticles;
        }

        /// <summary>
        /// Colunas da lista
        /// </summary>
        private enum eColumn
        {
            UniqueID = 1,
            SortOrder = 4
        }

        /// <summary>
        /// Comandos das opções editáveis na lista
        /// </summary>
        private enum eGridEdit
        {
            /// <summary>
            /// The number written before the '|' in hfContent by the row images.
            /// </summary>
            MoveUp = 0,
            MoveDown = 1
        }

        /// <summary>
        /// Evento executado quando é efetuada alguma alteração à lista.
        /// </summary>
        protected void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Apenas á dataRow
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Procurar MenuArticle na lista
                cMenuArticle tMenuArticle = ListEditingMenuArticles.Where(ma => ma.UniqueID == Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "UniqueID"))).SingleOrDefault();
                // Rows whose UniqueID is not in the editing list get no move images.
                if (tMenuArticle != null)
                {
                    // Ajudantes para Move Up/Down
                    if (firstSortOrder == 0 || lastSortOrder == 0)
                    {
                        // Computed from the same subset the list filter shows, so the ends are
                        // those of the current day and group.
                        IEnumerable<cMenuArticle> SelectedMenuArticles = GetSelectedList();
                        firstSortOrder = SelectedMenuArticles.OrderBy(ag => ag.SortOrder).First().SortOrder;
                        lastSortOrder = SelectedMenuArticles.OrderByDescending(ag => ag.SortOrder).First().SortOrder;
                    }

                    // Colunas
                    string ImgUpPath = "up2.png";
                    string ImgDownPath = "down2.png";
                    // The first row gets a gray up image and the last a gray down image; a single
                    // row gets both.
                    if (tMenuArticle.SortOrder == firstSortOrder) { ImgUpPath = "up2Gray.png"; }
                    if (tMenuArticle.SortOrder == lastSortOrder) { ImgDownPath = "down2Gray.png"; }

                    // Each image's onclick writes "command|UniqueID" into hfContent, e.g. "0|42"
                    // to move row 42 up, then posts back through lbChangeOrder. At the ends the
                    // postback script is empty, so a click only sets the field.
                    e.Row.Cells[(byte)eColumn.SortOrder].Text = String.Format("<img onclick=\"document.getElementById('{3}').value='{5}{7}{4}';{8}\" src='{0}{1}' /><img onclick=\"document.getElementById('{3}').value='{6}{7}{4}';{9}\" src='{0}{2}' />", CurrentSession.Style.ImagesPath, ImgUpPath, ImgDownPath, hfContent.ClientID, tMenuArticle.UniqueID, (byte)eGridEdit.MoveUp, (byte)eGridEdit.MoveDown, '|', (tMenuArticle.SortOrder != firstSortOrder) ? ClientScript.GetPostBackEventReference(lbChangeOrder, "") : "", (tMenuArticle.SortOrder != lastSortOrder) ? ClientScript.GetPostBackEventReference(lbChangeOrder, "") : "");
                }
            }
        }

        /// <summary>
        /// Evento executado quando o utilizador pressiona um dos botões de alteração de ordenação das produtos na lista (MoveUp|MoveDown)
        /// </summary>
        protected void lbChangeOrder_Click(object sender, EventArgs e)
        {
            // parameters[0] is the eGridEdit value and parameters[1] the UniqueID, as written by
            // RowDataBound.
            String[] parameters = hfContent.Value.Split('|');
            eGridEdit tCommand = (eGridEdit)Convert.ToByte(parameters[0]);

            cMenuArticle tMenuArticle = ListEditingMenuArticles.Where(ag => ag.UniqueID == Convert.ToInt32(parameters[1])).SingleOrDefault();
            if (tMenuArticle != null)
            {
                switch (tCommand)
                {
                    case eGridEdit.MoveUp:
                        // Takes the nearest lower SortOrder within the current day and group and
                        // swaps values. Example: orders 1, 3, 5; moving the 3 up gives it 1 and
                        // the former 1 gets 3. Gaps in the numbering are kept.
                        cMenuArticle cMenuArticleUp = GetSelectedList().Where(ma => ma.SortOrder < tMenuArticle.SortOrder).OrderByDescending(ma => ma.SortOrder).FirstOrDefault();
                        if (cMenuArticleUp != null)
                        {
                            byte tSortOrder = cMenuArticleUp.SortOrder;
                            cMenuArticleUp.SortOrder = tMenuArticle.SortOrder;
                            tMenuArticle.SortOrder = tSortOrder;
                        }
                        break;

                    case eGridEdit.MoveDown:
                        // Same swap with the nearest higher SortOrder; nothing changes if none
                        // exists.
                        cMenuArticle cMenuArticleDown = GetSelectedList().Where(ma => ma.SortOrder > tMenuArticle.SortOrder).OrderBy(ma => ma.SortOrder).FirstOrDefault();
                        if (cMenuArticleDown != null)
                        {
                            byte tSortOrder = cMenuArticleDown.SortOrder;
                            cMenuArticleDown.SortOrder = tMenuArticle.SortOrder;
                            tMenuArticle.SortOrder = tSortOrder;
                        }
                        break;
                }
            }

            // Rebinds the list so rows and move images show the new orders.
            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Evento disparado sempre que é alterado a ddl do DayOfWeek.
        /// </summary>
        protected void ddlDayOfWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateListFilter();
        }

        /// <summary>
        /// Evento disparado sempre que é alterado a ddl do Group.
        /// </summary>
        protected void ddlGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateListFilter();
        }

        /// <summary>
        /// Evento disparado ao pressionar num comando da lista.
        /// </summary>
        private bool wucFileList1_ControlCommand(Web.WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case Web.WebUserControls.wucFileList.eCommandType.Delete:
                    // Delete only sets IsDeleted, which hides the row through the filter; the base
                    // list changes only when Confirm copies the flag.
                    RemoveArticle(Convert.ToInt32(ItemID));
                    break;

                case Web.WebUserControls.wucFileList.eCommandType.ExtraButton:
                    switch (ItemID)
                    {
                        case "Insert":
                            string tDayOfWeek = "";
                            // Day and group are passed as the selected values or empty; unlike the
                            // filters, a group value "0" is passed on unchanged.
                            if (ddlDayOfWeek.SelectedIndex >= 0)
                            {
                                tDayOfWeek = ddlDayOfWeek.SelectedValue;
                            }
                            string tArticleGroupID = "";
                            if (ddlGroup.SelectedIndex >= 0)
                            {
                                tArticleGroupID = ddlGroup.SelectedValue;
                            }
                            IEnumerable<cMenuArticle> SelectedMenuArticles = GetSelectedList();
                            // lastSortOrder becomes the highest order in the current subset; if
                            // the subset is empty it is not changed here.
                            if (SelectedMenuArticles.Any())
                            {
                                lastSortOrder = SelectedMenuArticles.OrderByDescending(ag => ag.SortOrder).First().SortOrder;
                            }
                            // The edit window gets the menu, day, group and last sort order in its
                            // query string; the title uses the decoded menuDesignation from this
                            // page's query string.
                            Window.Open("MenuArticleEdit", String.Format(Resource.GetString("MenuArticlesInsertTitle"), Server.UrlDecode(Request.QueryString["menuDesignation"])), String.Format("{0}MenuArticlesEdit.aspx?menuID={1}&dayOfWeek={2}&groupID={3}&lastSortOrder={4}", CurrentSession.Path.HTTP.MFiles, PageOperationID, tDayOfWeek, tArticleGroupID, this.lastSortOrder), 400, 130, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                            break;

                        case "Confirm":
                            ConfirmForm();
                            break;

                        case "Cancel":
                            Window.Close();
                            break;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Remove um article.
        /// </summary>
        private void RemoveArticle(int uniqueID)
        {
            cMenuArticle tMenuArticle = ListEditingMenuArticles.Where(ag => ag.UniqueID == uniqueID).SingleOrDefault();
            if (tMenuArticle != null)
            {
                tMenuArticle.IsDeleted = true;
            }

            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Confirma o formulário.
        /// </summary>
        private void ConfirmForm()
        {
            foreach (cMenuArticle editingMenuArticle in ListEditingMenuArticles)
            {
                // Entries are matched by UniqueID; any entry without a match gets a new base entry
                // whose ID stays 0.
                cMenuArticle tMenuArticle = ListMenuArticles.Where(ma => ma.UniqueID == editingMenuArticle.UniqueID).SingleOrDefault();
                if (tMenuArticle == null)
                {
                    tMenuArticle = new cMenuArticle { UniqueID = editingMenuArticle.UniqueID };
                    ListMenuArticles.Add(tMenuArticle);
                }

                // Code and designation are not copied, and deleted entries remain in the base list
                // with IsDeleted true. Base entries left out by the join in LoadMenuArticles are
                // not touched.
                tMenuArticle.ArticleID = editingMenuArticle.ArticleID;
                tMenuArticle.DayOfWeek = editingMenuArticle.DayOfWeek;
                tMenuArticle.ArticleGroupUniqueID = editingMenuArticle.ArticleGroupUniqueID;
                tMenuArticle.IsDeleted = editingMenuArticle.IsDeleted;
                tMenuArticle.SortOrder = editingMenuArticle.SortOrder;
            }

            // Only the base key is written; the editing key keeps its current list.
            Session[SESSION_NAME_MENU_ARTICLES] = ListMenuArticles;


            Window.Close();
        }

        #region Auxiliar

        /// <summary>
        /// One menu article row. For loaded rows UniqueID equals ID; entries created in ConfirmForm
        /// have only UniqueID set. A null DayOfWeek or ArticleGroupUniqueID means no day or no
        /// group, which is what the "=null" filter terms match.
        /// </summary>
        public class cMenuArticle
        {
            public int ID;
            public int UniqueID;
            public byte? DayOfWeek;
            public int? ArticleGroupUniqueID;
            public int ArticleID;
            public string ArticleCode;
            public string ArticleDesignation;
            public byte SortOrder;
            public bool IsDeleted;
        }

        #endregion
    }
}
