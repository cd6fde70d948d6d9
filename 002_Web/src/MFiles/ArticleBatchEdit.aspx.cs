/*
 * Edit form for a single article batch, run in a popup window opened from the batch list page. It
 * works on the cBatches collection that the list page keeps in session, so any change appears in
 * the list without touching the database. OnInit gets that collection and, through LoadBatch, the
 * batch being edited or cloned. Page_Load fills the form from it on the first request. On Confirm,
 * ConfirmForm checks the designation is unique, writes the fields back, adds new or cloned batches
 * to the collection, and asks the parent window to refresh.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class ArticleBatchEdit : WebUIBasePage
    {
        /// <summary>
        /// Batch the form shows and saves. In Edit mode LoadBatch replaces it with the session
        /// object itself. In Insert mode it stays this blank instance.
        /// </summary>
        ArticleBatchesList.cBatch batch = new ArticleBatchesList.cBatch();
        /// <summary>
        /// Replaced in OnInit by the session instance shared with ArticleBatchesList, so additions
        /// and edits land in the list page's data.
        /// </summary>
        ArticleBatchesList.cBatches batches = new ArticleBatchesList.cBatches();

        protected override void OnInit(EventArgs e)
        {
            // The handler is attached before base.OnInit, so it is in place before the base page
            // starts its own initialisation.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);
            // Without the list page's session data there is nothing to edit, so the window closes
            // and LoadBatch is skipped.
            if (Session[ArticleBatchesList.SESSION_NAME_ARTICLEBATCHES] == null)
            {
                Window.Close();
                return;
            }
            batches = (ArticleBatchesList.cBatches)Session[ArticleBatchesList.SESSION_NAME_ARTICLEBATCHES];
            LoadBatch();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                BindForm();

                // Esconde os campos dos labels caso não aja licença para a opção dos labels.
                TRArticleBatchProductionDate.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Labels);
                TRArticleBatchPackingDate.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Labels);

                // Aumenta a altura do ecrã para os lotes.
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Labels))
                {
                    Window.Resize(550, 235);
                }
            }
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// With no PageOperationID (Insert) or an unknown ID, batch stays the blank default. Edit
        /// takes the stored instance by reference, so changes made later in ConfirmForm apply
        /// directly to the session copy. Other operations (clone) copy every field except ID and
        /// Designation, so the clone starts with an empty designation.
        /// </summary>
        private void LoadBatch()
        {
            if (PageOperationID.HasValue)
            {
                ArticleBatchesList.cBatch tmpBatch = batches.GetFromID(PageOperationID.Value);
                if (tmpBatch != null)
                {
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                    {
                        batch = tmpBatch;
                    }
                    else
                    {
                        batch = new ArticleBatchesList.cBatch();
                        batch.Remarks = tmpBatch.Remarks;
                        batch.StockReturnDate = tmpBatch.StockReturnDate;
                        batch.Validity = tmpBatch.Validity;
                        batch.ProductionDate = tmpBatch.ProductionDate;
                        batch.PackingDate = tmpBatch.PackingDate;
                        batch.IsActive = tmpBatch.IsActive;
                    }
                }
            }
        }

        private void BindForm()
        {
            // New batches start active. Clones keep the source's IsActive value.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert)
            {
                batch.IsActive = true;
            }
            txtDesignation.Focus();
            txtDesignation.Text = batch.Designation;
            cbIsActive.Checked = batch.IsActive;
            txtRemarks.Text = batch.Remarks;
            // Empty text stands for a null date. Dates are shown with the current culture's short
            // pattern, the same culture Convert.ToDateTime uses when ConfirmForm parses them back.
            txtStockReturnDate.Text = batch.StockReturnDate.HasValue ? batch.StockReturnDate.Value.ToShortDateString() : "";
            txtValidity.Text = batch.Validity.HasValue ? batch.Validity.Value.ToShortDateString() : "";
            txtProductionDate.Text = batch.ProductionDate.HasValue ? batch.ProductionDate.Value.ToShortDateString() : "";
            txtPackingDate.Text = batch.PackingDate.HasValue ? batch.PackingDate.Value.ToShortDateString() : "";
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            // The text is upper-cased before comparing because stored designations are upper-case.
            // For Insert or Clone, batch.ID is still 0, so every non-deleted batch is compared. In
            // Edit, the batch's own ID is excluded so keeping its current name is allowed.
            if (!batches.IsValidDesignation(batch.ID, txtDesignation.Text.ToUpper()))
            {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleBatchErrorDesignationAlreadyExists"));
                return;
            }

            // Insert and Clone start from a fresh object; the clone's copied values have already
            // reached the form fields, which are read below. A batch still marked Inserted keeps
            // that status, so it stays a pending insert instead of becoming an update.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                batch = new ArticleBatchesList.cBatch();
            }
            else if (batch.Status != eObjectStatus.Inserted)
            {
                batch.Status = eObjectStatus.Updated;
            }
            // Designations are stored upper-cased, the same form the uniqueness check compares.
            batch.Designation = txtDesignation.Text.ToUpper();
            batch.Remarks = txtRemarks.Text;
            batch.IsActive = cbIsActive.Checked;
            if (txtStockReturnDate.Text != "")
            {
                batch.StockReturnDate = Convert.ToDateTime(txtStockReturnDate.Text);
            }
            else
            {
                batch.StockReturnDate = null;
            }
            if (txtValidity.Text != "")
            {
                batch.Validity = Convert.ToDateTime(txtValidity.Text);
            }
            else
            {
                batch.Validity = null;
            }
            if (txtProductionDate.Text != "")
            {
                batch.ProductionDate = Convert.ToDateTime(txtProductionDate.Text);
            }
            else
            {
                batch.ProductionDate = null;
            }
            if (txtPackingDate.Text != "")
            {
                batch.PackingDate = Convert.ToDateTime(txtPackingDate.Text);
            }
            else
            {
                batch.PackingDate = null;
            }
            // Add gives the batch the next ID after LastID and marks it Inserted. An edited batch
            // is already in the dictionary by reference, so it is not added again.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                batches.Add(batch);
            }
            // The flag passed is true only for Edit.
            Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
        }
    }
}
