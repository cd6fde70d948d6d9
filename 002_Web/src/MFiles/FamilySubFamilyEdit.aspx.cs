/*
 * Edits one subfamily entry inside the subfamily collection kept in session, so the change lives
 * in that session object until other code persists it. OnInit reads the parent's unique id from
 * the query string, wires the button handlers, then loads the collection and picks the entry for
 * Edit or Clone. Page_Load sets up the buttons and fills the form on the first request only.
 * Confirm checks that the code is unique among siblings, updates or adds the entry, and asks the
 * opener to refresh. The SubSubfamilies button builds the child collection in session once, then
 * opens the child list window.
 */
namespace Web.MFiles
{
    using System;

    public class FamilySubFamilyEdit : WebUIBasePage
    {
        /// <summary>
        /// Replaced in LoadSubFamily by the collection stored under
        /// FamilyEdit.SESSION_NAME_SUBFAMILIES. Every change this page makes goes through that
        /// object.
        /// </summary>
        private FamilyEdit.cSubFamilies subFamilies = new FamilyEdit.cSubFamilies();
        /// <summary>
        /// For Insert this stays a fresh entry, so BindForm shows its default Designation. For Edit
        /// and Clone it becomes the entry whose unique id is the page operation id.
        /// </summary>
        private FamilyEdit.cSubFamily subFamily = new FamilyEdit.cSubFamily();
        /// <summary>
        /// Unique id of the owning family node, taken from the parentUniqueID query value.
        /// Convert.ToInt32 yields 0 when the value is absent. It scopes new codes and
        /// duplicate-code checks to siblings.
        /// </summary>
        private int ParentUniqueID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request so that postbacks keep what the user typed.
            if (!this.IsPostBack)
            {
                this.wucButtonSubSubFamilies.InitButton("SubSubfamilies", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();
                // Users without edit rights get no Confirm button, and Cancel is relabelled Exit.
                if (!this.PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = Resource.GetString("Exit");
                }
                // The configured maximum level defaults to 2 when unset. Example: unset gives 2 >=
                // 2, so the button shows on Edit; a setting of 1 hides it. Insert and Clone never
                // show it.
                this.wucButtonSubSubFamilies.Visible = (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit) && (this.generalConfiguration.MaximumSubFamilyLevel.GetValueOrDefault(2) >= 2);
                this.BindForm();
            }
            // Runs on every request so Escape closes the window after postbacks too.
            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// For Edit and Clone, finds the entry by PageOperationID.Value. Insert keeps the blank
        /// entry from the field initializer.
        /// </summary>
        private void LoadSubFamily()
        {
            this.subFamilies = (FamilyEdit.cSubFamilies) base.Session[FamilyEdit.SESSION_NAME_SUBFAMILIES];
            if ((base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit) || (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone))
            {
                this.subFamily = this.subFamilies.GetFromUniqueID(base.PageOperationID.Value);
            }
        }

        /// <summary>
        /// Edit shows the stored code and locks it. Insert and Clone ask the collection for a new
        /// code under this parent. A clone therefore copies the designation but never the code.
        /// </summary>
        private void BindForm()
        {
            if (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                this.txtCode.Text = this.subFamily.Code.ToString();
                this.txtCode.Enabled = false;
                this.txtDesignation.Focus();
            }
            else
            {
                this.txtCode.Text = this.subFamilies.GetNewCode(this.ParentUniqueID).ToString();
                this.txtCode.Focus();
            }
            this.txtDesignation.Text = this.subFamily.Designation;
        }

        /// <summary>
        /// Shared by the Confirm and SubSubfamilies buttons; the command string is the one passed
        /// to InitButton.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "SubSubfamilies")
            {
                // Built once per session entry. Later clicks reuse the stored collection,
                // including edits made in the child windows.
                if (base.Session[FamilyEdit.SESSION_NAME_SUBSUBFAMILIES] == null)
                {
                    FamilyEdit.cSubFamilies subSubFamilies = new FamilyEdit.cSubFamilies();
                    if ((base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit) || (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone))
                    {
                        foreach (DorneTia.SubSubFamily subSubFamily in this.CompanyDatabase.SubSubFamilies)
                        {
                            // Database rows are matched to the session entries by original id.
                            // Rows whose parent is not loaded are skipped. Kept rows are
                            // re-parented to the session UniqueID, which the child list filters
                            // on.
                            FamilyEdit.cSubFamily parentSubFamily = this.subFamilies.GetFromOriginalID(subSubFamily.SubFamilyID);
                            if (parentSubFamily != null)
                            {
                                subSubFamilies.Add(subSubFamily.ID, parentSubFamily.UniqueID, subSubFamily.Code, subSubFamily.Designation);
                            }
                        }
                    }
                    base.Session[FamilyEdit.SESSION_NAME_SUBSUBFAMILIES] = subSubFamilies;
                }
                // Uses the designation currently typed, not the saved one, for the window title
                // and the query. The page-operation parameters are appended so the child pages can
                // see this page's operation.
                base.Window.Open("FamilySubSubFamilies", string.Format(Resource.GetString("FamilySubSubFamiliesEdit"), base.Server.UrlDecode(base.Request.QueryString["FamilyDesignation"]), this.txtDesignation.Text), string.Format("{0}FamilySubSubFamilyFileList.aspx?parentUniqueID={1}&FamilyDesignation={2}&SubFamilyDesignation={3}{4}", new object[] { base.CurrentSession.Path.HTTP.MFiles, this.subFamily.UniqueID, Global.GetSafeURLEncode(this, base.Request.QueryString["FamilyDesignation"]), Global.GetSafeURLEncode(this, this.txtDesignation.Text), this.GetPageOperationURLParameters("&") }), 500, 400);
            }
            else if (command == "Confirm")
            {
                this.ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            // On a duplicate code the message is shown and the window stays open, with nothing
            // changed.
            if ((base.PageOperation == WebUIBaseDefinitions.ePageOperation.Insert) || (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone))
            {
                if (this.subFamilies.GetFromCode(this.ParentUniqueID, Convert.ToInt32(this.txtCode.Text)) != null)
                {
                    this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("SubFamilyUpdateErrorCodeInUse"), false);
                    return;
                }
            }
            if (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                // Edit changes the entry in place and marks it Updated; the code cannot change
                // because the text box is disabled.
                this.subFamily.Designation = this.txtDesignation.Text;
                this.subFamily.Status = eObjectStatus.Updated;
            }
            else
            {
                // New and cloned entries pass 0 as the first argument, where rows copied from the
                // database pass their ID.
                this.subFamilies.Add(0, this.ParentUniqueID, Convert.ToInt32(this.txtCode.Text), this.txtDesignation.Text);
            }
            // Passes true only for Edit.
            base.Window.RefreshParentListAndCloseCurrentWindow(base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
        }

        protected override void OnInit(EventArgs e)
        {
            // Read before base.OnInit, and LoadSubFamily runs after it. Cancel needs no handler
            // because it closes the window with a client script.
            this.ParentUniqueID = Convert.ToInt32(base.Request.QueryString["parentUniqueID"]);
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonSubSubFamilies.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);
            this.LoadSubFamily();
        }

        public override string PageOptionID =>
            "fileFamilies";

        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonSubSubFamilies;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lblCode;
        protected System.Web.UI.WebControls.Label lblDesignation;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.TextBox txtCode;
        protected System.Web.UI.WebControls.TextBox txtDesignation;
        protected System.Web.UI.UpdatePanel UpdatePanel3;
    }
}
