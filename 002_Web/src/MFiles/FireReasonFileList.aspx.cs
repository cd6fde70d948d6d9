using System;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class FireReasonFileList : WebUIBasePage
    {
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;

        private int RowsHeight = 0;

        /// <summary>
        /// Representa o número de linhas que serão usadas em cada página da lista
        /// </summary>
        private int FileListPageSize = 0;

        /// <summary>
        /// Indica que o númerod e linhas serão obtidas das configurações do terminal
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows = false;

        public override string PageOptionID
        {
            get
            {
                return "fileFireReasons";
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            // Verifica se estiver definido o número de linhas da interface visual, para superar o que está definido na classe
            UseVisualInterfaceFileListNumberOfRows = false;
            // The same row-count override as the family list. Its width, 531, matches this list's
            // 280 px designation column.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;

                // Calcula a nova altura
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight + 0;
                
                if (!IsPostBack)
                {
                    // Ajusta o tamanho da janela para ficar ajustar melhor ao número de linhas da interface visual
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            // Caso seja a prime1ira vez em que a página é carregada ...
            if (!IsPostBack)
            {
                // Adiciona campos a lista
                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Designation", Resource.GetString("FireReasonDesignation"), true, new Unit(280, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string));

                // Filtro de registros ativos
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveFireReasons"), "FileListOnlyActiveFireReasons", "IsActive=true", true);

                // Verifica se o usuário definiu o numeor de linhas nas configurações, se sim, usa este número, para superar o que está definido na classe                
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                
                // Insert and clone require CanInsert, and delete requires CanDelete.
                wucFileList1.InitList("FireReasons", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
            }

            // Caso esteja definido o número de linhas da interface visual, ajuste a lista
            if (UseVisualInterfaceFileListNumberOfRows)
            {
                string sScript = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(Page, this.GetType(), "ResizePanel", sScript, true);
            }
        }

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
                case wucFileList.eCommandType.Select:
                    // Edita o FireReason
                    Window.Open("FireReasonEdit", "|FireReasonEditTitle", "MFiles/FireReasonEdit.aspx?id=" + ItemID, 550, 160);
                    break;

                case wucFileList.eCommandType.Clone:
                    // Clona o FireReason
                    Window.Open("FireReasonEdit", "|FireReasonCloneTitle", "MFiles/FireReasonEdit.aspx?cloneid=" + ItemID, 550, 160);
                    break;

                case wucFileList.eCommandType.Insert:
                    // Insere um novo FireReason
                    Window.Open("FireReasonEdit", "|FireReasonInsertTitle", "MFiles/FireReasonEdit.aspx", 550, 160);
                    break;

                case wucFileList.eCommandType.Delete:
                    // Remove o FireReason
                    RemoveFireReason(Convert.ToInt32(ItemID));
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

            return true;
        }
        #endregion

        /// <summary>
        /// Remove um FireReason
        /// </summary>
        private void RemoveFireReason(int ID)
        {
            try
            {
                // The links are removed first, so the reason row is not blocked by its own centre
                // links. Both deletes share one transaction, so if the later delete fails, the
                // links are restored.
                DatabaseTools.SubmitInOneTransaction(CompanyDatabase, () =>
                {
                    CompanyDatabase.FireReasonPreparationCenters.DeleteAllOnSubmit(
                        (from fr in
                            CompanyDatabase.FireReasonPreparationCenters
                         where fr.FireReasonID == ID
                         select fr));
                    CompanyDatabase.SubmitChanges();

                    var fireReason = from FireReason in CompanyDatabase.FireReasons
                                  where FireReason.ID == ID
                                  select FireReason;
                    // An ID that is no longer present does nothing and does not refresh the list.
                    if (fireReason.Any())
                    {
                        CompanyDatabase.FireReasons.DeleteOnSubmit(fireReason.First());
                        CompanyDatabase.SubmitChanges();
                        wucFileList1.UpdateFileList(false);
                    }
                });
            }
            catch (Exception e)
            {
                bool bLogError = true;
                string sErrorMsg = Resource.GetString("FireReasonErrorRemoving");
                if (e is SqlException)
                {
                    // SQL Server error 547 is a constraint violation. The reason is still
                    // referenced elsewhere, so the user gets an "in use" message and nothing is
                    // logged.
                    if (((SqlException)e).Number.Equals(547))
                    {
                        sErrorMsg = Resource.GetString("FireReasonErrorRemovingInUse");
                        bLogError = false;
                    }
                }
                if (bLogError)
                    this.LogTools.Add(LogTools.eType.FatalError, e.Message, Global.GetFormatedException(e, Request));

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), sErrorMsg, false);
            }
        }
    }
}
