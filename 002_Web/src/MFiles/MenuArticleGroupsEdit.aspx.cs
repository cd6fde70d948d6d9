using Web.BusinessFunctions;
using Web.WebUserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class MenuArticleGroupsEdit : WebUIBasePage
    {
        #region Vars
        public const string SESSION_NAME_MENU_ARTICLE_GROUP_SELECTED = "MenuArticleGroupSelected";
        public const string SESSION_NAME_MENU_ARTICLE_GROUP_EDIT = "MenuArticleGroupEdit";
        #endregion

        #region MenuArticleGroups
        private MenuArticleGroupsList.cMenuArticleGroup MenuArticleGroup;
        private MenuArticleGroupsList.cMenuArticleGroup MenuArticleGroupEdit;
        public class cMenuArticleGroupIdiom
        {
            public int ID;
            public int IdiomID;
            public Label lblIdiomDesignation;
            public TextBox txtDesignation;

            public cMenuArticleGroupIdiom() { }

            /// <summary>
            /// Control IDs end in the idiom ID, so each language row gets unique, stable IDs across
            /// postbacks as long as the idiom list keeps the same order.
            /// </summary>
            public cMenuArticleGroupIdiom(int id, string designation, int idiomID, string idiomCode, string idiomDesignation)
            {
                ID = id;
                IdiomID = idiomID;
                lblIdiomDesignation = new Label();
                lblIdiomDesignation.ID = string.Format("lblIdiomDesignation_{0}", idiomID);
                lblIdiomDesignation.Text = string.Format("{0} - {1}", idiomCode, idiomDesignation);
                lblIdiomDesignation.CssClass = "cFormLabel";
                txtDesignation = new TextBox();
                txtDesignation.ID = string.Format("txtDesignation_{0}", IdiomID);
                txtDesignation.Text = designation;
                txtDesignation.Width = new Unit(300, UnitType.Pixel);
                txtDesignation.CssClass = "cFormGenericTextBox";
                // The text box accepts at most 50 characters per language.
                txtDesignation.MaxLength = 50;
            }
        }
        #endregion

        protected override void OnInit(EventArgs e)
        {
            // Wired before base.OnInit so the confirm handler is attached whenever the base
            // initialisation runs.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);

            // Built in OnInit so the dynamic text boxes exist before view state and posted values
            // are loaded and keep what the user typed.
            LoadMenuArticleGroupsIdioms();
            AddCSS(CurrentSession.Style.FileList);
        }


        private void LoadMenuArticleGroupsIdioms()
        {
            // Without the list session the fields stay null and Page_Load closes the window.
            if (Session["ListEditingMenuArticleGroups"] != null)
            {
                //verificar se a categoria presente na sessão (SESSION_NAME_MENU_ARTICLE_GROUP_SELECTED) está vazia
                if (Session[SESSION_NAME_MENU_ARTICLE_GROUP_SELECTED] == null)
                {
                    //verificar se a operação da página (PageOperation) é do tipo cpoEdit
                    if (PageOperation == ePageOperation.Edit)
                    {
                        //carregar a categoria para edição (MenuArticleGroup)
                        MenuArticleGroup = ((List<MenuArticleGroupsList.cMenuArticleGroup>)Session["ListEditingMenuArticleGroups"]).Where(ag => ag.UniqueID == PageOperationID).Single();
                    }
                    else
                    {
                        // A new group starts active with UniqueID 0, which ConfirmForm uses to
                        // spot it as new.
                        MenuArticleGroup = new MenuArticleGroupsList.cMenuArticleGroup()
                        {
                            IsActive = true
                        };
                    }

                    //colocar a categoria para edição (MenuArticleGroup) na sessão (SESSION_NAME_MENU_ARTICLE_GROUP_SELECTED)
                    Session[SESSION_NAME_MENU_ARTICLE_GROUP_SELECTED] = MenuArticleGroup;
                }
                else
                {
                    // On postbacks the session copy is reused, so edits land on the same object
                    // the parent list holds.
                    MenuArticleGroup = (MenuArticleGroupsList.cMenuArticleGroup)Session[SESSION_NAME_MENU_ARTICLE_GROUP_SELECTED];
                }



                //verificar se a categoria de edição (MenuArticleGroupEdit) e idiomas (MenuArticleGroupEdit.Idioms) estão vazias na sessão (SESSION_NAME_MENU_ARTICLE_GROUP_EDIT)
                if (Session[SESSION_NAME_MENU_ARTICLE_GROUP_EDIT] == null)
                {
                    //inicializar a nova categoria de edição (MenuArticleGroupEdit)
                    MenuArticleGroupEdit = new MenuArticleGroupsList.cMenuArticleGroup();

                    //inicializar a nova categoria de edição (MenuArticleGroupEdit) com a designação (Designation) da categoria de edição (MenuArticleGroup)
                    MenuArticleGroupEdit.Designation = MenuArticleGroup.Designation;

                    // If neither the session nor a valid menuID query value yields idioms, the
                    // group is edited with no language rows.
                    var idiomIDs = new List<int>();

                    // Verificar se existem idiomas carregados na sessão (MenuIdioms - Lista de MenuIdioms[], usado no idiomas)
                    if (Session["MenuIdioms"] != null)
                    {
                        //carregar os idiomas da sessão (MenuIdioms)
                        idiomIDs = (from mi in (List<MenuIdiom>)Session["MenuIdioms"] where mi.IsActive == true orderby mi.SortOrder select mi.IdiomID).ToList();
                    }
                    else
                    {
                        int menuID;

                        // Verificar se foi possível obter o ID de menu do 'MenuArticleGroup'
                        if (int.TryParse(Request.QueryString["menuID"], out menuID))
                        {
                            // Only active idioms of that menu, in their sort order, get a row.
                            idiomIDs = CompanyDatabase.MenuIdioms.Where(mi => mi.MenuID == menuID && mi.IsActive == true).OrderBy(i => i.SortOrder).Select(mi => mi.IdiomID).ToList();
                        }
                    }

                    var idiomsIdAndDatabases = new Dictionary<int, DorneTia.Idiom>();
                    foreach (DorneTia.Idiom idiom in CompanyDatabase.Idioms)
                    {
                        // Add throws on a repeated ID; the lookup below throws if an active idiom
                        // has no matching Idiom row.
                        idiomsIdAndDatabases.Add(idiom.ID, idiom);
                    }

                    //adicionar idiomas (IdiomID) na categorias de edição (MenuArticleGroupEdit)
                    foreach (var idiomID in idiomIDs)
                    {
                        // SingleOrDefault throws if the group holds two entries for the same
                        // idiom.
                        var item = MenuArticleGroup.Idioms.Where(i => i.IdiomID == idiomID).SingleOrDefault();
                        // Languages without a saved name start empty with ID 0, marking them as
                        // not yet stored.
                        MenuArticleGroupEdit.Idioms.Add(new cMenuArticleGroupIdiom((item == null) ? 0 : item.ID, (item == null) ? "" : item.txtDesignation.Text, idiomID, idiomsIdAndDatabases[idiomID].Code, idiomsIdAndDatabases[idiomID].Designation));
                    }

                    //colocar a nova categoria de edição (MenuArticleGroupEdit) na sessão (SESSION_NAME_MENU_ARTICLE_GROUP_EDIT)
                    Session[SESSION_NAME_MENU_ARTICLE_GROUP_EDIT] = MenuArticleGroupEdit;
                }
                else
                {
                    //aceder à categoria de edição (MenuArticleGroupEdit) e idiomas (MenuArticleGroupEdit.Idioms) da sessão (SESSION_NAME_MENU_ARTICLE_GROUP_EDIT) 
                    MenuArticleGroupEdit = (MenuArticleGroupsList.cMenuArticleGroup)Session[SESSION_NAME_MENU_ARTICLE_GROUP_EDIT];
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Null only when the editing list was missing from the session during OnInit.
            if (MenuArticleGroup == null)
            {
                Window.Close();
                return;
            }

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Se não tivermos permissão para editar, então colocar tudo em modo leitura
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // The active flag comes from the group itself, while the name comes from the edit
                // copy kept in session.
                cbIsActive.Checked = MenuArticleGroup.IsActive;
                txtDesignation.Text = MenuArticleGroupEdit.Designation;
                SetFocus(txtDesignation);
            }

            DrawMenuArticleGroupsIdiomsTable();

            // ESC fecha a janela
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #region Draw

        private void DrawMenuArticleGroupsIdiomsTable()
        {
            var alternate = true;

            // Rows are cleared and rebuilt on each request, reusing the same session-held
            // controls, so rows are never duplicated.
            TABLEMenuArticleGroupsIdioms.Rows.Clear();

            foreach (var editingMenuArticleGroupIdiom in MenuArticleGroupEdit.Idioms)
            {
                var row = new HtmlTableRow();

                // Rows alternate between the two list styles, starting with FileListRow.
                if (alternate)
                {
                    row.Attributes["class"] = "FileListRow";
                }
                else
                {
                    row.Attributes["class"] = "FileListAlternateRow";
                }

                alternate = !alternate;

                HTMLTools.AddCell(row, "cMenuArticleGroupIdiomsIdiomDesignation", editingMenuArticleGroupIdiom.lblIdiomDesignation);
                HTMLTools.AddCell(row, "cMenuArticleGroupIdiomsDesignation", editingMenuArticleGroupIdiom.txtDesignation);

                TABLEMenuArticleGroupsIdioms.Rows.Add(row);
            }
            
        }
        #endregion


        #region Events

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                //confirmar e validar o formulário
                ConfirmForm();
            }
        }


        /// <summary>
        /// Confirmar e validar o formulário
        /// </summary>
        private void ConfirmForm()
        {            
            MenuArticleGroup.IsActive = cbIsActive.Checked;
            //fazer a atribuição de designação da categoria (MenuArticleGroup.Designation) a partir do valor adicionado no controlo textbox (txtDesignation)
            MenuArticleGroup.Designation = txtDesignation.Text;

            //atribuir a categoria de edição a partir do controlo textbox (txtDesignation)
            foreach (cMenuArticleGroupIdiom editingMenuArticleGroupIdiom in MenuArticleGroupEdit.Idioms)
            {
                //adicionar ou atualizar a lista de categorias idiomas (MenuArticleGroup.Idioms) da categoria (MenuArticleGroup) com os valores editados (editingMenuArticleGroupIdiom)
                MenuArticleGroupsEdit.cMenuArticleGroupIdiom menuArticleGroupIdiom = MenuArticleGroup.Idioms.Where(i => i.IdiomID == editingMenuArticleGroupIdiom.IdiomID).SingleOrDefault();

                if (menuArticleGroupIdiom == null)
                {
                    //no código e na designação do idioma da opção a ser adicionada será colocado um string vazio
                    menuArticleGroupIdiom = new cMenuArticleGroupIdiom(0, editingMenuArticleGroupIdiom.txtDesignation.Text, editingMenuArticleGroupIdiom.IdiomID, "", "");
                    MenuArticleGroup.Idioms.Add(menuArticleGroupIdiom);
                }
                else
                {
                    menuArticleGroupIdiom.txtDesignation.Text = editingMenuArticleGroupIdiom.txtDesignation.Text;
                }
            }

            // Se a categoria for nova então colocar o SortOrder e UniqueID
            if (MenuArticleGroup.UniqueID == 0)
            {
                // Obter o ultimo UniqueID e SortOrder para saber onde colocar a nova categoria
                List<MenuArticleGroupsList.cMenuArticleGroup> editingMenuArticleGroups = (List<MenuArticleGroupsList.cMenuArticleGroup>)Session["ListEditingMenuArticleGroups"];

                int id = 0;
                byte order = 0;

                if (editingMenuArticleGroups.Any())
                {
                    // The new ID is one more than the highest existing one, e.g. IDs 3 and 7 give
                    // 8.
                    id = editingMenuArticleGroups.OrderByDescending(ag => ag.UniqueID).First().UniqueID;
                    order = editingMenuArticleGroups.OrderByDescending(ag => ag.SortOrder).First().SortOrder;
                }

                MenuArticleGroup.UniqueID = id + 1;
                // SortOrder is a byte; at 200 or above it is not raised, so new groups may share
                // the last order.
                if (order < 200)
                {
                    MenuArticleGroup.SortOrder = Convert.ToByte(order + 1);
                }

                editingMenuArticleGroups.Add(MenuArticleGroup);
            }

            Window.RefreshParentListAndCloseCurrentWindow(true);
        }
        #endregion
    }
}
