/*
 * Lets the signed-in user change their password, either when opened normally or when forced from
 * login, which the USER_PASSWORD_CALLED_FROM_LOGIN session entry marks. In the forced case the
 * current-password row is hidden and not checked, focus goes to the new password, and Cancel signs
 * the user out and returns the main window to the main page. Confirm runs SetNewUserPassword,
 * which validates the fields, stores the hashed password and expiration date, and updates the
 * session; on success the flag is cleared and the main window is refreshed.
 */
namespace Web.LanriVik
{
    using System;
    using System.Data.Linq;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using DorneTia;

    public partial class UserChangePassword : WebUIBasePage
    {
        #region Event Handlers

        protected override void OnInit(EventArgs e)
        {
            // Button handlers are attached before base.OnInit. The on-screen keyboard and its
            // field bindings are set up only when the POS issuing license option is available.
            this.wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            this.wucButtonCancel.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
            {
                this.AddKeyboardButton(new[] { this.lblUserPassword.ClientID, this.lblNewUserPassword.ClientID, this.lblNewUserPasswordAuthentication.ClientID }, new[] { this.txtUserPassword.ClientID, this.txtNewUserPassword.ClientID, this.txtNewUserPasswordAuthentication.ClientID });

                this.txtUserPassword.Attributes["onblur"] = "KeyboardSetFocusId('" + this.txtUserPassword.ClientID + "');";
                this.txtNewUserPassword.Attributes["onblur"] = "KeyboardSetFocusId('" + this.txtNewUserPassword.ClientID + "');";
                this.txtNewUserPasswordAuthentication.Attributes["onblur"] = "KeyboardSetFocusId('" + this.txtNewUserPasswordAuthentication.ClientID + "');";
                wucButtonKeyboard.Visible = true;
            }
            else
            {
                wucButtonKeyboard.Visible = false;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                // Client script shows the progress panel as soon as Confirm is clicked, before the
                // postback returns.
                this.wucButtonConfirm.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";

                this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);

                this.AjaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                this.BindForm();

                // The row's visibility is kept across postbacks and is what SetNewUserPassword
                // tests later, instead of reading the session again.
                TRUserPassword.Visible = (Session[USER_PASSWORD_CALLED_FROM_LOGIN] == null);
            }

            // Permite fechar com a tecla [esc]
            OverrideFormKeyEscape(Window.GetCloseScript());     // inclui a atribuição da tecla [Esc]
        }

        #endregion

        #region Methods

        private void BindForm()
        {
            // Clear password fields
            this.lblUserLogin.Text = CurrentSession.UserAccount.UserLogin;
            this.txtUserPassword.Text = "";
            this.txtNewUserPassword.Text = "";
            this.txtNewUserPasswordAuthentication.Text = "";

            // When forced from login, focus goes straight to the new password because the current
            // one is not asked for.
            if (Session[USER_PASSWORD_CALLED_FROM_LOGIN] == null)
            {
                this.txtUserPassword.Focus();
            }
            else
            {
                this.txtNewUserPassword.Focus();
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    // The session flag is cleared only on success, so a failed attempt stays in
                    // forced mode.
                    if (SetNewUserPassword())
                    {
                        Session.Remove(USER_PASSWORD_CALLED_FROM_LOGIN);

                        Window.RefreshMain("document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';", false);
                    }

                    break;

                case "Cancel":
                    // Only the value "1" triggers sign-out; any other value, or none, just closes
                    // the window.
                    if (Session[USER_PASSWORD_CALLED_FROM_LOGIN] != null && Session[USER_PASSWORD_CALLED_FROM_LOGIN].ToString() == "1")
                    {
                        // Clears the signed-in account, then sends the main window to the main
                        // page. The terminalnumber query is added only when the terminal code is
                        // not 1, so code 3 gives "?terminalnumber=3".
                        CurrentSession.UserAccount = null;

                        Session.Remove(USER_PASSWORD_CALLED_FROM_LOGIN);

                        Window.RedirectMain(String.Format("{0}{1}", CurrentSession.Path.HTTP.MainPage, (CurrentSession.TerminalConfiguration.Code != 1 ? String.Format("?terminalnumber={0}", CurrentSession.TerminalConfiguration.Code) : "")), "");
                    }
                    else
                    {
                        Window.Close();
                    }

                    break;
            }
        }

        private bool SetNewUserPassword()
        {
            this.wucMessagePanel1.ClearMessage();

            // Reloads the account from the database so that SubmitChanges tracks and saves the
            // changes. If the account no longer exists, the method returns false with no message.
            var uaCurrent = CompanyDatabase.UserAccounts.Where(users => users.ID == CurrentSession.UserAccount.ID);

            if (uaCurrent.Any())
            {
                UserAccount ua = uaCurrent.First();

                // An empty entry stays an empty string and is not hashed, so it compares equal to
                // an empty stored password.
                String currentUserPassword = String.IsNullOrEmpty(this.txtUserPassword.Text) ? "" : Encryption.AlfabeticHash(this.txtUserPassword.Text);

                string errorMessage = "";

                // The current password passes when both it and the stored one are empty, when its
                // hash matches the stored value, or when its row is hidden.
                if ((String.IsNullOrEmpty(ua.UserPassword) && String.IsNullOrEmpty(this.txtUserPassword.Text)) || (ua.UserPassword == currentUserPassword || !TRUserPassword.Visible))
                {
                    if (!String.IsNullOrEmpty(this.txtNewUserPassword.Text) && this.txtNewUserPassword.Text == this.txtNewUserPasswordAuthentication.Text)
                    {
                        // The new password must differ from the old one. With the row visible the
                        // two typed texts are compared; with it hidden, the new hash is compared
                        // with the stored hash.
                        if ((this.txtUserPassword.Text != this.txtNewUserPassword.Text && TRUserPassword.Visible) || (!TRUserPassword.Visible && (Encryption.AlfabeticHash(this.txtNewUserPassword.Text) != ua.UserPassword)))
                        {
                            ua.UserPassword = Encryption.AlfabeticHash(this.txtNewUserPassword.Text);
                            ua.ChangePasswordInNextLogin = false;

                            var userGroup = CompanyDatabase.UserGroups.Single(ug => ug.ID == ua.UserGroupID);

                            DateTime? newExpirationDate = null;
                            // Expiration is today plus the group's days when that number is
                            // positive, otherwise 90 days when GDPR applies, otherwise none. A
                            // group value of 30 gives today plus 30.
                            if (userGroup.PasswordExpirationDays.HasValue && userGroup.PasswordExpirationDays.Value > 0)
                            {
                                newExpirationDate = DateTime.Today.AddDays(userGroup.PasswordExpirationDays.Value);
                            }
                            else
                            {
                                if (generalConfiguration.ApplyGDPR)
                                {
                                    newExpirationDate = DateTime.Today.AddDays(90);
                                }                                
                            }

                            // The stored date is replaced only when it is empty or the new one is
                            // later. A null result therefore never clears an existing date, and an
                            // existing date 60 days ahead survives a 30-day result.
                            if (ua.PasswordExpirationDate == null || (newExpirationDate != null && newExpirationDate > ua.PasswordExpirationDate))
                            {
                                ua.PasswordExpirationDate = newExpirationDate;
                            }

                            CompanyDatabase.SubmitChanges();

                            // Atualiza a sessão do utilizador com a nova password password
                            CurrentSession.UserAccount = ua;

                            return true;
                        }
                        else
                        {
                            errorMessage = Resource.GetString("UtilsUserChangePasswordOldPasswordSameAsNewErrorMessage");
                        }
                    }
                }

                // After a failure, the message is chosen in this order: wrong current password,
                // missing new password, mismatched confirmation. When none of these applies, the
                // same-as-old message set above remains.
                if (ua.UserPassword != currentUserPassword && TRUserPassword.Visible)
                {
                    errorMessage = Resource.GetString("UtilsUserChangePasswordWrongCurrentPasswordErrorMessage");
                }
                else if (string.IsNullOrEmpty(this.txtNewUserPassword.Text))
                {
                    errorMessage = Resource.GetString("UtilsUserChangePasswordMustHaveNewPasswordErrorMessage");
                }
                else if (this.txtNewUserPassword.Text != this.txtNewUserPasswordAuthentication.Text)
                {
                    errorMessage = Resource.GetString("UtilsUserChangePasswordNewPasswordMustMatchErrorMessage");
                }

                if (!string.IsNullOrEmpty(errorMessage))
                {
                    this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
                }
            }

            return false;
        }
        
        #endregion
    }
}
