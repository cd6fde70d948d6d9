using System;
using System.Linq;
using System.Web.UI.HtmlControls;
using DorneTia;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class EntityAddressEdit : WebUIBasePage
    {
        /// <summary>
        /// Override the option ID property.
        /// </summary>
        public override string PageOptionID
        {
            get { return ("fileEntity"); }
        }

        #region Variables

        /// <summary>
        /// The entity address being edited.
        /// </summary>
        EntityEdit.cAddress address = new EntityEdit.cAddress();

        /// <summary>
        /// The entity editing temporary addresses.
        /// </summary>
        EntityEdit.cAddresses addresses = new EntityEdit.cAddresses();

        #endregion

        #region Events

        /// <summary>
        /// Whenever the page initializes.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            // The address list lives in the session and is set by the entity address list page;
            // without it there is nothing to edit, so the window closes before loading.
            if (Session[EntityEdit.SESSION_NAME_ADDRESSES] == null)
            {
                Window.Close();
                return;
            }
            // This is the same object that is held in the session, so changes to it or its items
            // are seen by the list page without writing it back.
            addresses = (EntityEdit.cAddresses)Session[EntityEdit.SESSION_NAME_ADDRESSES];

            LoadAddress();
        }

        /// <summary>
        /// On page load.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Shows the country designation as the code is typed, through the web service call.
            WebServiceCall.UpdateOnChange(ScriptManager1, txtCountryCode, lblCountryDesignation, "GetCountryDesignationFromCode", cvCountryCode);

            RegisterTextboxHelp(txtCountryCode, wucHLCountryCode);

            //On the first page load configure elements.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                //Close the window if there is no rights to edit.
                if (!PageOptionAccess.CanEdit) { wucButtonConfirm.Visible = false; wucButtonCancel.Text = Resource.GetString("Exit"); }

                BindForm();
            }

            // Runs on every request so the country designation label and validator follow the code
            // on postbacks too.
            UpdateDesignationsFromCode();

            #region Override form escape key with cancel action

            OverrideFormKeyEscape(Window.GetCloseScript());

            #endregion
        }

        /// <summary>
        /// Updates the controls values based on other control values.
        /// </summary>
        private void UpdateDesignationsFromCode()
        {
            if (!string.IsNullOrEmpty(txtCountryCode.Text))
            {
                lblCountryDesignation.Text = "";
                cvCountryCode.IsValid = true;
                // This lookup uses the code as typed, while ConfirmForm upper-cases it, so a
                // lower-case code can be marked invalid here yet still be accepted on save.
                var selectedCountries = CompanyDatabase.Countries.Where(c => c.Code == txtCountryCode.Text);
                if (selectedCountries.Any())
                {
                    lblCountryDesignation.Text = selectedCountries.First().Designation;
                    return;
                }
                cvCountryCode.IsValid = false;
            }
        }

        /// <summary>
        /// Loads an entity address.
        /// </summary>
        private void LoadAddress()
        {
            //If there is the operation target ID, load the address form the temporary addresses list and set the flag to defined the ID.
            if (PageOperationID != null)
            {
                EntityEdit.cAddress searchedAddress = addresses.GetFromID((int)PageOperationID);
                // An ID not found in the list leaves the new blank address in place.
                if (searchedAddress != null)
                {
                    address = searchedAddress;
                }
            }
            else
            {
                //Set values from the company's country.
                address.CountryID = CurrentSession.Company.CountryID;
            }
        }

        /// <summary>
        /// Binds an address to the form controls.
        /// </summary>
        private void BindForm()
        {
            txtDesignation.Focus();

            txtDesignation.Text = address.Designation;
            txtAddress.Text = address.Address;
            txtZipCode.Text = address.ZipCode;
            txtLocation.Text = address.Location;
            txtPhone.Text = address.Phone;
            txtFax.Text = address.Fax;

            //Set the current country.
            Country country = null;
            if (address.CountryID > 0)
            {
                // First() throws if the stored country ID has no matching country.
                country = CompanyDatabase.Countries.Where(c => c.ID == address.CountryID).First();
            }
            if (country != null)
            {
                txtCountryCode.Text = country.Code;
            }
        }

        /// <summary>
        /// Whenever the a user control event occurs.
        /// </summary>
        /// <param name="command">The event command.</param>
        /// <param name="argument">The command argument.</param>
        private void wucButton_OnCommand(string command, string argument)
        {
            //On a confirm command.
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Confirms the form.
        /// </summary>
        private void ConfirmForm()
        {
            #region Get country ID from country code

            int countryID = 0;

            if (!string.IsNullOrEmpty(txtCountryCode.Text))
            {
                var countriesSearch = CompanyDatabase.Countries.Where(c => c.Code == txtCountryCode.Text.ToUpper());
                if (countriesSearch.Any()) countryID = countriesSearch.First().ID;
            }

            if (countryID == 0)
            {
                cvCountryCode.IsValid = false;
                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidCountryCode"), false);
                lblCountryDesignation.Text = "";
                return;
            }

            #endregion

            //Instantitate the new address or update the current.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                // For insert and clone a new object is made, so a cloned source in the list is
                // never changed.
                address = new EntityEdit.cAddress();
            }
            else
            {
                // An edited address is the object taken from the session list, so the values set
                // below change it in place and marking it Updated is enough; it is not added
                // again.
                address.Status = eObjectStatus.Updated;
            }

            //Get values.
            address.Designation = txtDesignation.Text;
            address.Address = txtAddress.Text;
            address.ZipCode = txtZipCode.Text;
            address.Location = txtLocation.Text;
            address.CountryID = countryID;
            address.Phone = txtPhone.Text;
            address.Fax = txtFax.Text;

            //Add the new address to the temporary address list.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                addresses.Add(address);
            }

            // Passes whether this was an edit to the parent refresh before the window closes.
            Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
        }

        #endregion

    }
}
