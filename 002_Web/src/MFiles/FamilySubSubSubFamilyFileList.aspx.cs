using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class FamilySubSubSubFamilyFileList : WebUIBasePage
    {
        /// <summary>
        /// Height in pixels of one list row. RowsHeight is derived from it, e.g. 10 rows * 22 = 220
        /// px.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 500;
        private const int WindowHeight = 190;

        /// <summary>
        /// Stays 0 unless the terminal's row count overrides the list's page size. It is recomputed
        /// in OnInit on every request, because the resize script in Page_Load needs it on postbacks
        /// too.
        /// </summary>
        private int RowsHeight = 0;

        /// <summary>
        /// Representa o número de linhas que serão usadas em cada página da lista
        /// </summary>
        private int FileListPageSize = 0;

        /// <summary>
        /// Indica que o númerod e linhas serão obtidas das configurações do terminal
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows = false;

        /// <summary>
        /// Parent sub-sub-family ID from the query string. Convert.ToInt32 turns a missing value
        /// into 0, so the list filter then matches only rows with ParentUniqueID 0.
        /// </summary>
        private int ParentUniqueID;

        public override string PageOptionID
        {
            get
            {
                return "fileFamilies";
            }
        }

        /// <summary>
        /// Contêm a lista de sub-sub-subfamílias
        /// </summary>
        public FamilyEdit.cSubFamilies SubSubSubFamilies = new FamilyEdit.cSubFamilies();

        #region SubSubSubFamiliesListValues
        /// <summary>
        /// Bound by name in InitList. Each read reloads from session, so the list shows edits and
        /// deletes made by other windows that share the session collection.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, FamilyEdit.cSubFamily>.ValueCollection SubSubSubFamiliesListValues
        {
            get
            {
                LoadSubSubSubFamilies();
                return SubSubSubFamilies.GetAll();
            }
        }
        #endregion

        #region OnInit
        /// <summary>
        /// Create the controls dynamically
        /// </summary>
        /// <param name="e">The event of initialization</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            // Read before the list is initialised so the filter in Page_Load and the URLs built on
            // commands use the same parent.
            ParentUniqueID = Convert.ToInt32(Request.QueryString["parentUniqueID"]);

            LoadSubSubSubFamilies();

            // Verifica se estiver definido o número de linhas da interface visual, para superar o que está definido na classe
            UseVisualInterfaceFileListNumberOfRows = false;
            // The override applies only when a row count is set, is non-zero and differs from the
            // list's own page size. Otherwise the default layout is kept.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;

                // Calcula a nova altura
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight + 0;
                
                // The window is resized only on the first load, so a postback does not resize it
                // again.
                if (!IsPostBack)
                {
                    // Ajusta o tamanho da janela para ficar ajustar melhor ao número de linhas da interface visual
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
        }
        #endregion

        #region LoadSubSubSubFamilies
        /// <summary>
        /// If the session entry is absent, the previous collection is kept. On a first request that
        /// is an empty cSubFamilies.
        /// </summary>
        private void LoadSubSubSubFamilies()
        {
            if (Session[FamilyEdit.SESSION_NAME_SUBSUBSUBFAMILIES] != null)
            {
                SubSubSubFamilies = (FamilyEdit.cSubFamilies)Session[FamilyEdit.SESSION_NAME_SUBSUBSUBFAMILIES];
            }
        }
        #endregion

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            // Caso seja a prime1ira vez em que a página é carregada ...
            if (!IsPostBack)
            {
                // Adiciona campos a lista
                wucFileList1.AddField(new cListField() { DataField = "UniqueID", Visible = false, FieldType = typeof(int) });
                // The code column is declared as int so that it sorts numerically, not as text.
                wucFileList1.AddField("Code", Resource.GetString("SubSubSubFamilyCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(int));
                wucFileList1.AddField("Designation", Resource.GetString("SubSubSubFamilyDesignation"), true, Unit.Empty, HorizontalAlign.Left);
                // The base type is used because ASP.NET runs a generated subclass of this page.
                // GetType() alone would name that subclass.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;

                // Verifica se o usuário definiu o numeor de linhas nas configurações, se sim, usa este número, para superar o que está definido na classe                
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;

                // Only the current parent's rows that are not flagged Deleted are shown. Insert,
                // delete and clone all depend on CanEdit, not on separate insert or delete rights.
                wucFileList1.InitList("SubSubSubFamiliesListValues", "Designation", "UniqueID", PageOptionAccess.CanEdit, PageOptionAccess.CanEdit, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanEdit, true, string.Format("!Deleted && ParentUniqueID=={0}", ParentUniqueID));
            }

            // Caso esteja definido o número de linhas da interface visual, ajuste a lista
            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // The table is 10 px taller than the rows, e.g. 10 rows give 220 + 10 = 230 px.
                // The script is registered on every request so that the height survives partial
                // postbacks.
                string sScript = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(Page, this.GetType(), "ResizePanel", sScript, true);
            }
        }
        #endregion

        #region wucFileList1_ControlCommand
        /// <summary>
        /// Tributa os eventos caso os botões de comando de wucFileList1 sejam pressionados
        /// </summary>
        /// <param name="command">O comando que foi pressionado</param>
        /// <param name="ItemID">O ID do item selecionado</param>
        /// <returns>True caso o comando seja aceitado</returns>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                // The designations arrive URL-encoded. They are decoded for the title and
                // re-encoded for the child URL, so each one is encoded exactly once in the new
                // query string.
                case wucFileList.eCommandType.Select:
                    // Edita a Sub-Sub-SubFamília

                    Window.Open("FamilySubSubSubFamilyEdit", Resource.GetFormatedString("FamilySubSubSubFamilyEditTitle", Server.UrlDecode(Request.QueryString["FamilyDesignation"]), Server.UrlDecode(Request.QueryString["SubFamilyDesignation"]), Server.UrlDecode(Request.QueryString["SubSubFamilyDesignation"])), string.Format("{0}FamilySubSubSubFamilyEdit.aspx?id={1}&SubSubFamilyID={2}&ParentUniqueID={3}&FamilyDesignation={4}&SubFamilyDesignation={5}&SubSubFamilyDesignation={6}", CurrentSession.Path.HTTP.MFiles, Server.UrlEncode(ItemID), PageOperationID, ParentUniqueID, Server.UrlEncode(Server.UrlDecode(Request.QueryString["FamilyDesignation"])), Server.UrlEncode(Server.UrlDecode(Request.QueryString["SubFamilyDesignation"])), Server.UrlEncode(Server.UrlDecode(Request.QueryString["SubSubFamilyDesignation"]))), 400, 165);
                    break;

                case wucFileList.eCommandType.Clone:
                    // Clona a Sub-Sub-SubFamília

                    Window.Open("FamilySubSubSubFamilyEdit", Resource.GetFormatedString("FamilySubSubSubFamilyCloneTitle", Server.UrlDecode(Request.QueryString["FamilyDesignation"]), Server.UrlDecode(Request.QueryString["SubFamilyDesignation"]), Server.UrlDecode(Request.QueryString["SubSubFamilyDesignation"])), string.Format("{0}FamilySubSubSubFamilyEdit.aspx?cloneid={1}&SubSubFamilyID={2}&ParentUniqueID={3}&FamilyDesignation={4}&SubFamilyDesignation={5}&SubSubFamilyDesignation={6}", CurrentSession.Path.HTTP.MFiles, Server.UrlEncode(ItemID), PageOperationID, ParentUniqueID, Server.UrlEncode(Server.UrlDecode(Request.QueryString["FamilyDesignation"])), Server.UrlEncode(Server.UrlDecode(Request.QueryString["SubFamilyDesignation"])), Server.UrlEncode(Server.UrlDecode(Request.QueryString["SubSubFamilyDesignation"]))), 400, 165);
                    break;

                case wucFileList.eCommandType.Insert:
                    // Insere uma nova Sub-Sub-SubFamília

                    Window.Open("FamilySubSubSubFamilyEdit", Resource.GetFormatedString("FamilySubSubSubFamilyInsertTitle", Server.UrlDecode(Request.QueryString["FamilyDesignation"]), Server.UrlDecode(Request.QueryString["SubFamilyDesignation"]), Server.UrlDecode(Request.QueryString["SubSubFamilyDesignation"])), string.Format("{0}FamilySubSubSubFamilyEdit.aspx?SubSubFamilyID={1}&ParentUniqueID={2}&FamilyDesignation={3}&SubFamilyDesignation={4}&SubSubFamilyDesignation={5}",
                        CurrentSession.Path.HTTP.MFiles, PageOperationID, ParentUniqueID, Server.UrlEncode(Server.UrlDecode(Request.QueryString["FamilyDesignation"])), Server.UrlEncode(Server.UrlDecode(Request.QueryString["SubFamilyDesignation"])), Server.UrlEncode(Server.UrlDecode(Request.QueryString["SubSubFamilyDesignation"]))), 400, 165);
                    break;

                // Only the session collection changes here. UpdateFileList(false) redraws from
                // SubSubSubFamiliesListValues.
                case wucFileList.eCommandType.Delete:
                    // Remove a Sub-Sub-SubFamília
                    SubSubSubFamilies.DeleteFromID(Convert.ToInt32(ItemID));
                    wucFileList1.UpdateFileList(false);
                    break;

                case wucFileList.eCommandType.Exit:
                    // Se a página for aberta como janela modal e o evendo for atendido, a janela será fechada
                    Window.Close();
                    break;

                default:
                    // Caso o comando não seja tributado, limpa a mensagem
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            // Every command is reported as handled, including unknown ones.
            return true;
        }
        #endregion
    }
}
