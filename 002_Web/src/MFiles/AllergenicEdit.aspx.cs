/*
 * Edits, inserts or clones one allergen record, with a code, a designation and an active flag,
 * through CompanyDatabase. OnInit loads the record by the page operation ID, or prepares a new
 * active record when no ID is given. Page_Load fills the form on first load, or shows an error
 * when the record was not found. Confirm calls ConfirmForm, which writes the form into the record,
 * queues it for insert when it is new, submits, and refreshes the parent list and closes the
 * window. A duplicate-key error from SQL Server is reported as a code already in use and is not
 * logged.
 */
using System;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
    public partial class AllergenicEdit : WebUIBasePage
    {
        /// <summary>
        /// Starts as a blank instance; LoadAllergenic replaces it with the stored record when an ID
        /// is given.
        /// </summary>
        private Allergenic Allergenic = new Allergenic();

        #region Properties

        public override string PageOptionID
        {
            get { return "fileAllergenics"; }
        }

        #endregion

        /// <summary>
        /// Inicializar os campos da página antes de preenche-los, mas depois de carregar a informação
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Attached before base.OnInit so the Confirm click on postback reaches
            // wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            LoadAllergenic();
        }

        /// <summary>
        /// Page Load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Botões do rodapé
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                if (this.Allergenic == null)
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("AllergenicUpdateError"), false);
                }
                else
                {
                    BindForm();
                }
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #region Carregar Alergenic e Página

        /// <summary>
        /// Carregar o Alergenic em questão
        /// </summary>
        private void LoadAllergenic()
        {
            if (PageOperationID != null)
            {
                // SingleOrDefault gives null for an unknown ID; the first load then shows an
                // error instead of binding the form.
                this.Allergenic = (from pc in CompanyDatabase.Allergenics
                                   where pc.ID == PageOperationID
                                   select pc).SingleOrDefault();
            }
            else
            {
                Allergenic.IsActive = true;
            }
        }

        /// <summary>
        /// Atualiza o conteúdo da página de acordo com os dados da base de dados.
        /// </summary>
        private void BindForm()
        {
            if (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone)
            {
                txtCode.Text = "1";

                // Proposes the highest existing code plus one. For example, with codes 3, 8 and 5
                // the box shows 9.
                var lastCode = CompanyDatabase.Allergenics.OrderByDescending(Allergenic => Allergenic.Code).Select(Allergenic => Allergenic.Code).FirstOrDefault();

                txtCode.Text = (lastCode + 1).ToString();

                txtCode.Focus();
            }
            else
            {
                txtCode.Text = this.Allergenic.Code.ToString();
                // An existing record keeps its code, so only the designation and the active flag
                // can change.
                txtCode.Enabled = false;

                txtDesignation.Focus();
            }

            txtDesignation.Text = this.Allergenic.Designation;

            cbIsActive.Checked = this.Allergenic.IsActive;
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Executar comando associado ao botão Confirmar/Cancelar.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        /// <summary>
        /// Confirmar os dados que foram alterados na página
        /// </summary>
        private void ConfirmForm()
        {
            try
            {
                if (PageOperation == ePageOperation.Clone)
                {
                    // Clone writes the form into a new instance, so the loaded record is left
                    // unchanged and a separate record is inserted.
                    Allergenic = new Allergenic();
                }

                Allergenic.Code = Convert.ToInt32(txtCode.Text);
                Allergenic.Designation = txtDesignation.Text;
                Allergenic.IsActive = cbIsActive.Checked;

                Allergenic.LastChangeDate = DateTime.Now;

                // Only records without a positive ID are queued for insert; changes to a loaded
                // record are sent by SubmitChanges alone.
                if (Allergenic.ID <= 0)
                {
                    CompanyDatabase.Allergenics.InsertOnSubmit(Allergenic);
                }

                CompanyDatabase.SubmitChanges();

                // Passes true only for Edit.
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
            }
            catch (Exception ex)
            {
                bool recordLog = true;

                string message = Resource.GetString("AllergenicUpdateError");

                if (ex is SqlException)
                {
                    int error = ((SqlException)ex).Number;

                    // SQL Server raises 2601 for a duplicate key in a unique index and 2627 for a
                    // unique or primary key constraint. Either one means the code is already in
                    // use, so the user sees that message and nothing is logged.
                    if (error == 2601 || error == 2627)
                    {
                        message = Resource.GetString("AllergenicUpdateErrorCodeInUse");
                        recordLog = false;
                    }
                }

                if (recordLog)
                {
                    // Every other failure is logged as a fatal error with the formatted exception
                    // and request, and shows the general update error.
                    LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request), null);
                }

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
            }
        }

        #endregion
    }
}
