/*
 * Edits one entry at the deepest level shown, in the collection stored under
 * FamilyEdit.SESSION_NAME_SUBSUBSUBFAMILIES that the sub-subfamily edit page fills. OnInit takes
 * the parent's unique id from the query, wires Confirm, runs base.OnInit, and then loads the entry
 * for Edit or Clone. The first request fills the form. Confirm rejects a code already used under
 * the same parent, changes or adds the entry in the session collection, and refreshes the opener.
 * There is no deeper-level button.
 */
namespace Web.MFiles
{
    using System;

    public class FamilySubSubSubFamilyEdit : WebUIBasePage
    {
        /// <summary>
        /// Overwritten in LoadSubSubSubFamily by the session collection, which all changes here go
        /// through.
        /// </summary>
        private FamilyEdit.cSubFamilies subSubSubFamilies = new FamilyEdit.cSubFamilies();
        /// <summary>
        /// The blank entry is used for Insert. Edit and Clone swap it for the entry matching the
        /// page operation id.
        /// </summary>
        private FamilyEdit.cSubFamily subSubSubFamily = new FamilyEdit.cSubFamily();
        /// <summary>
        /// Parsed from parentUniqueID; 0 if absent. It limits GetNewCode and GetFromCode to
        /// siblings.
        /// </summary>
        private int ParentUniqueID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();
                // Read-only users lose Confirm and see Exit in place of Cancel.
                if (!this.PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = Resource.GetString("Exit");
                }
                this.BindForm();
            }
            // Applied on every request so Escape always closes the window.
            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void LoadSubSubSubFamily()
        {
            this.subSubSubFamilies = (FamilyEdit.cSubFamilies) base.Session[FamilyEdit.SESSION_NAME_SUBSUBSUBFAMILIES];
            if ((base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit) || (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone))
            {
                this.subSubSubFamily = this.subSubSubFamilies.GetFromUniqueID(base.PageOperationID.Value);
            }
        }

        private void BindForm()
        {
            // The code is locked only for Edit. Insert and Clone get the next code for this
            // parent, so a clone keeps the designation but not the code.
            if (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                this.txtCode.Text = this.subSubSubFamily.Code.ToString();
                this.txtCode.Enabled = false;
                this.txtDesignation.Focus();
            }
            else
            {
                this.txtCode.Text = this.subSubSubFamilies.GetNewCode(this.ParentUniqueID).ToString();
                this.txtCode.Focus();
            }
            this.txtDesignation.Text = this.subSubSubFamily.Designation;
        }

        /// <summary>
        /// Confirm is the only button wired to this handler; Cancel closes through its client
        /// script.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                this.ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            // A duplicate code shows a warning and returns before anything changes, leaving the
            // window open.
            if ((base.PageOperation == WebUIBaseDefinitions.ePageOperation.Insert) || (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone))
            {
                if (this.subSubSubFamilies.GetFromCode(this.ParentUniqueID, Convert.ToInt32(this.txtCode.Text)) != null)
                {
                    this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("SubSubSubFamilyUpdateErrorCodeInUse"), false);
                    return;
                }
            }
            if (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                this.subSubSubFamily.Designation = this.txtDesignation.Text;
                this.subSubSubFamily.Status = eObjectStatus.Updated;
            }
            else
            {
                // The first argument is 0 for entries made here, whereas rows copied from the
                // database carry their ID.
                this.subSubSubFamilies.Add(0, this.ParentUniqueID, Convert.ToInt32(this.txtCode.Text), this.txtDesignation.Text);
            }
            // Passes true only when an existing entry was edited.
            base.Window.RefreshParentListAndCloseCurrentWindow(base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
        }

        protected override void OnInit(EventArgs e)
        {
            // Must be set before LoadSubSubSubFamily, which runs after base.OnInit.
            this.ParentUniqueID = Convert.ToInt32(base.Request.QueryString["parentUniqueID"]);
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);
            this.LoadSubSubSubFamily();
        }

        public override string PageOptionID =>
            "fileFamilies";

        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Label lblCode;
        protected System.Web.UI.WebControls.Label lblDesignation;
        protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.TextBox txtCode;
        protected System.Web.UI.WebControls.TextBox txtDesignation;
    }
}
