/*
 * Lets the user edit, insert or clone one dimension attribute inside a collection that the list
 * page keeps in Session under DimensionEdit.SESSION_NAME_ATTRIBUTES. OnInit reads that collection
 * and picks the attribute being worked on. Page_Load fills the form on the first request and sizes
 * the code field on every request. Confirm checks the code is unique on insert or clone, changes
 * or adds the entry, then refreshes the parent list and closes the popup.
 */
using System;
using System.Data;
using System.Linq;

using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
    public partial class DimensionAttributeEdit : WebUIBasePage
    {
        public override string PageOptionID { get { return WebUIBaseDefinitions.ePageOptions.fileDimensions.ToString(); } }

        private DimensionEdit.cAttribute attribute = new DimensionEdit.cAttribute();
        private DimensionEdit.cAttributes Attributes = new DimensionEdit.cAttributes();


        /// <summary>
        /// The handler is wired before base.OnInit. If the shared collection is missing the window
        /// closes and Loadattribute is skipped, so every later step relies on the collection having
        /// been put in Session by the list page.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            base.OnInit(e);

            if(Session[DimensionEdit.SESSION_NAME_ATTRIBUTES] == null)
            {
                Window.Close();
                return;
            }

            Attributes = (DimensionEdit.cAttributes)Session[DimensionEdit.SESSION_NAME_ATTRIBUTES];

            Loadattribute();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if(!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                if(!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }
                
                BindForm();
            }

            // These rules come from the configured digit count, so they are set on every request.
            // For 4 digits the box is 10 + 10 * 4 = 50 pixels, takes at most 4 characters, and the
            // range validator's top value is "9999".
            txtCode.Width = new System.Web.UI.WebControls.Unit(10 + (10 * generalConfiguration.DigitsOfDimensionAttributes), System.Web.UI.WebControls.UnitType.Pixel);
            txtCode.MaxLength = (int)generalConfiguration.DigitsOfDimensionAttributes;
            rvCode.MaximumValue = new string('9', (int)generalConfiguration.DigitsOfDimensionAttributes);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }


        /// <summary>
        /// If an ID is given but not found, the new empty attribute is kept. Without an ID, the new
        /// attribute starts active.
        /// </summary>
        private void Loadattribute()
        {
            if(PageOperationID.HasValue)
            {
                DimensionEdit.cAttribute a = Attributes.GetFromID(PageOperationID.Value);
                if(a != null)
                {
                    attribute = a;
                }
            }
            else
            {
                attribute.IsActive = true;
            }
        }

        private void BindForm()
        {
            // A clone gets a fresh suggested code, but its designation and active flag are copied
            // from the loaded attribute further down.
            if(PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                txtCode.Text = "1";
                // Deleted entries are ignored when suggesting the next code. With live codes 3 and
                // 7 the box shows 8; with no live entries it keeps "1".
                var orderedList = Attributes.List.Values.Where(a => a.Deleted == false).OrderByDescending(a => a.Code).Take(1);
                if(orderedList.Any())
                {
                    txtCode.Text = (orderedList.First().Code + 1).ToString();
                }
                txtCode.Focus();
            }
            else
            {
                // The code is locked on edit, which is why IsUniqueCode does no lookup for edits.
                txtCode.Text = attribute.Code.ToString();
                txtCode.Enabled = false;
                txtDesignation.Focus();
            }
            txtDesignation.Text = attribute.Designation;
            cbIsActive.Checked = attribute.IsActive;
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if(command == "Confirm")
            {
                ConfirmForm();
            }
        }

        /// <summary>
        /// An edit changes the loaded attribute in place and marks it Updated. An insert or clone
        /// always adds a new entry, so a clone never changes its source.
        /// </summary>
        private void ConfirmForm()
        {
            if(IsUniqueCode(Convert.ToInt32(txtCode.Text)))
            {
                if(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                {
                    attribute.Designation = txtDesignation.Text;
                    attribute.IsActive = cbIsActive.Checked;
                    attribute.Status = eObjectStatus.Updated;
                }
                else
                {
                    Attributes.Add(new DimensionEdit.cAttribute() { Code = Convert.ToInt32(txtCode.Text), Designation = txtDesignation.Text, IsActive = cbIsActive.Checked });
                }

                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit ? true : false);
            }
            else
            {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DimensionAttributeUpdateErrorCodeInUse"), false);
            }
        }

        /// <summary>
        /// Returns true for any operation other than Insert or Clone. For those two, the code is
        /// unique only if GetFromCode finds no entry with it.
        /// </summary>
        private bool IsUniqueCode(int Code)
        {
            return (PageOperation != WebUIBaseDefinitions.ePageOperation.Insert && PageOperation != WebUIBaseDefinitions.ePageOperation.Clone) || Attributes.GetFromCode(Code) == null;
        }
    }
}
