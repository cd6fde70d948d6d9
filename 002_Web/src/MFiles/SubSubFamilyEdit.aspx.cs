/*
 * Lets a user create, change or copy one sub-sub-family record and save it. OnInit loads the
 * record named by the page's operation ID on every request. Page_Load fills the form from that
 * record on the first request only. The confirm handler reads the form back, refuses a code
 * already used in the chosen sub-family, then inserts or updates the record and closes the window.
 * On insert and clone, the code box is prefilled with the next free code of the selected
 * sub-family.
 */
namespace Web.MFiles
{
    using System;
    using System.Linq;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Edits, inserts or clones one sub-sub-family of the database, opened from the
    /// sub-sub-families list. Its sub-family and code are chosen on insert and clone, and fixed
    /// when editing; the code must be unique within the sub-family.
    /// </summary>
    public class SubSubFamilyEdit : WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected Label lblSubFamily;
        protected DropDownList ddlSubFamily;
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
        private DorneTia.SubSubFamily subSubFamily = new DorneTia.SubSubFamily();

        public override string PageOptionID => "fileSubSubFamilies";

        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);
            if (this.PageOperationID.HasValue)
            {
                // When no row has that ID, the ?? keeps the blank entity, so the page acts as an
                // insert and saving creates a new row.
                this.subSubFamily = this.CompanyDatabase.SubSubFamilies.FirstOrDefault(ssf => ssf.ID == this.PageOperationID) ?? this.subSubFamily;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The controls are filled only on the first request; on a postback the form keeps what
            // the user typed, which the confirm handler reads.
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

                // Each sub-family is named with its family: "family / sub-family".
                foreach (var parent in (from sf in this.CompanyDatabase.SubFamilies
                                        join f in this.CompanyDatabase.Families on sf.FamilyID equals f.ID
                                        orderby f.FamilyCode, sf.Code
                                        select new { sf.ID, Family = f.Designation, sf.Designation }).ToList())
                {
                    this.ddlSubFamily.Items.Add(new ListItem(parent.Family + " / " + parent.Designation, parent.ID.ToString()));
                }
                Global.SetSafeDropdownValue(ref this.ddlSubFamily, this.subSubFamily.SubFamilyID);

                // When editing, the sub-family and code are locked because together they form the
                // record's unique key; insert and clone get a proposed code instead.
                if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                {
                    this.txtCode.Text = this.subSubFamily.Code.ToString();
                    this.txtCode.Enabled = false;
                    this.ddlSubFamily.Enabled = false;
                }
                else
                {
                    // Called directly with null arguments so that a code is proposed before the
                    // user touches the dropdown.
                    this.ddlSubFamily_SelectedIndexChanged(null, null);
                }
                this.txtDesignation.Text = this.subSubFamily.Designation;
                this.txtDesignation.Focus();
            }

            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        /// <summary>
        /// Proposes the next code of the chosen sub-family: one above its greatest.
        /// </summary>
        protected void ddlSubFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no sub-families there is no SelectedValue to convert, so the code box is left
            // unchanged.
            if (this.ddlSubFamily.Items.Count == 0)
            {
                return;
            }
            int subFamilyID = Convert.ToInt32(this.ddlSubFamily.SelectedValue);
            // The cast to int? lets Max return null for a sub-family with no children, which
            // becomes 0 and so a first code of 1; with existing codes 1, 2 and 5 the proposal is
            // 6.
            this.txtCode.Text = (this.CompanyDatabase.SubSubFamilies.Where(ssf => ssf.SubFamilyID == subFamilyID).Select(ssf => (int?)ssf.Code).Max().GetValueOrDefault() + 1).ToString();
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command != "Confirm")
            {
                return;
            }

            try
            {
                int subFamilyID = Convert.ToInt32(this.ddlSubFamily.SelectedValue);
                int code = Convert.ToInt32(this.txtCode.Text);
                // The own-ID exclusion applies only when editing, so an edited record may keep its
                // code while insert and clone may not reuse any code of the sub-family. For
                // example, if sub-family 4 holds code 3, inserting code 3 is refused, but saving
                // the record that owns code 3 is not.
                if (this.CompanyDatabase.SubSubFamilies.Any(ssf => ssf.SubFamilyID == subFamilyID && ssf.Code == code && (this.PageOperation != WebUIBaseDefinitions.ePageOperation.Edit || ssf.ID != this.PageOperationID)))
                {
                    this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("SubSubFamilyUpdateErrorCodeInUse"), false);
                    return;
                }

                if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    this.subSubFamily = new DorneTia.SubSubFamily();
                }
                this.subSubFamily.SubFamilyID = subFamilyID;
                this.subSubFamily.Code = code;
                this.subSubFamily.Designation = this.txtDesignation.Text;
                // An ID of 0 or less means the entity was never stored, so it is queued for
                // insert; a loaded record only has its fields changed before SubmitChanges.
                if (this.subSubFamily.ID <= 0)
                {
                    this.CompanyDatabase.SubSubFamilies.InsertOnSubmit(this.subSubFamily);
                }
                this.CompanyDatabase.SubmitChanges();
                this.Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
            }
            catch (Exception exception)
            {
                // Any failure, including a code that Convert.ToInt32 cannot read, is logged as a
                // fatal error and shown in the panel, and the window stays open with the user's
                // input.
                this.LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, this.Request));
                this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("FamilyUpdateError"), false);
            }
        }
    }
}
