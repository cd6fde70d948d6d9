/*
 * Edits one contact of an entity in a popup and writes the result into the contacts collection
 * kept in the session. OnInit takes that collection and the entity from the session and picks the
 * contact through LoadContact. On the first request only, Page_Load fills the address-copy list,
 * sets row visibility and calls BindForm. ConfirmForm reads the controls back and checks the
 * country code, then either closes the window or asks whether to anonymise. The collection object
 * is the same one EntityContactFileList stores and reads, so an added or changed contact shows
 * there once the parent list is refreshed.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

using DorneTia;
using Web;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class EntityContactEdit : WebUIBasePage
    {

        #region Vars

        /// <summary>
        /// Starts as a blank contact. For an existing ID, LoadContact swaps in the session
        /// instance, so on edit ConfirmForm changes the stored object in place.
        /// </summary>
        EntityEdit.cContact contact = new EntityEdit.cContact();
        /// <summary>
        /// OnInit replaces this with the session instance, so the Add in ConfirmForm reaches the
        /// collection the list page reads.
        /// </summary>
        EntityEdit.cContacts contacts = new EntityEdit.cContacts();

        /// <summary>
        /// Taken from Session["EntityInformation"]. It supplies the general address for copying,
        /// the entity type for row visibility and the code used in the anonymisation log entries.
        /// </summary>
        Entity entity = null;

        public override string PageOptionID
        {
            get { return "fileEntity"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The confirm handler is attached before base.OnInit. The page closes itself when the
        /// session holds no contacts collection, so it only ever edits contacts inside that
        /// collection.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            
            base.OnInit(e);

            if (Session[EntityEdit.SESSION_NAME_CONTACTS] == null)
            {
                Window.Close();
                return;
            }
            
            this.contacts = (EntityEdit.cContacts)Session[EntityEdit.SESSION_NAME_CONTACTS];

            this.entity = (Entity)Session["EntityInformation"];

            // Runs here, before Page_Load, because BindForm and, on a postback, ConfirmForm both
            // work on the contact it selects.
            LoadContact();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucTabView1.multiview = MultiView1;
            this.wucTabView1.AddTabs(new string[] { "|EntityContactTabGeneral", "|EntityContactTabRemarks" });

            WebServiceCall.UpdateOnChange(ScriptManager1, txtCountryCode, lblCountryDesignation, "GetCountryDesignationFromCode", cvCountryCode);

            this.RegisterTextboxHelp(txtCountryCode, wucHLCountryCode);
            if (!IsPostBack)
            {
                // Dropdown values follow a fixed scheme: empty means don't copy, "0" means the
                // entity's own address, and any other value is an address ID.
                // ddlCopyEntityAddress_SelectedIndexChanged relies on this scheme.
                ddlCopyEntityAddress.Items.Add(new ListItem(Resource.GetString("EntityContactDontCopyEntityAddress"), ""));

                if (Session["EntityInformation"] != null)
                {
                    ddlCopyEntityAddress.Items.Add(new ListItem(Resource.GetString("EntityContactCopyEntityAddressGeneralContact"), "0"));
                }

                // Addresses held in the session take priority over the database, and entries
                // flagged Deleted are skipped. The database query only runs for an entity with an
                // ID above zero.
                if (Session[EntityEdit.SESSION_NAME_ADDRESSES] != null)
                {
                    foreach (var ec in ((EntityEdit.cAddresses)Session[EntityEdit.SESSION_NAME_ADDRESSES]).List.Values.OrderBy(a => a.Designation))
                    {
                        if (!ec.Deleted)
                        {
                            ddlCopyEntityAddress.Items.Add(new ListItem(ec.Designation, ec.ID.ToString()));
                        }
                    }
                }
                else if (entity.ID > 0)
                {
                    foreach (var ec in CompanyDatabase.EntityAddresses.Where(ec => ec.EntityID == this.entity.ID).OrderBy(ec => ec.Designation))
                    {
                        ddlCopyEntityAddress.Items.Add(new ListItem(ec.Designation, ec.ID.ToString()));
                    }
                }

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // Users without edit rights still see the form, but the confirm button is hidden
                // and cancel is relabelled Exit.
                if (!this.PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                //Check entity type
                TRReceiveReportsDocumentsDue.Visible = (this.entity.EntityType == (byte)eEntityType.Customer || this.entity.EntityType == (byte)eEntityType.CustomerAndSupplier); //Only necessary on this case
                // Both GDPR rows follow the same general configuration switch.
                TRGDPRAllowAccessToPersonalInformation.Visible = generalConfiguration.ApplyGDPR;
                TRGDPRPersonalInformationAccessExpirationDate.Visible = generalConfiguration.ApplyGDPR;

                // BindForm only runs on the first request. On postbacks the controls keep what the
                // user typed, and that is what ConfirmForm reads.
                BindForm();
            }

            // Runs on every request so the designation label matches the code box after any
            // postback.
            UpdateDesignationsFromCode();

            base.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Looks up the country whose Code equals the box text exactly and shows its designation,
        /// or marks cvCountryCode invalid. An empty box leaves the label and validator untouched.
        /// </summary>
        private void UpdateDesignationsFromCode()
        {
            if (!string.IsNullOrEmpty(txtCountryCode.Text))
            {
                lblCountryDesignation.Text = "";
                cvCountryCode.IsValid = true;

                //Update designation from code
                var cs = CompanyDatabase.Countries.Where(c => c.Code == txtCountryCode.Text);

                if (cs.Any())
                    lblCountryDesignation.Text = cs.First().Designation;
                else
                    cvCountryCode.IsValid = false;
            }
        }

        // ---------------------------------------------
        // Functions
        // ---------------------------------------------
        private void LoadContact()
        {
            // With an operation ID, the contact comes from the session collection, and an unknown
            // ID leaves the blank contact in place. Without one, the new contact defaults to the
            // company's country, which BindForm turns into a country code.
            if (PageOperationID.HasValue)
            {
                EntityEdit.cContact cons = contacts.GetFromID(PageOperationID.Value);
                if (cons != null)
                {
                    this.contact = cons;
                }
            }
            else
            {
                //Default country
                contact.CountryID = CurrentSession.Company.CountryID;
            }

        }

        /// <summary>
        /// Copies the contact into the controls. In Clone mode the GDPR checkbox and expiry date
        /// are not filled from the contact, so a clone doesn't carry over the source contact's
        /// consent.
        /// </summary>
        private void BindForm()
        {
            txtName.Focus();

            // General
            txtName.Text = contact.Name;
            txtJobFunction.Text = contact.JobFunction;
            txtAddress.Text = contact.Address;
            txtZipCode.Text = contact.ZipCode;
            txtLocation.Text = contact.Location;
            txtPhone.Text = contact.Phone;
            txtFax.Text = contact.Fax;
            txtMobilePhone.Text = contact.MobilePhone;
            txtEmail.Text = contact.Email;
            cbReceiveDocumentsByEmail.Checked = contact.ReceiveDocumentsByEmail;
            cbReceiveReportsDocumentsDue.Checked = contact.ReceiveReportsDocumentsDue;

            if (PageOperation != WebUIBaseDefinitions.ePageOperation.Clone)
            {
                this.cbGDPRAllowAccessToPersonalInformation.Checked = contact.GDPRAllowAccessToPersonalInformation;
                if (contact.GDPRPersonalInformationAccessExpirationDate != null)
                {
                    txtGDPRPersonalInformationAccessExpirationDate.Text = contact.GDPRPersonalInformationAccessExpirationDate.Value.ToShortDateString();
                }
                else
                {
                    txtGDPRPersonalInformationAccessExpirationDate.Text = "";
                }
            }

            // Remarks
            this.txtRemarks.Text = contact.Remarks;

            //Country code
            Country country = null;
            // A CountryID of zero means no country, which leaves the code box empty.
            if (contact.CountryID > 0)
            {
                country = CompanyDatabase.Countries.Where(c => c.ID == contact.CountryID).First();
            }
            if (country != null)
            {
                txtCountryCode.Text = country.Code;
            }

            // Selected index changed
            cbGDPRAllowAccessToPersonalInformation_CheckedChanged(null, null);
        }

        #endregion

        #region Event Handler
        
        /// <summary>
        /// Copies data into the form when an entry is chosen. "0" copies the entity's address,
        /// phone, mobile phone, fax, email and country. An address ID copies address, zip code,
        /// location, phone, fax and country, taken from the session list if one exists and
        /// otherwise from the database. Nothing is copied for the empty entry or when no entity is
        /// in the session.
        /// </summary>
        protected void ddlCopyEntityAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(ddlCopyEntityAddress.SelectedValue) && Session["EntityInformation"] != null)
            {
                if (ddlCopyEntityAddress.SelectedValue == "0")
                {
                    txtAddress.Text = this.entity.Address;
                    txtZipCode.Text = this.entity.ZipCode;
                    txtLocation.Text = this.entity.Location;
                    txtPhone.Text = this.entity.Phone;
                    txtMobilePhone.Text = this.entity.MobilePhone;
                    txtFax.Text = this.entity.Fax;
                    txtEmail.Text = this.entity.Email;
                    SetCountry(this.entity.CountryID);
                }
                else
                {
                    if (Session[EntityEdit.SESSION_NAME_ADDRESSES] != null)
                    {
                        EntityEdit.cAddress ea = ((EntityEdit.cAddresses)Session[EntityEdit.SESSION_NAME_ADDRESSES]).GetFromID(Convert.ToInt32(ddlCopyEntityAddress.SelectedValue));
                        if (ea != null)
                        {
                            txtAddress.Text = ea.Address;
                            txtZipCode.Text = ea.ZipCode;
                            txtLocation.Text = ea.Location;
                            txtPhone.Text = ea.Phone;
                            txtFax.Text = ea.Fax;

                            SetCountry(ea.CountryID);
                        }
                    }
                    else if (entity.ID > 0)
                    {
                        // Matches on the address ID alone; the dropdown only offered addresses of
                        // this entity.
                        var eas = from ea in CompanyDatabase.EntityAddresses where ea.ID == Convert.ToInt32(ddlCopyEntityAddress.SelectedValue) select ea;
                        if (eas.Any())
                        {
                            EntityAddress ea = eas.First();

                            txtAddress.Text = ea.Address;
                            txtZipCode.Text = ea.ZipCode;
                            txtLocation.Text = ea.Location;
                            txtPhone.Text = ea.Phone;
                            txtFax.Text = ea.Fax;

                            SetCountry(ea.CountryID);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Clears the code, label and validator first. A null or zero ID, or an unknown country,
        /// therefore leaves the country blank instead of keeping the previous one.
        /// </summary>
        private void SetCountry(int? CountryID)
        {
            this.cvCountryCode.IsValid = true;
            txtCountryCode.Text = "";
            lblCountryDesignation.Text = "";
            if (CountryID != null && CountryID > 0)
            {
                var cs = CompanyDatabase.Countries.Where(c => c.ID == CountryID);

                if (cs.Any())
                {
                    txtCountryCode.Text = cs.First().Code;
                    lblCountryDesignation.Text = cs.First().Designation;
                }
            }
        }

        /// <summary>
        /// Enables the date box, calendar and required validator only while consent is ticked. On a
        /// postback with the box ticked, the date becomes the current working date plus
        /// GDPRDaysValidityConsent days, for example 30 days after the working date when that
        /// setting is 30. The first-request call from BindForm skips this, so a stored date is
        /// kept.
        /// </summary>
        protected void cbGDPRAllowAccessToPersonalInformation_CheckedChanged(object sender, EventArgs e)
        {
            this.txtGDPRPersonalInformationAccessExpirationDate.Enabled = this.cbGDPRAllowAccessToPersonalInformation.Checked;
            this.wucCalendarGDPRPersonalInformationAccessExpirationDate.Visible = this.cbGDPRAllowAccessToPersonalInformation.Checked;
            this.rfvGDPRPersonalInformationAccessExpirationDate.Enabled = this.cbGDPRAllowAccessToPersonalInformation.Checked;

            //Calculate date if it's not populated
            if (this.IsPostBack && this.cbGDPRAllowAccessToPersonalInformation.Checked)
            {
                txtGDPRPersonalInformationAccessExpirationDate.Text = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(generalConfiguration.GDPRDaysValidityConsent).ToShortDateString();
            }
        }

        /// <summary>
        /// Only the Confirm command does anything; cancel closes through the client script set in
        /// Page_Load.
        /// </summary>
        void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            // Holds the consent value from before this save, used below to detect a change from
            // ticked to unticked.
            bool GDPRAllowAccessToPersonalInformation = contact.GDPRAllowAccessToPersonalInformation;

            int countryID = 0;
            //Map country code
            if (!string.IsNullOrEmpty(txtCountryCode.Text))
            {
                // The code is upper-cased before matching, so lower-case input is accepted here.
                var cs = CompanyDatabase.Countries.Where(c => c.Code == txtCountryCode.Text.ToUpper());
                if (cs.Any())
                {
                    countryID = cs.First().ID;
                }
            }

            // An empty or unknown code stops the save, shows a warning and switches to the first
            // tab, where the country box is.
            if (countryID == 0)
            {
                this.cvCountryCode.IsValid = false;
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidCountryCode"), false);
                this.MultiView1.ActiveViewIndex = 0;
                lblCountryDesignation.Text = "";
                return;
            }

            // Insert and Clone build a new contact object, so the source of a clone is never
            // changed. Edit marks the existing object Updated and edits it in place.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                contact = new EntityEdit.cContact();
            }
            else
            {
                contact.Status = eObjectStatus.Updated;
            }

            //General
            contact.Name = this.txtName.Text;
            contact.JobFunction = this.txtJobFunction.Text;
            contact.Address = this.txtAddress.Text;
            contact.ZipCode = this.txtZipCode.Text;
            contact.Location = this.txtLocation.Text;
            contact.CountryID = countryID;
            contact.Phone = this.txtPhone.Text;
            contact.Fax = this.txtFax.Text;
            contact.MobilePhone = this.txtMobilePhone.Text;
            contact.Email = this.txtEmail.Text;
            contact.ReceiveDocumentsByEmail = this.cbReceiveDocumentsByEmail.Checked;
            contact.ReceiveReportsDocumentsDue = this.cbReceiveReportsDocumentsDue.Checked;
            contact.GDPRAllowAccessToPersonalInformation = this.cbGDPRAllowAccessToPersonalInformation.Checked;
            contact.GDPRPersonalInformationAccessExpirationDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtGDPRPersonalInformationAccessExpirationDate.Text);
            // Any save clears the anonymised flag, including for a contact that was loaded as
            // anonymised.
            contact.IsAnonymised = false;

            // Remarks
            contact.Remarks = this.txtRemarks.Text;

            // Insert contact to file list
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                // Only new contacts are added; an edited contact is already the object inside the
                // collection.
                contacts.Add(contact);
            }

            // Anonymisation is offered only for a contact loaded from the database (OriginalID
            // above zero) whose consent went from ticked to unticked in this save, for example
            // loaded ticked and saved unticked. Either answer goes to a handler below, which logs
            // it and closes the window.
            if (contact.OriginalID > 0 && GDPRAllowAccessToPersonalInformation != contact.GDPRAllowAccessToPersonalInformation && !contact.GDPRAllowAccessToPersonalInformation)
            {
                //Anonymize should happen
                MessageBox.Show(this, "EntityContactAnonymiseConfirmation", "", Resource.GetString("EntityContactAnonymiseConfirmation"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmAnonymise), new MessageBox.cResponseAction(MessageBox.eButton.No, lbCancelAnonymise) });
            }
            else
            {
                //Close
                Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
            }

        }
        /// <summary>
        /// Replaces the name and the address, phone and email fields with GDPR.Anonymise results,
        /// while job function and remarks are kept. A warning log entry then records the entity
        /// code and the acting user.
        /// </summary>
        protected void lbConfirmAnonymise_Click(object sender, EventArgs e)
        {
            // Runs on the session contact, which is the object already changed by ConfirmForm;
            // its texts are plain here and are encrypted when the entity is saved.
            contact.Name = GDPR.Anonymise(contact.Name);
            contact.Address = GDPR.Anonymise(contact.Address);
            contact.ZipCode = GDPR.Anonymise(contact.ZipCode);
            contact.Location = GDPR.Anonymise(contact.Location);
            contact.Phone = GDPR.Anonymise(contact.Phone);
            contact.Fax = GDPR.Anonymise(contact.Fax);
            contact.MobilePhone = GDPR.Anonymise(contact.MobilePhone);
            contact.Email = GDPR.Anonymise(contact.Email);

            //Logging
            this.LogTools.Add(LogTools.eType.Warning, Resource.GetFormatedString("EntityContactAnonymisedSubject", this.entity.Code), Resource.GetFormatedString("EntityContactAnonymisedBody", this.entity.Code, this.CurrentSession.UserAccount.UserName, this.CurrentSession.UserAccount.UserLogin));

            //Close
            Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
        }

        /// <summary>
        /// The user declined, so the data stays as entered, but the refusal is still logged as a
        /// warning before the window closes.
        /// </summary>
        protected void lbCancelAnonymise_Click(object sender, EventArgs e)
        {

            //Logging
            this.LogTools.Add(LogTools.eType.Warning, Resource.GetFormatedString("EntityContactNotAnonymisedSubject", this.entity.Code), Resource.GetFormatedString("EntityContactNotAnonymisedBody", this.entity.Code, this.CurrentSession.UserAccount.UserName, this.CurrentSession.UserAccount.UserLogin));

            //Close
            Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
        }
        #endregion

    }
}
