/*
 * Edits, inserts or clones a state and saves its document type links. On every request OnInit
 * loads the state for PageOperationID, or prepares a new active one; on the first request
 * Page_Load clears the session list built by StateDocumentTypesEdit and fills the form. The
 * Document Types button opens that page as a popup with the same operation parameters. Confirm
 * saves the state first, then turns the popup's changed marks into inserted and deleted
 * DocumentTypeState rows. If the popup was never opened, a clone instead copies the source state's
 * links to active document types.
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
    public class StateEdit : WebUIBasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Label lblIsActive;
        protected CheckBox cbIsActive;
        protected Label lblDesignation;
        protected TextBox txtDesignation;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected wucButton wucButtonDocumentTypes;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        public override string PageOptionID
        {
            get
            {
                return "fileStates";
            }
        }

        /// <summary>
        /// Starts as an unsaved row and is replaced by the database row when one is found. Insert,
        /// and an operation ID that matches no row, both end up saving a new state.
        /// </summary>
        private DorneTia.State State = new DorneTia.State();

        protected override void OnInit(EventArgs e)
        {
            wucButtonDocumentTypes.OnButtonClick += wucButton_OnCommand;
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            // Loaded in init on every request, so the state is in place before the button handlers
            // run.
            LoadState();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Removing the key makes the popup build its list from the database for this
                // state, instead of reusing a list left from an earlier window.
                Session.Remove(StateDocumentTypesEdit.SESSION_NAME_STATE_DOCUMENT_TYPES);

                wucButtonDocumentTypes.InitButton("DocumentTypes", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel gets no server handler; its client script closes the window.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Set controls state for form in view mode
                if (!PageOptionAccess.CanEdit)
                {
                    // Without edit rights the form can only be viewed: there is no Confirm button,
                    // and Cancel reads as Exit.
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                BindForm();
            }

            // Escape runs the same close script; this is set on every request.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void LoadState()
        {
            // For edit the operation ID is the row being edited; for clone it is the source row,
            // which the clone branch of ConfirmForm also reads links from.
            if (PageOperationID.HasValue)
            {
                var query = from t in CompanyDatabase.States where t.ID == PageOperationID select t;
                if (query.Any())
                {
                    State = query.First();
                }
            }
            else
            {
                // A new state starts active.
                State.IsActive = true;
            }
        }

        private void BindForm()
        {
            txtDesignation.Focus();
            cbIsActive.Checked = State.IsActive;
            txtDesignation.Text = State.Designation;
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "DocumentTypes":
                    // Passes this page's operation parameters on, so the popup loads the same
                    // state, and for a clone leaves OriginalID empty.
                    Window.Open("StateDocumentTypes", Resource.GetString("StateDocumentTypesEditTitle"), string.Format("{0}StateDocumentTypesEdit.aspx{1}", CurrentSession.Path.HTTP.MFiles, GetPageOperationURLParameters()), 500, 400);
                    break;
                case "Confirm":
                    ConfirmForm();
                    break;
            }
        }

        private void ConfirmForm()
        {
            try
            {
                // Designation must be unique among states.
                var query = from s in CompanyDatabase.States where s.Designation == txtDesignation.Text select s;
                // When the operation value is 0, the row with PageOperationID is left out, so
                // saving a state under its own name is not a duplicate. For any other operation,
                // every state with that name blocks the save.
                if ((int)PageOperation == 0)
                {
                    query = from fr in query where fr.ID != this.PageOperationID select fr;
                }

                if (query.Any())
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("StateUpdateErrorAlreadyExists"), false);
                    return;
                }

                // Enforce Update session data to a new state row 
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone) State = new DorneTia.State();

                // For a clone, the source row loaded in init stays unchanged and these values go
                // to the fresh row, which the ID check below then inserts.
                State.IsActive = cbIsActive.Checked;
                State.Designation = txtDesignation.Text;


                if (State.ID <= 0) CompanyDatabase.States.InsertOnSubmit(State); // (state row is not saved yet)

                // The state is submitted before its links, so the link rows can take the saved
                // state's ID as their StateID.
                CompanyDatabase.SubmitChanges();

                // Only rows whose mark changed cause writes. For example, type 7 with OriginalID
                // 31 that is now unticked deletes link 31, and type 9 now ticked with no
                // OriginalID inserts a link for this state and type 9. Unchanged rows do nothing.
                if (Session[StateDocumentTypesEdit.SESSION_NAME_STATE_DOCUMENT_TYPES] != null)
                {
                    foreach (StateDocumentTypesEdit.cStateDocumentType documentTypeState in (List<StateDocumentTypesEdit.cStateDocumentType>)Session[StateDocumentTypesEdit.SESSION_NAME_STATE_DOCUMENT_TYPES])
                    {
                        if (documentTypeState.cbMark.Checked && !documentTypeState.OriginalID.HasValue) // If document type is now checked and was not checked originally, we need to add it
                        {
                            DorneTia.DocumentTypeState newDocumentTypeState = new DorneTia.DocumentTypeState();
                            newDocumentTypeState.StateID = State.ID;
                            newDocumentTypeState.DocumentTypeID = documentTypeState.DocumentTypeID;

                            CompanyDatabase.DocumentTypeStates.InsertOnSubmit(newDocumentTypeState);
                        }
                        else if (!documentTypeState.cbMark.Checked && documentTypeState.OriginalID.HasValue) // If document type is now not checked and was originally, we need to delete it
                        {
                            // A link that no longer exists gives null and is skipped.
                            DorneTia.DocumentTypeState invoiceDocumentTypeStateToDelete = CompanyDatabase.DocumentTypeStates.Where(dts => dts.ID == documentTypeState.OriginalID).SingleOrDefault();

                            if (invoiceDocumentTypeStateToDelete != null) CompanyDatabase.DocumentTypeStates.DeleteOnSubmit(invoiceDocumentTypeStateToDelete);
                        }
                    }
                    // All link inserts and deletes go out in one submit.
                    CompanyDatabase.SubmitChanges();
                }
                else if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    // Reached only for a clone whose popup list was never built. It copies each
                    // link of the source state whose document type is active.
                    foreach (DorneTia.DocumentTypeState CloneInvoiceDocumentTypeState in CompanyDatabase.DocumentTypeStates.Where(dts => dts.StateID == this.PageOperationID))
                    {
                        if (CloneInvoiceDocumentTypeState.DocumentType.IsActive)
                        {
                            DorneTia.DocumentTypeState newDocumentTypeState = new DorneTia.DocumentTypeState();
                            newDocumentTypeState.StateID = State.ID;
                            newDocumentTypeState.DocumentTypeID = CloneInvoiceDocumentTypeState.DocumentTypeID;

                            CompanyDatabase.DocumentTypeStates.InsertOnSubmit(newDocumentTypeState);
                        }
                    }
                    CompanyDatabase.SubmitChanges();
                }

                // Refreshes the opener's list and closes this window; the flag is true only for
                // edit.
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
            }
            catch (Exception ex)
            {
                // Any failure is logged as fatal and shown as a generic error, with the window
                // left open. A state already submitted before the failure stays saved.
                string Message = Resource.GetString("StateUpdateError");
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Message, false);
            }
        }
    }
}
