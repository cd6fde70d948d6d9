/*
 * Edits one sub-subfamily entry in the collection stored under
 * FamilyEdit.SESSION_NAME_SUBSUBFAMILIES, which the subfamily edit page fills before opening the
 * list that leads here. Setup follows the same order as the other edit pages: query parent id,
 * handler wiring, base.OnInit, then loading the entry for Edit or Clone. The first request binds
 * the form. Confirm rejects codes already used under the same parent, updates or appends the
 * entry, and refreshes the opener. A further button builds the next level's collection in session
 * and opens its list.
 */
namespace Web.MFiles
{
    using System;

    public class FamilySubSubFamilyEdit : WebUIBasePage
    {
        /// <summary>
        /// Assigned from session in LoadSubSubFamily; the initial empty instance is overwritten
        /// there.
        /// </summary>
        private FamilyEdit.cSubFamilies subSubFamilies = new FamilyEdit.cSubFamilies();
        /// <summary>
        /// The blank default serves Insert. Edit and Clone replace it with the entry found by
        /// unique id.
        /// </summary>
        private FamilyEdit.cSubFamily subSubFamily = new FamilyEdit.cSubFamily();
        /// <summary>
        /// A unique id within the subfamily collection, not a database id, so codes are unique per
        /// parent subfamily.
        /// </summary>
        private int ParentUniqueID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Buttons and form values are set only on the first load.
            if (!this.IsPostBack)
            {
                this.wucButtonSubSubSubFamilies.InitButton("SubSubSubfamilies", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();
                // Without edit rights the page is read-only: no Confirm button, and Cancel becomes
                // Exit.
                if (!this.PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = Resource.GetString("Exit");
                }
                // This level needs a configured maximum of 3 or more. The default of 2 means the
                // button stays hidden unless the setting is raised. Example: a setting of 3 shows
                // it on Edit; unset gives 2 and hides it.
                this.wucButtonSubSubSubFamilies.Visible = (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit) && (this.generalConfiguration.MaximumSubFamilyLevel.GetValueOrDefault(2) >= 3);
                this.BindForm();
            }
            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Runs after base.OnInit. Insert keeps the blank entry, so BindForm shows empty defaults
        /// for it.
        /// </summary>
        private void LoadSubSubFamily()
        {
            this.subSubFamilies = (FamilyEdit.cSubFamilies) base.Session[FamilyEdit.SESSION_NAME_SUBSUBFAMILIES];
            if ((base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit) || (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone))
            {
                this.subSubFamily = this.subSubFamilies.GetFromUniqueID(base.PageOperationID.Value);
            }
        }

        /// <summary>
        /// Only Edit disables the code box. Clone gets a fresh code from GetNewCode for this parent
        /// while keeping the source designation.
        /// </summary>
        private void BindForm()
        {
            if (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                this.txtCode.Text = this.subSubFamily.Code.ToString();
                this.txtCode.Enabled = false;
                this.txtDesignation.Focus();
            }
            else
            {
                this.txtCode.Text = this.subSubFamilies.GetNewCode(this.ParentUniqueID).ToString();
                this.txtCode.Focus();
            }
            this.txtDesignation.Text = this.subSubFamily.Designation;
        }

        /// <summary>
        /// The same handler serves Confirm and SubSubSubfamilies, chosen by the command name given
        /// in InitButton.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "SubSubSubfamilies")
            {
                // If the session already holds the collection it is reused, so unsaved child edits
                // survive reopening the window.
                if (base.Session[FamilyEdit.SESSION_NAME_SUBSUBSUBFAMILIES] == null)
                {
                    FamilyEdit.cSubFamilies subSubSubFamilies = new FamilyEdit.cSubFamilies();
                    if ((base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit) || (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone))
                    {
                        foreach (DorneTia.SubSubSubFamily subSubSubFamily in this.CompanyDatabase.SubSubSubFamilies)
                        {
                            // Database rows are kept only when their SubSubFamilyID equals the
                            // original id of a loaded entry. Each kept row is re-parented to that
                            // entry's session UniqueID.
                            FamilyEdit.cSubFamily parentSubSubFamily = this.subSubFamilies.GetFromOriginalID(subSubSubFamily.SubSubFamilyID);
                            if (parentSubSubFamily != null)
                            {
                                subSubSubFamilies.Add(subSubSubFamily.ID, parentSubSubFamily.UniqueID, subSubSubFamily.Code, subSubSubFamily.Designation);
                            }
                        }
                    }
                    base.Session[FamilyEdit.SESSION_NAME_SUBSUBSUBFAMILIES] = subSubSubFamilies;
                }
                // Both ancestor designations come from this page's query, and the current one from
                // the text box. The page-operation parameters are appended to the child URL.
                base.Window.Open("FamilySubSubSubFamilies", string.Format(Resource.GetString("FamilySubSubSubFamiliesEdit"), base.Server.UrlDecode(base.Request.QueryString["FamilyDesignation"]), base.Server.UrlDecode(base.Request.QueryString["SubFamilyDesignation"]), this.txtDesignation.Text), string.Format("{0}FamilySubSubSubFamilyFileList.aspx?parentUniqueID={1}&FamilyDesignation={2}&SubFamilyDesignation={3}&SubSubFamilyDesignation={4}{5}", new object[] { base.CurrentSession.Path.HTTP.MFiles, this.subSubFamily.UniqueID, Global.GetSafeURLEncode(this, base.Request.QueryString["FamilyDesignation"]), Global.GetSafeURLEncode(this, base.Request.QueryString["SubFamilyDesignation"]), Global.GetSafeURLEncode(this, this.txtDesignation.Text), this.GetPageOperationURLParameters("&") }), 500, 400);
            }
            else if (command == "Confirm")
            {
                this.ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            // Only new and cloned entries are checked for a duplicate code, since Edit cannot
            // change the code.
            if ((base.PageOperation == WebUIBaseDefinitions.ePageOperation.Insert) || (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone))
            {
                if (this.subSubFamilies.GetFromCode(this.ParentUniqueID, Convert.ToInt32(this.txtCode.Text)) != null)
                {
                    this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("SubSubFamilyUpdateErrorCodeInUse"), false);
                    return;
                }
            }
            // Edit writes the designation back and marks the entry Updated. Insert and Clone
            // append with 0 in the first argument, unlike rows loaded from the database.
            if (base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                this.subSubFamily.Designation = this.txtDesignation.Text;
                this.subSubFamily.Status = eObjectStatus.Updated;
            }
            else
            {
                this.subSubFamilies.Add(0, this.ParentUniqueID, Convert.ToInt32(this.txtCode.Text), this.txtDesignation.Text);
            }
            // The argument is true only for Edit.
            base.Window.RefreshParentListAndCloseCurrentWindow(base.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
        }

        protected override void OnInit(EventArgs e)
        {
            // The parent id is set before base.OnInit and the entry loaded after, so
            // LoadSubSubFamily can see the page operation.
            this.ParentUniqueID = Convert.ToInt32(base.Request.QueryString["parentUniqueID"]);
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonSubSubSubFamilies.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);
            this.LoadSubSubFamily();
        }

        public override string PageOptionID =>
            "fileFamilies";

        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonSubSubSubFamilies;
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
        protected System.Web.UI.UpdatePanel UpdatePanel3;
    }
}
