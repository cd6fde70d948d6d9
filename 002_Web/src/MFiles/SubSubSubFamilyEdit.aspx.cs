/*
 * Creates, changes or copies one sub-sub-sub-family record, one level below the sub-sub-families.
 * The stored record is loaded in OnInit when the page has an operation ID, and shown in the form
 * on the first request. The confirm handler checks that the code is free within the chosen
 * sub-sub-family before it inserts or updates. The parent dropdown lists every sub-sub-family with
 * its family and sub-family, and on insert and clone the next free code is proposed for the
 * selected parent.
 */
namespace Web.MFiles
{
    using System;
    using System.Linq;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Edits, inserts or clones one sub-sub-sub-family of the database, opened from the
    /// sub-sub-sub-families list. Its sub-sub-family and code are chosen on insert and clone, and
    /// fixed when editing; the code must be unique within the sub-sub-family.
    /// </summary>
    public class SubSubSubFamilyEdit : WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected Label lblSubSubFamily;
        protected DropDownList ddlSubSubFamily;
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
        private DorneTia.SubSubSubFamily subSubSubFamily = new DorneTia.SubSubSubFamily();

        public override string PageOptionID => "fileSubSubFamilies";

        protected override void OnInit(EventArgs e)
        {
            // Attached on every request, so a posted-back confirm click reaches
            // wucButton_OnCommand.
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);
            if (this.PageOperationID.HasValue)
            {
                // If the ID matches no row, the blank entity stays and the save later inserts it
                // as new.
                this.subSubSubFamily = this.CompanyDatabase.SubSubSubFamilies.FirstOrDefault(sssf => sssf.ID == this.PageOperationID) ?? this.subSubSubFamily;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();
                // Without edit rights, confirm is hidden and cancel becomes an exit button, so
                // nothing can be saved.
                if (!this.PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = this.Resource.GetString("Exit");
                }

                // Each sub-sub-family is named with its family and sub-family.
                foreach (var parent in (from ssf in this.CompanyDatabase.SubSubFamilies
                                        join sf in this.CompanyDatabase.SubFamilies on ssf.SubFamilyID equals sf.ID
                                        join f in this.CompanyDatabase.Families on sf.FamilyID equals f.ID
                                        orderby f.FamilyCode, sf.Code, ssf.Code
                                        select new { ssf.ID, Family = f.Designation, SubFamily = sf.Designation, ssf.Designation }).ToList())
                {
                    // The list is ordered by family code, then sub-family code, then
                    // sub-sub-family code; each item's value is the sub-sub-family ID and its text
                    // shows three designations, such as "Drinks / Juices / Orange".
                    this.ddlSubSubFamily.Items.Add(new ListItem(parent.Family + " / " + parent.SubFamily + " / " + parent.Designation, parent.ID.ToString()));
                }
                Global.SetSafeDropdownValue(ref this.ddlSubSubFamily, this.subSubSubFamily.SubSubFamilyID);

                // The parent and code form the record's key, so they are fixed when editing; a
                // clone keeps the source's parent but gets a new code.
                if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                {
                    this.txtCode.Text = this.subSubSubFamily.Code.ToString();
                    this.txtCode.Enabled = false;
                    this.ddlSubSubFamily.Enabled = false;
                }
                else
                {
                    // Fills the code box at once, without waiting for a dropdown change.
                    this.ddlSubSubFamily_SelectedIndexChanged(null, null);
                }
                this.txtDesignation.Text = this.subSubSubFamily.Designation;
                this.txtDesignation.Focus();
            }

            // Runs on every request so that Escape closes the window after postbacks too.
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        /// <summary>
        /// Proposes the next code of the chosen sub-sub-family: one above its greatest.
        /// </summary>
        protected void ddlSubSubFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ddlSubSubFamily.Items.Count == 0)
            {
                return;
            }
            int subSubFamilyID = Convert.ToInt32(this.ddlSubSubFamily.SelectedValue);
            // Max over int? yields null when the parent has no rows, giving 0 + 1 = 1; with codes
            // 2 and 7 the proposal is 8.
            this.txtCode.Text = (this.CompanyDatabase.SubSubSubFamilies.Where(sssf => sssf.SubSubFamilyID == subSubFamilyID).Select(sssf => (int?)sssf.Code).Max().GetValueOrDefault() + 1).ToString();
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command != "Confirm")
            {
                return;
            }

            try
            {
                int subSubFamilyID = Convert.ToInt32(this.ddlSubSubFamily.SelectedValue);
                int code = Convert.ToInt32(this.txtCode.Text);
                // For insert and clone, any row with this parent and code is a conflict; when
                // editing, the record's own row is excluded. For example, editing the row with
                // code 7 and saving code 7 passes, while a clone with code 7 is refused.
                if (this.CompanyDatabase.SubSubSubFamilies.Any(sssf => sssf.SubSubFamilyID == subSubFamilyID && sssf.Code == code && (this.PageOperation != WebUIBaseDefinitions.ePageOperation.Edit || sssf.ID != this.PageOperationID)))
                {
                    this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("SubSubSubFamilyUpdateErrorCodeInUse"), false);
                    return;
                }

                if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    // A clone is saved as a new entity, leaving the source record untouched.
                    this.subSubSubFamily = new DorneTia.SubSubSubFamily();
                }
                this.subSubSubFamily.SubSubFamilyID = subSubFamilyID;
                this.subSubSubFamily.Code = code;
                this.subSubSubFamily.Designation = this.txtDesignation.Text;
                // Only an entity that was never stored (ID 0 or less) is queued for insert before
                // SubmitChanges.
                if (this.subSubSubFamily.ID <= 0)
                {
                    this.CompanyDatabase.SubSubSubFamilies.InsertOnSubmit(this.subSubSubFamily);
                }
                this.CompanyDatabase.SubmitChanges();
                this.Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
            }
            catch (Exception exception)
            {
                // Conversion and database errors both end here: they are logged as fatal and the
                // form stays open.
                this.LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, this.Request));
                this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("FamilyUpdateError"), false);
            }
        }
    }
}
