/*
 * Edits, clones or creates a single publisher whose only field is a designation. OnInit loads the
 * record on every request, and Page_Load fills the text box once. The Confirm handler writes the
 * text back, queues an insert when the entity has no ID yet, submits, and closes the window while
 * refreshing the parent list. Duplicate designations reported by the database become a user
 * message instead of a log entry.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
    public partial class PublisherEdit : WebUIBasePage
    {
        /// <summary>
        /// OVERRIDES
        /// </summary>
        public override string PageOptionID
        {
            get { return "filePublisher"; }
        }
        protected override void OnInit(EventArgs e)
        {
            // The handler is attached before base.OnInit runs and before the record is loaded.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);
            // Loading also runs on postbacks, so the Confirm handler changes the same entity that
            // CompanyDatabase fetched and SubmitChanges then updates.
            LoadPublisher();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel gets the close script as its click action.
                wucButtonCancel.OnClick = Window.GetCloseScript();
                // Without edit rights, Confirm is hidden and Cancel reads Exit, leaving the form
                // view-only.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // The form is bound only on the first request; on postback the text box keeps what
                // the user typed.
                BindForm();
            }
            // The Escape key is set to close the window on every request.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #region WINDOW LOGIC
        /// <summary>
        /// Starts as an empty entity; it stays that way for an insert or when no stored row
        /// matches.
        /// </summary>
        private Publisher publisher = new Publisher();

        private void LoadPublisher()
        {
            // With no operation ID, or no matching row, the empty entity is kept.
            if (PageOperationID != null)
            {
                var queryPublisher = CompanyDatabase.Publishers.Where(p => p.ID == PageOperationID);

                if (queryPublisher.Any())
                {
                    publisher = queryPublisher.First();
                }
            }
        }
        private void BindForm()
        {
            txtDesignation.Focus();
            txtDesignation.Text = publisher.Designation;
        }
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                try
                {
                    // Clone swaps in a new entity, so the loaded record stays untouched and the
                    // typed designation is saved as a new row.
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                    {
                        publisher = new Publisher();
                    }

                    publisher.Designation = txtDesignation.Text;

                    // A new or cloned entity has ID 0 and is queued for insert; a loaded one is
                    // already tracked, so SubmitChanges just updates it.
                    if (publisher.ID <= 0)
                    {
                        CompanyDatabase.Publishers.InsertOnSubmit(publisher);
                    }
                    CompanyDatabase.SubmitChanges();

                    // Passes true only when an existing record was edited.
                    Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                }
                catch (Exception ex)
                {
                    bool logThisException = true;
                    string errorMessage = Resource.GetString("PublisherUpdateError");
                    if (ex is SqlException)
                    {
                        switch (((SqlException)ex).Number)
                        {
                            // SQL Server reports duplicate keys as 2601 or 2627; both show the
                            // in-use message and are not logged.
                            case 2601:
                            case 2627:  // Unique Index violation (Designation unique constraint)
                                errorMessage = Resource.GetString("PublisherUpdateErrorDesignationInUse");
                                logThisException = false;
                                break;
                        }
                    }
                    if (logThisException)
                    {
                        LogTools.Add(LogTools.eType.FatalError,
                                     ex.Message,
                                     Global.GetFormatedException(ex, Request),
                                     null);
                    }
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
                }
            }
        }
        #endregion
    }
}
