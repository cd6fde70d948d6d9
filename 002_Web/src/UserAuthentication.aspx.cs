/*
 * Runs the company user login page. It checks the caller's IP against access rules and whether the
 * company database is read-only, then shows either the login form or an error panel. Button
 * commands arrive through one handler attached in OnInit, which dispatches Confirm, Cancel and
 * Retry. A successful login can first divert to the entity current-account conversion dialog when
 * a finished data conversion left its current accounts unchecked; otherwise the main window goes
 * to MainPage.aspx. Cancel drops the session and returns to the main page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Web.WebUserControls;

namespace Web
{
    public partial class UserAuthentication : WebUIBasePage
    {
        protected HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected HtmlGenericControl DIVAjaxPanel;
        protected HtmlImage AjaxProgress;
        protected HtmlTable TABLEUserAuthentication;
        protected Label lblCompanyCode;
        protected Label lblCompanyCodeInfo;
        protected Label lblCompanyDesignation;
        protected Label lblCompanyDesignationInfo;
        protected Label lblUserLogin;
        protected TextBox txtUserLogin;
        protected RequiredFieldValidator rfvUserLogin;
        protected Label lblUserPassword;
        protected TextBox txtUserPassword;
        protected HtmlTable TABLEErrorAccessingMessage;
        protected Label lblErrorMessage;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucButton wucButtonRetry;
        protected wucButton wucButtonKeyboard;
        protected wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// Result of the IP filter check made in OnInit; Page_Load reads it on the first request.
        /// </summary>
        bool canAccess = true;

        protected override void OnInit(EventArgs e)
        {
            // Handlers are attached before base.OnInit on every request, so button events raised
            // on a postback reach wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonCancel.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonRetry.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            
            base.OnInit(e);

            // Evaluated on every request against the caller's current IP address.
            canAccess = new BusinessFunctions.BFAccess(CompanyDatabase).ValidateIPAccess(Global.GetCurrentIPAddress(Request));

            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
            {
                // The on-screen keyboard is offered only when the licence includes POS document
                // issuing; each text box's onblur passes its client id to KeyboardSetFocusId.
                AddKeyboardButton(new[] { lblUserLogin.ClientID, lblUserPassword.ClientID }
                                , new[] { txtUserLogin.ClientID, txtUserPassword.ClientID });
                txtUserLogin.Attributes["onblur"] = "KeyboardSetFocusId('" + txtUserLogin.ClientID + "');";
                txtUserPassword.Attributes["onblur"] = "KeyboardSetFocusId('" + txtUserPassword.ClientID + "');";
                
                wucButtonKeyboard.Visible = true;
            }
            else
                wucButtonKeyboard.Visible = false;

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on each request so that a message from an earlier postback does not persist.
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                // A read-only database leaves only Retry and the error table visible, and the
                // return skips the rest of the setup, including the Escape override.
                if (CompanyDatabaseIsReadOnly())
                {
                    TABLEUserAuthentication.Visible = false;
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Visible = false;
                    wucMessagePanel1.Visible = false;

                    wucButtonRetry.InitButton("Retry", "", wucButton.eType.Normal, wucButton.eState.Enable);
                    wucButtonRetry.Visible = true;

                    TABLEErrorAccessingMessage.Visible = true;
                    wucButtonKeyboard.Visible = false;
                    return;
                }
                else
                {
                    wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                    // Shows the progress panel in the browser as soon as Confirm is clicked,
                    // before the postback returns.
                    wucButtonConfirm.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";

                    wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                    if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
                    {
                        wucButtonCancel.Visible = false;
                    }

                    AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                    if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    {
                        // Outside SaaS, the numeric company number is shown with at least four
                        // digits: 7 becomes '0007', while 12345 stays '12345'.
                        lblCompanyCodeInfo.Text = string.Format("{0:#0000}", CurrentSession.Company.Number);
                    }
                    else
                    {
                        lblCompanyCodeInfo.Text = CurrentSession.Company.Code;
                    }
                    lblCompanyDesignationInfo.Text = CurrentSession.Company.ComercialDesignation;

                    // When the IP filter refuses access, the form is hidden and the reason is
                    // shown; the early return also skips the Escape override.
                    if (canAccess)
                    {
                        txtUserLogin.Focus();
                    }
                    else
                    {
                        TABLEUserAuthentication.Visible = false;
                        wucButtonConfirm.Visible = false;
                        wucButtonCancel.Visible = false;
                        wucMessagePanel1.Visible = false;
                        TABLEErrorAccessingMessage.Visible = true;
                        wucButtonKeyboard.Visible = false;

                        lblErrorMessage.Text = Resource.GetString("AccessDeniedFromIPFilter");
                        return;
                    }
                }
            }
            
            // Runs on postbacks as well; in SaaS, where Cancel is hidden, Escape is not mapped to
            // it.
            if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
            {
                OverrideFormKeyEscape(wucButtonCancel);
            }
        }

        /// <summary>
        /// Receives the command name that each wucButton was initialised with in Page_Load.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    if (ConfirmForm())
                    {
                        // The conversion check runs only when no conversion is active for the
                        // company. It also requires that a data conversion started, reached status
                        // 99 or more, and has not yet had its current accounts checked.
                        if(Global.CompanyProcessing.EntityCurrentAccountConversion.GetCurrent(CurrentSession.Company.ID) == null)
                        {
                            var generalConfiguration = CompanyDatabase.GeneralConfigurations.First();

                            if (generalConfiguration.DataConvertionStartDate != null && generalConfiguration.DataConvertionStatus >= 99 && 
                                ((generalConfiguration.DataConvertionCheckedCurrentAccounts == null) || !(bool)generalConfiguration.DataConvertionCheckedCurrentAccounts))
                            {
                                // A row needs conversion when it has no document header and its
                                // credit equals its debit, which includes rows where both are
                                // zero.
                                bool hasInvalidEntityCurrentAccount = CompanyDatabase.EntityCurrentAccounts.Any(ecc =>
                                ecc.DocumentHeaderID.HasValue == false && ((ecc.Credit == 0 && ecc.Debit == 0) || (ecc.Credit == ecc.Debit)));
                                if (hasInvalidEntityCurrentAccount)
                                {
                                    ////Abrir janela para criar o registo unico de contas associadas
                                    Window.Open("EntityCurrentAccountConversion"
                                    , Resource.GetString("EntityCurrentAccountConversion")
                                    , string.Format("{0}EntityCurrentAccountConversion.aspx", CurrentSession.Path.HTTP.LanriVik)
                                    , 350, 170
                                    , cWindow.eWindowProperties.Dialog, cWindow.DefaultNotification
                                    , "TransactionEntityCurrentAccount.png");
                                    // This login window is closed and the handler returns without
                                    // redirecting, leaving the conversion dialog to take over.
                                    Window.Close();
                                    return;
                                }
                                else
                                {
                                    // When no such row exists, the check is marked done and saved,
                                    // so later logins skip the scan.
                                    generalConfiguration.DataConvertionCheckedCurrentAccounts = true;
                                    CompanyDatabase.SubmitChanges();
                                }
                            }
                        }

                        var additionalQueryStringParameters = new Dictionary<string, string>();
                        additionalQueryStringParameters.Add("jos", "");
                        additionalQueryStringParameters.Add("jospico", "");
                        // The version parameter joins major and minor without a separator: 4 and
                        // 12 give '412'.
                        additionalQueryStringParameters.Add("v", string.Format("{0}{1}", CurrentSession.ApplicationInfo.Version.Major, CurrentSession.ApplicationInfo.Version.Minor));

                        Window.RedirectMain(string.Format("MainPage.aspx{0}", GetPageURLParameters(additionalQueryStringParameters))
                            , "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';");
                    }
                    break;

                case "Cancel":
                    Session.Remove(CURRENT_SESSION_NAME);
                    // Terminal code 1 gets no parameter; terminal 3 redirects to the main page
                    // with '?terminalnumber=3'.
                    Window.RedirectMain(string.Format("{0}{1}",
                        CurrentSession.Path.HTTP.MainPage
                        , (CurrentSession.TerminalConfiguration.Code != 1) ? string.Format("?terminalnumber={0}", CurrentSession.TerminalConfiguration.Code) : ""
                        )
                        );
                    break;

                case "Retry":
                    Window.RefreshMain(false);
                    break;

                default:
                    break;
            }
        }

        #region Funções Auxilires
        /// <summary>
        /// Authenticates the user on this terminal and opens the session: an unknown login, a wrong
        /// password, a blocked user or access outside the group's schedule are refused with a
        /// message; a valid login is recorded as the user's active login.
        /// </summary>
        private bool ConfirmForm()
        {
            // The login is trimmed but the password is not; only active accounts can match.
            string userLogin = txtUserLogin.Text.Trim();
            DorneTia.UserAccount userAccount = CompanyDatabase.UserAccounts.FirstOrDefault(ua => ua.UserLogin == userLogin && ua.IsActive);
            BusinessFunctions.BFUser bfUser = new BusinessFunctions.BFUser(CompanyDatabase);
            DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            // An unknown login is reported as InvalidPassword, so it gets the same message as a
            // wrong password. The group schedule is checked only after the password is accepted,
            // against the working date and time for this terminal and company.
            BusinessFunctions.BFUser.eAuthenticationResult result = userAccount == null ? BusinessFunctions.BFUser.eAuthenticationResult.InvalidPassword
                : bfUser.Authenticate(userAccount, txtUserPassword.Text, CurrentSession.TerminalConfiguration.ServiceZoneID);
            if (result == BusinessFunctions.BFUser.eAuthenticationResult.Ok)
            {
                result = bfUser.ValidateGroupSchedule(userAccount.UserGroup, currentDateTime);
            }
            if (result != BusinessFunctions.BFUser.eAuthenticationResult.Ok)
            {
                // Hour and weekday refusals get the schedule message; every other failure gets the
                // invalid login-or-password message.
                bool schedule = result == BusinessFunctions.BFUser.eAuthenticationResult.CantAccessHour || result == BusinessFunctions.BFUser.eAuthenticationResult.CantAccessDayOfWeek;
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"),
                    Resource.GetString(schedule ? "UserAuthenticationDeniedSchedule" : "UserAuthenticationErrorInvalidUserLoginOrPassword"), false);
                txtUserPassword.Focus();
                return false;
            }

            // The IP address is stored only in encrypted form, in the account, the active login
            // and the access log.
            string ipAddress = Encryption.GenericEncryptWithKey(Global.GetCurrentIPAddress(Request));
            userAccount.LastLoginIP = ipAddress;
            // Earlier active logins of this user on this terminal are queued for deletion before
            // the new one is inserted, so the new login replaces them.
            CompanyDatabase.ActiveLogins.DeleteAllOnSubmit(CompanyDatabase.ActiveLogins.Where(al => al.UserAccountID == userAccount.ID && al.TerminalID == CurrentSession.TerminalConfiguration.ID));
            CompanyDatabase.ActiveLogins.InsertOnSubmit(new DorneTia.ActiveLogin
            {
                UserAccountID = userAccount.ID,
                TerminalID = CurrentSession.TerminalConfiguration.ID,
                LoginDate = DateTime.Now,
                LastActivityDate = DateTime.Now,
                IPAddress = ipAddress
            });
            // Each successful login is also logged as a normal access, with POS status 0 at the
            // terminal's working date and time.
            CompanyDatabase.UserAccountAccessLogs.InsertOnSubmit(new DorneTia.UserAccountAccessLog
            {
                UserAccountID = userAccount.ID,
                TerminalConfigurationID = CurrentSession.TerminalConfiguration.ID,
                AccessDateTime = DateTime.Now,
                IsSupervisor = false,
                IPAddress = ipAddress,
                POSStatusDate = currentDateTime,
                POSStatus = 0,
                AccessType = (byte)eAccessType.Normal
            });
            // The account update, the deletions and both inserts are sent in this single call. The
            // session is updated only after it succeeds, because an exception leaves the method
            // before the lines below.
            CompanyDatabase.SubmitChanges();

            CurrentSession.UserAccount = userAccount;
            CurrentSession.AccessType = eAccessType.Normal;
            CurrentSession.FirstLoadAfterLogin = true;
            return true;
        }

        /// <summary>
        /// Checks the read-only state under a named mutex derived from the company database name,
        /// so concurrent requests for the same database on this machine check one at a time. Any
        /// error during the check is swallowed and reported as not read-only.
        /// </summary>
        private bool CompanyDatabaseIsReadOnly()
        {
            bool ReturnValue = false;
            using (System.Threading.Mutex Mutex = new System.Threading.Mutex(false, Global.GetMutexName(CompanyDatabase.Connection.Database, "CompanyDatabaseIsReadOnly")))
            {
                // Waits without a timeout; the finally block releases the mutex even when the
                // check throws.
                Mutex.WaitOne();
                try
                {
                    ReturnValue = DatabaseTools.SQLIsDatabaseInReadOnlyMode(DatabaseTools.GetCompanyDatabaseConnectionString(CurrentSession.Company));
                }
                catch { }
                finally
                {
                    Mutex.ReleaseMutex();
                }
            }
            return ReturnValue;
        }
        #endregion
    }
}
