/*
 * Loads the sub-family named by PageOperationID before the page loads, fills the form from it on
 * the first request, and on Confirm writes the form back through the same CompanyDatabase context.
 * The family list holds the active families plus the sub-family's own, so a link to an inactive
 * family still shows. On insert and clone a code is proposed for the chosen family. A code clash
 * is checked before saving, and a clone is saved as a new row. Errors during save are logged and
 * shown in the message panel, and the window stays open.
 */
namespace Web.MFiles
{
    using System;
    using System.Linq;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Edits, inserts or clones one sub-family of the database, opened from the sub-families list.
    /// Its family and code are chosen on insert and clone, and fixed when editing; the code must be
    /// unique within the family.
    /// </summary>
    public class SubFamilyEdit : WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected Label lblFamily;
        protected DropDownList ddlFamily;
        protected Label lblCode;
        protected TextBox txtCode;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RangeValidator RangeValidator1;
        protected Label lblDesignation;
        protected TextBox txtDesignation;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        /// <summary>
        /// Replaced in OnInit by the stored sub-family when one matches PageOperationID. Otherwise
        /// this fresh instance is kept, and the save step inserts it when its ID is not above zero.
        /// </summary>
        private DorneTia.SubFamily subFamily = new DorneTia.SubFamily();

        public override string PageOptionID => "fileSubFamilies";

        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);
            if (this.PageOperationID.HasValue)
            {
                // When no row matches, the fresh instance stays, so the form opens empty and
                // Confirm inserts a new row.
                this.subFamily = this.CompanyDatabase.SubFamilies.FirstOrDefault(sf => sf.ID == this.PageOperationID) ?? this.subFamily;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();
                if (!this.PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = this.Resource.GetString("Exit");
                }

                // Inactive families are left out, except the one the sub-family already belongs
                // to.
                foreach (DorneTia.Family family in this.CompanyDatabase.Families.Where(f => f.IsActive || f.ID == this.subFamily.FamilyID).OrderBy(f => f.FamilyCode))
                {
                    this.ddlFamily.Items.Add(new ListItem(string.Format("{0} - {1}", family.FamilyCode, family.Designation), family.ID.ToString()));
                }
                Global.SetSafeDropdownValue(ref this.ddlFamily, this.subFamily.FamilyID);

                // When editing, family and code are shown but locked. Insert and clone get a
                // proposed code instead.
                if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                {
                    this.txtCode.Text = this.subFamily.Code.ToString();
                    this.txtCode.Enabled = false;
                    this.ddlFamily.Enabled = false;
                }
                else
                {
                    // Called directly so a code is proposed for the preselected family. For a
                    // clone, this replaces the source's code.
                    this.ddlFamily_SelectedIndexChanged(null, null);
                }
                this.txtDesignation.Text = this.subFamily.Designation;
                this.txtDesignation.Focus();
            }

            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        /// <summary>
        /// Proposes the next code of the chosen family: one above its greatest.
        /// </summary>
        protected void ddlFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no families listed, SelectedValue would be empty, and Convert.ToInt32 would
            // throw on it.
            if (this.ddlFamily.Items.Count == 0)
            {
                return;
            }
            int familyID = Convert.ToInt32(this.ddlFamily.SelectedValue);
            // The cast to int? makes Max return null on a family with no sub-families, giving 0 +
            // 1 = 1. With codes 3 and 7 the proposal is 8.
            this.txtCode.Text = (this.CompanyDatabase.SubFamilies.Where(sf => sf.FamilyID == familyID).Select(sf => (int?)sf.Code).Max().GetValueOrDefault() + 1).ToString();
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command != "Confirm")
            {
                return;
            }

            try
            {
                int familyID = Convert.ToInt32(this.ddlFamily.SelectedValue);
                int code = Convert.ToInt32(this.txtCode.Text);
                // On Edit the row itself is excluded by ID, so saving it again with its own code
                // is no clash. On insert and clone any match counts.
                if (this.CompanyDatabase.SubFamilies.Any(sf => sf.FamilyID == familyID && sf.Code == code && (this.PageOperation != WebUIBaseDefinitions.ePageOperation.Edit || sf.ID != this.PageOperationID)))
                {
                    this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("SubFamilyUpdateErrorCodeInUse"), false);
                    return;
                }

                // A clone is written to a new entity, so the source row loaded in OnInit is left
                // unchanged.
                if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    this.subFamily = new DorneTia.SubFamily();
                }
                this.subFamily.FamilyID = familyID;
                this.subFamily.Code = code;
                this.subFamily.Designation = this.txtDesignation.Text;
                // Only new entities are queued for insert. An entity loaded from this context is
                // tracked, so SubmitChanges writes its edits.
                if (this.subFamily.ID <= 0)
                {
                    this.CompanyDatabase.SubFamilies.InsertOnSubmit(this.subFamily);
                }
                this.CompanyDatabase.SubmitChanges();
                this.Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
            }
            catch (Exception exception)
            {
                // Any failure, including code text that Convert.ToInt32 cannot read, is logged and
                // reported here.
                this.LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, this.Request));
                this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("FamilyUpdateError"), false);
            }
        }
    }
}
