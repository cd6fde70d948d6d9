/*
 * Loads one user account record into an edit form, or starts a new one, then writes the form back
 * to the company database when the user confirms. OnInit hooks the button events and loads the
 * `userAccount` field on every request, before Page_Load runs. Page_Load and BindForm read that
 * field to fill lists, set control visibility and fill the fields. The button handler and the
 * anonymise handler then change and save the same entity. Store links chosen in a separate
 * StoreSelection window travel back through a session entry, which ConfirmForm applies after the
 * account itself is saved.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;
using Web.SYVIRIO;
using static Web.LogTools;
using static Web.WebUIBaseDefinitions;
using static Web.Global;
using static Web.MessageBox;
using static Web.ResourceTools;

namespace Web.MFiles
{
    public partial class UserAccountEdit : WebUIBasePage
    {
        #region Private Variables
        /// <summary>
        /// Starts as an empty entity so that insert and clone pages have an object to bind.
        /// LoadUserAccount replaces it when PageOperationID matches a stored account. When the ID
        /// matches nothing, this blank entity stays and gets none of the new-account defaults.
        /// </summary>
        private DorneTia.UserAccount userAccount = new DorneTia.UserAccount();
        #endregion

        public override string PageOptionID => "fileConfigurationUserAccount";

        protected override void OnInit(EventArgs e)
        {
            // Only these three buttons raise server commands. Cancel closes the window through the
            // client script set in Page_Load.
            wucButtonStores.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonAnonymise.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
            // Runs on postbacks as well, so ConfirmForm and lbConfirmAnonymise_Click work on the
            // stored entity and not on an empty one.
            LoadUserAccount();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            WebServiceCall.UpdateOnChange(ScriptManager1, txtSalesPersonCode, lblSalesPersonDesignation, "GetSalesPersonNameFromCode", cvSalesPersonCode);

            RegisterTextboxHelp(txtSalesPersonCode, wucHLSalesPersonCode);

            if (!IsPostBack)
            {
                // ConfirmForm treats any non-null value under this key as the user's store choice.
                // Clearing it on first load stops a selection left over from an earlier edit being
                // applied to this account.
                Session.Remove(StoreSelection.SESSION_NAME_STORE_SELECTION_USER_ACCOUNT_STORES);

                // The empty value stands for the embedded culture. ConfirmForm saves it unchanged
                // through SelectedValue.
                ddlCulture.Items.Add(new ListItem(Resource.GetString("UserAccountUseEmbeddedCulture"), ""));
                ResourceTools.FillWithAvailableCultures(ref ddlCulture);


                foreach (DorneTia.UserGroup _userGroup in CompanyDatabase.UserGroups)
                {
                    // Inactive groups are left out, except the group already assigned to an
                    // account being modified, so that the dropdown can still select it. When
                    // cloning, an inactive source group is not listed.
                    if (!_userGroup.IsActive && (PageOperation != ePageOperation.Modify || _userGroup.ID != userAccount.UserGroupID))
                    {
                        continue;
                    }

                    ddlUserGroup.Items.Add(new ListItem(_userGroup.Designation, _userGroup.ID.ToString()));
                }

                wucButtonStores.InitButton("Stores", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonAnonymise.InitButton("Anonymise", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // The button stays visible only when the markup already shows it and the MWI
                // license option is present.
                wucButtonStores.Visible = wucButtonStores.Visible && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.MWI);

                // Anonymising is offered only under GDPR, only for an existing account, only when
                // that account is inactive, and only when the menu option is available to the
                // current user.
                wucButtonAnonymise.Visible =
                    generalConfiguration.ApplyGDPR &&
                    PageOperation == ePageOperation.Modify &&
                    !userAccount.IsActive &&
                    IsMenuOptionAvailable("fileConfigurationUserAccountAnonymise");

                // Has to follow the dropdown filling above, because BindForm selects values in
                // those lists.
                BindForm();

                // The option to remove a password appears only outside SaaS, only when modifying,
                // and only for countries without SAF-T.
                TABLERemovePassword.Visible = 
                    Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS &&
                    PageOperation == ePageOperation.Modify && !CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);

                // A password is mandatory only for SAF-T countries when creating or cloning. When
                // modifying, an empty password box keeps the stored hash (see ConfirmForm).
                rfvPassword.Enabled =
                    CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) &&
                     (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone);

                rfvPasswordExpirationDate.Enabled = generalConfiguration.ApplyGDPR;

                rfvAccessBlockingDate.Enabled = generalConfiguration.ApplyGDPR;
            }

            // Recomputed on every request from the current thread's culture and the configured
            // number of percentage decimals.
            revMaximumDiscountPercentage.ValidationExpression = GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, GetPercentageDecimalCount(), false);

            // Runs on every request, so the designation label and the validator follow whatever
            // code is in the box after a postback.
            UpdateDesignationsFromCode();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// An empty code leaves the label and the validator as they are. Unlike ConfirmForm, this
        /// method looks up the code as typed, without upper-casing it.
        /// </summary>
        private void UpdateDesignationsFromCode()
        {
            if (!String.IsNullOrEmpty(txtSalesPersonCode.Text))
            {
                lblSalesPersonDesignation.Text = "";
                cvSalesPersonCode.IsValid = true;

                IQueryable<DorneTia.SalesPerson> _salesPersons = CompanyDatabase.SalesPersons.Where(sp => sp.SalesPersonCode == txtSalesPersonCode.Text);

                if (_salesPersons.Any())
                {
                    lblSalesPersonDesignation.Text = _salesPersons.First().Name;
                }
                else
                {
                    cvSalesPersonCode.IsValid = false;
                }
            }
        }

        /// <summary>
        /// For SAF-T companies, HasDocuments is filled in lazily. If it is null and any document
        /// header points to the account, it is set to true and saved at once. If no documents exist
        /// it stays null, so the query runs again on the next load. BindForm uses this flag to lock
        /// the login.
        /// </summary>
        private void LoadUserAccount()
        {
            if (PageOperationID != null)
            {
                IQueryable<DorneTia.UserAccount> _userAccounts = CompanyDatabase.UserAccounts.Where(UserAccount => UserAccount.ID == PageOperationID);

                if (_userAccounts.Any())
                {
                    userAccount = _userAccounts.First();
                    if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                    {
                        if (!userAccount.HasDocuments.HasValue)
                        {
                            if(CompanyDatabase.DocumentHeaders.Where(dh => dh.UserAccountID == userAccount.ID).Any())
                            {
                                userAccount.HasDocuments = true;
                                CompanyDatabase.SubmitChanges();
                            }
                        }
                    }
                }
            }
            else
            {
                // Defaults for a new account: active, with the full 100% discount allowed.
                userAccount.IsActive = true;
                userAccount.MaximumDiscountPercentage = 100;
            }
        }

        private void BindForm()
        {
            // Prefills the login on insert from the defaultCode query value, cut to 25 characters.
            // For example, a 30-character code keeps only its first 25.
            if (PageOperation == ePageOperation.Insert && Request.QueryString["defaultCode"] != null)
            {
                txtUserLogin.Text = Request.QueryString["defaultCode"];
                if (txtUserLogin.Text.Length > 25)
                {
                    txtUserLogin.Text = txtUserLogin.Text.Substring(0, 25);
                }
            }
            txtUserName.Focus();
            txtUserName.Text = userAccount.UserName;
            cbIsActive.Checked = userAccount.IsActive;

            // The stored login and expiration date are shown only when modifying. A clone
            // therefore starts with an empty login and gets its expiration date from the group
            // default at the end of this method.
            if (PageOperation == ePageOperation.Modify)
            {
                txtUserLogin.Text = userAccount.UserLogin;

                if (userAccount.PasswordExpirationDate != null)
                {
                    txtPasswordExpirationDate.Text = userAccount.PasswordExpirationDate.Value.ToShortDateString();
                }
            }

            Global.SetSafeDropdownValue(ref ddlUserGroup, userAccount.UserGroupID);
            // Email and phone are stored encrypted and are decrypted here only for display.
            // ConfirmForm encrypts them again on save.
            txtEmail.Text = Encryption.GenericDecryptWithKey(userAccount.Email);
            txtPhone.Text = Encryption.GenericDecryptWithKey(userAccount.Phone);
            Global.SetSafeDropdownValue(ref ddlCulture, userAccount.Culture);

            DorneTia.SalesPerson _salesPerson = null;
            if (userAccount.SalesPersonID != null && userAccount.SalesPersonID > 0)
            {
                _salesPerson = CompanyDatabase.SalesPersons.Where(sp => sp.ID == userAccount.SalesPersonID).First();
            }

            if (_salesPerson != null)
            {
                txtSalesPersonCode.Text = _salesPerson.SalesPersonCode;
            }

            lblLastLoginIPInfo.Text = Encryption.GenericDecryptWithKey(userAccount.LastLoginIP);
            if (userAccount.LastLoginDate != null)
            {
                lblLastLoginDateInfo.Text = String.Format("{0} {1}", Convert.ToDateTime(userAccount.LastLoginDate).ToShortDateString(), Convert.ToDateTime(userAccount.LastLoginDate).ToShortTimeString());
            }
            lblFailedLoginAttemptsInfo.Text = userAccount.FailedLoginAttempts.ToString();
            // A null stored value gives an unchecked box. When cloning, any non-null value checks
            // the box. Otherwise the box shows the stored value, so a stored false with Modify
            // stays unchecked.
            cbChangePasswordInNextLogin.Checked = userAccount.ChangePasswordInNextLogin != null && (PageOperation == ePageOperation.Clone ? true : (bool)userAccount.ChangePasswordInNextLogin);
            if (userAccount.AccessBlockingDate != null)
            {
                txtAccessBlockingDate.Text = ((DateTime)userAccount.AccessBlockingDate).ToShortDateString();
            }
            else
            {
                txtAccessBlockingDate.Text = "";
            }
            txtMaximumDiscountPercentage.Text = userAccount.MaximumDiscountPercentage.ToString(GetPercentageStringFormat());

            // A non-supervisor editing their own account cannot deactivate it or move it to
            // another group.
            if (PageOperation == ePageOperation.Modify && PageOperationID == CurrentSession.UserAccount.ID && CurrentSession.AccessType != eAccessType.Supervisor)
            {
                cbIsActive.Enabled = false;
                ddlUserGroup.Enabled = false;
            }

            if (PageOperation == ePageOperation.Modify)
            {
                // The login stays editable unless the country uses SAF-T, the stored login is not
                // empty and the account is known to have documents.
                txtUserLogin.Enabled = !CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) || userAccount.UserLogin.Length == 0 || userAccount.HasDocuments.GetValueOrDefault() == false;
            }

            // With no expiration date to show, the group default is computed by calling the
            // selection handler directly with null arguments.
            if (string.IsNullOrEmpty(txtPasswordExpirationDate.Text))
            {
                ddlUserGroup_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// The number of days comes from the selected group. A null or zero value falls back to 90
        /// days under GDPR, and otherwise the date box is cleared. For example, a group with 30
        /// days gives the current working date plus 30 days. A group with none under GDPR gives the
        /// working date plus 90 days.
        /// </summary>
        protected void ddlUserGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            int expirationDays = 0;
            DorneTia.UserGroup usergroup = CompanyDatabase.UserGroups.SingleOrDefault(ug => ug.ID == Convert.ToInt32(ddlUserGroup.SelectedValue));
            if (usergroup != null)
            {
                expirationDays = usergroup.PasswordExpirationDays ?? 0;
            }

            if (expirationDays == 0 && generalConfiguration.ApplyGDPR)
            {
                expirationDays = 90;
            }

            if (expirationDays != 0)
            {
                txtPasswordExpirationDate.Text = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(expirationDays).ToShortDateString();
            }
            else
            {
                txtPasswordExpirationDate.Text = "";
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Stores":
                    {
                        string _storeWindowsTitle = string.Format(Resource.GetString("UserAccountStoresEdit"), txtUserName.Text);
                        // Opens StoreSelection as a modal, draggable window with the same
                        // page-operation parameters. ConfirmForm later reads the choice from the
                        // session entry named by StoreSelection.
                        Window.Open("UserAccountStores", _storeWindowsTitle, string.Format("{0}StoreSelection.aspx?{1}", CurrentSession.Path.HTTP.SYVIRIO, GetPageOperationURLParameters("&")),
                                    500, 430, cWindow.DefaultPropertiesModal |
                                                cWindow.eWindowProperties.Draggable);
                    }
                    break;

                case "Anonymise":
                    // Nothing is changed here. Choosing Yes posts back through lbConfirmAnonymise,
                    // whose click handler does the anonymising.
                    MessageBox.Show(this, "UserAccountAnonymiseConfirmation", "", Resource.GetString("UserAccountAnonymiseConfirmation"), "", eButtons.YesNo, eIcon.Warning, false,
                        new System.Collections.Generic.List<cResponseAction> { new cResponseAction(eButton.Yes, lbConfirmAnonymise) });
                    break;

                case "Confirm":
                    ConfirmForm();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Name, email, phone and last login IP are anonymised. Each encrypted field is decrypted,
        /// anonymised and encrypted again. The login is left as it is and is used in the log entry.
        /// </summary>
        protected void lbConfirmAnonymise_Click(object sender, EventArgs e)
        {
            userAccount.UserName = GDPR.Anonymise(userAccount.UserName);
            userAccount.Email = Encryption.GenericEncryptWithKey(GDPR.Anonymise(Encryption.GenericDecryptWithKey(userAccount.Email)));
            userAccount.Phone = Encryption.GenericEncryptWithKey(GDPR.Anonymise(Encryption.GenericDecryptWithKey(userAccount.Phone)));
            // Depends on the previous line having already stored the anonymised phone. The search
            // hash is therefore built from the anonymised value and not from the original.
            userAccount.PhoneSearch = Encryption.SimpleEncryptOneWay(Encryption.GenericDecryptWithKey(userAccount.Phone));
            userAccount.LastLoginIP = Encryption.GenericEncryptWithKey(GDPR.Anonymise(Encryption.GenericDecryptWithKey(userAccount.LastLoginIP)));
            
            CompanyDatabase.SubmitChanges();
            this.LogTools.Add(eType.Warning, Resource.GetFormatedString("UserAccountAnonymisedSubject", userAccount.UserLogin), Resource.GetFormatedString("UserAccountAnonymisedBody", userAccount.UserLogin, CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin));

            // Refreshes the window so that the form shows the anonymised values.
            Window.Refresh();
        }

        /// <summary>
        /// Validates the sales person code and the expiration date, and returns early with a
        /// message if either fails. On Modify it then logs date changes, copies the form into the
        /// entity and saves it. After that it applies the store links and closes the window. All
        /// exceptions are caught and shown in the message panel.
        /// </summary>
        private void ConfirmForm()
        {
            try
            {
                int _salesPersonID = 0;
                if (txtSalesPersonCode.Text.Length > 0)
                {
                    // The code is upper-cased before the lookup, and the ID found is assigned to
                    // the account further down.
                    IQueryable<DorneTia.SalesPerson> _salesPersons = CompanyDatabase.SalesPersons.Where(sp => sp.SalesPersonCode == txtSalesPersonCode.Text.ToUpper());
                    if (_salesPersons.Any())
                    {
                        _salesPersonID = _salesPersons.First().ID;
                    }
                    else
                    {
                        cvSalesPersonCode.IsValid = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("UserAccountInvalidSalesPerson"), false);
                        lblSalesPersonDesignation.Text = "";
                        return;
                    }
                }

                if (txtPasswordExpirationDate.Text.Length > 0)
                {
                    DateTime? _password_expirationDate = ConvertToDateTime(txtPasswordExpirationDate.Text);
                    // The date must parse and must not fall before today, so a past date blocks
                    // the save.
                    if (!_password_expirationDate.HasValue || _password_expirationDate.Value < DateTime.Today)
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("UserAccountInvalidPasswordExpirationDate"), false);
                        txtPasswordExpirationDate.Focus();
                        return;
                    }
                }

                // The change log compares the form against the values loaded from the database. It
                // has to run before the assignments below overwrite them. Only the password
                // expiration date and the access blocking date are audited.
                if (PageOperation == ePageOperation.Modify)
                {
                    string _changes = "";

                    DateTime? _dt = ConvertToDateTime(txtPasswordExpirationDate.Text);
                    if (!(_dt == userAccount.PasswordExpirationDate || (_dt == null && userAccount.PasswordExpirationDate == null)))
                    {
                        _changes += String.Format("{0}: {1} -> {2}<br />", Resource.GetString("UserAccountPasswordExpirationDate"), (userAccount.PasswordExpirationDate == null ? "" : ((DateTime)userAccount.PasswordExpirationDate).ToShortDateString()), txtPasswordExpirationDate.Text);
                    }

                    _dt = ConvertToDateTime(txtAccessBlockingDate.Text);
                    {
                        if (!(_dt == userAccount.AccessBlockingDate || (_dt == null && userAccount.AccessBlockingDate == null)))
                        {
                            _changes += String.Format("{0}: {1} -> {2}<br />", Resource.GetString("UserAccountAccessBlockingDate"), (userAccount.AccessBlockingDate == null ? "" : ((DateTime)userAccount.AccessBlockingDate).ToShortDateString()), txtAccessBlockingDate.Text);
                        }
                    }

                    if (!String.IsNullOrEmpty(_changes))
                    {
                        // Puts the acting user's name and login in front of the list of changes
                        // before the warning is written.
                        _changes = Resource.GetFormatedString("UserAccountChangeUserInfo", CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin) + "<br /><br />" + _changes;
                        LogTools.Add(eType.Warning, Resource.GetFormatedString("UserAccountChangeLog", userAccount.UserLogin), _changes);

                    }
                }
                if (PageOperation == ePageOperation.Clone)
                {
                    // A clone becomes a fresh entity with ID zero, so it is inserted as a new row
                    // and the source account is left untouched. PageOperationID still holds the
                    // source ID, which the store copy further down relies on.
                    userAccount = new DorneTia.UserAccount();
                }

                userAccount.UserName = txtUserName.Text;
                userAccount.IsActive = cbIsActive.Checked;
                userAccount.UserLogin = txtUserLogin.Text.ToUpper();
                // A checked remove box clears the password. Otherwise the typed text is hashed on
                // insert and clone, even when it is empty. On modify it is hashed only when
                // something was typed.
                if (cbRemovePassword.Checked)
                {
                    userAccount.UserPassword = "";
                }
                else
                {
                    if (PageOperation != ePageOperation.Modify || txtUserPassword.Text.Length > 0)
                    {
                        userAccount.UserPassword = Encryption.AlfabeticHash(txtUserPassword.Text);
                    }
                }
                userAccount.UserGroupID = Convert.ToInt32(ddlUserGroup.SelectedValue);
                if (txtPasswordExpirationDate.Text.Length > 0)
                {
                    userAccount.PasswordExpirationDate = ConvertToDateTime(txtPasswordExpirationDate.Text);
                }
                else
                {
                    userAccount.PasswordExpirationDate = null;
                }
                userAccount.Email = Encryption.GenericEncryptWithKey(txtEmail.Text);
                userAccount.Phone = Encryption.GenericEncryptWithKey(txtPhone.Text);
                userAccount.PhoneSearch = Encryption.SimpleEncryptOneWay(txtPhone.Text);
                userAccount.Culture = ddlCulture.SelectedValue;
                if (_salesPersonID > 0)
                {
                    userAccount.SalesPersonID = _salesPersonID;
                }
                else
                {
                    userAccount.SalesPersonID = null;
                }
                // Clamped to the range 0 to 100, so an entry of 150 is saved as 100.
                userAccount.MaximumDiscountPercentage = Limit(ConvertToFloat(txtMaximumDiscountPercentage.Text), 0f, 100f);

                userAccount.ChangePasswordInNextLogin = cbChangePasswordInNextLogin.Checked;
                if (!string.IsNullOrWhiteSpace(txtAccessBlockingDate.Text))
                {
                    userAccount.AccessBlockingDate = ConvertToDateTime(txtAccessBlockingDate.Text);
                }
                else
                {
                    userAccount.AccessBlockingDate = null;
                }

                // An ID of zero or less marks a new account. The store links below read
                // userAccount.ID after this save.
                if (userAccount.ID <= 0)
                {
                    CompanyDatabase.UserAccounts.InsertOnSubmit(userAccount);
                }
                CompanyDatabase.SubmitChanges();

                if (Session[StoreSelection.SESSION_NAME_STORE_SELECTION_USER_ACCOUNT_STORES] != null)
                {
                    var _storesSelected = (System.Collections.Generic.Dictionary<int, StoreSelection.cStore>)Session[StoreSelection.SESSION_NAME_STORE_SELECTION_USER_ACCOUNT_STORES];

                    // When modifying, each store that was linked before but is now deselected has
                    // its original link row deleted.
                    if (PageOperation == ePageOperation.Modify)
                    {
                        foreach (StoreSelection.cStore Store in _storesSelected.Values)
                        {
                            if (!Store.Selected && Store.OriginalID > 0)
                            {
                                CompanyDatabase.UserAccountStores.DeleteOnSubmit(CompanyDatabase.UserAccountStores.Where(sua => sua.ID == Store.OriginalID).First());
                            }
                        }
                    }

                    foreach (StoreSelection.cStore Store in _storesSelected.Values)
                    {
                        if (Store.Selected)
                        {
                            // A new link is added for each selected store that had no link yet.
                            // When cloning, every selected store gets a link, because the original
                            // IDs belong to the source account.
                            if (Store.OriginalID == 0 || PageOperation == ePageOperation.Clone)
                            {
                                CompanyDatabase.UserAccountStores.InsertOnSubmit(new DorneTia.UserAccountStore { StoreID = Store.StoreID, UserAccountID = userAccount.ID });
                            }
                        }
                    }
                    CompanyDatabase.SubmitChanges();
                    Session.Remove(StoreSelection.SESSION_NAME_STORE_SELECTION_USER_ACCOUNT_STORES);
                }
                else if (PageOperation == ePageOperation.Clone)
                {
                    // With no selection made in the store window, a clone copies all of the source
                    // account's store links to the new account.
                    foreach (DorneTia.UserAccountStore UserAccountStore in CompanyDatabase.UserAccountStores.Where(sua => sua.UserAccountID == PageOperationID))
                    {
                        CompanyDatabase.UserAccountStores.InsertOnSubmit(new DorneTia.UserAccountStore { StoreID = UserAccountStore.StoreID, UserAccountID = userAccount.ID });
                    }
                    CompanyDatabase.SubmitChanges();
                }

                // When the account being edited is the current user's own, the session copy and
                // the page style are refreshed to match the saved values.
                if (userAccount.ID == CurrentSession.UserAccount.ID)
                {
                    CurrentSession.UserAccount = userAccount;
                    CurrentSession.SetStyle(userAccount.Style);
                }

                new BFCompany(this, Database).UpdateBackgroundWork(CurrentSession.Company.ID, CompanyDatabase);

                Window.ReloadParentListAndCloseCurrentWindow();
            }
            catch (Exception e)
            {
                bool _fatalError = true;
                string _message = Resource.GetString("UserAccountUpdateError");
                if (e is SqlException)
                {
                    int ErrorCode = ((SqlException)e).Number;
                    // SQL Server error numbers 2601 and 2627 are unique index and unique
                    // constraint violations. Here they are reported as a login already in use and
                    // are not logged as fatal.
                    if (ErrorCode == 2601 || ErrorCode == 2627)
                    {
                        _message = Resource.GetString("UserAccountUpdateErrorUserLoginInUse");
                        _fatalError = false;
                    }
                }

                if (_fatalError)
                {
                    this.LogTools.Add(eType.FatalError, e.Message, Global.GetFormatedException(e, Request));
                }
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), _message, false);
            }
        }
    }
}
