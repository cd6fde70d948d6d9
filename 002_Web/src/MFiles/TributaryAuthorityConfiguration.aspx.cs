/*
 * Edits the company's tax-authority communication settings for transport documents, commercial
 * documents and serials, spread over three tabs, and saves them to the first GeneralConfigurations
 * row. Confirm starts a chain of steps. wucButton_OnCommand may ask about a missing SMTP server,
 * CheckCommunicationPort may warn about test addresses, and CheckCommunication may check the
 * series credentials live. Only then does ConfirmForm save. Each question is a message box whose
 * Yes answer is a hidden link button, and that button's click handler resumes the chain at the
 * next step. Because the chain spans postbacks, the typed password is kept in the session under
 * SESSION_NAME_COMMUNICATION_PASSWORD between steps.
 */
using DorneTia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class TributaryAuthorityConfiguration : WebUIBasePage
    {
        /// <summary>
        /// Event handlers are not kept across postbacks, so the confirm button's command is wired
        /// here on every request, before the control raises its events.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {       
            wucTabView1.multiview = MultiView1;
            // The tabs map in order onto MultiView1's views, so index 2 is the Serials tab;
            // CheckCommunication relies on that index.
            wucTabView1.AddTabs(new string[] { "|TributaryAuthorityConfigurationTransportDocuments", "|TributaryAuthorityConfigurationOtherDocuments", "|TributaryAuthorityConfigurationSerials" });

            // Both the range validator and the numeric control take their minimum from the
            // company's WorkingDateTimeZoneAddHour, so the commercial send delay cannot go below
            // that offset; the validator wants a string, the control a decimal.
            rvTAComercialHoursDelayToSend.MinimumValue = Convert.ToString(CurrentSession.Company.WorkingDateTimeZoneAddHour);
            wucNUDTAComercialHoursDelayToSend.MinimumValue = Convert.ToDecimal(CurrentSession.Company.WorkingDateTimeZoneAddHour);

            if (!IsPostBack)
            {   
                // Clears a password left by an earlier visit, so a fresh page never saves or tests
                // a stale one.
                Session.Remove(SESSION_NAME_COMMUNICATION_PASSWORD);
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Runs in the browser when Confirm is pressed and shows the progress panel whose
                // image is set below.
                wucButtonConfirm.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";

                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Read-only users get no Confirm button, and Cancel is relabelled as Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;

                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                BindForm();
            }

            // Escape runs the same close script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Fills the controls from generalConfiguration on first load. Empty stored URLs show the
        /// certification defaults, so the form never offers a blank address.
        /// </summary>
        private void BindForm()
        {
            //Transport fields:
            txtTransportUser.Text = generalConfiguration.TATransportUser.ToString();
            // The stored password is never shown. An empty box means keep the current one, because
            // ConfirmForm only encrypts and stores a non-empty value.
            txtTransportPassword.Text = "";
            txtTATimeZoneAddHour.Text = generalConfiguration.TATimeZoneAddHour.ToString();
            if (string.IsNullOrEmpty(generalConfiguration.TATransportURL))
                txtTransportURL.Text = CertificationTools.TransportDocumentsDefaultURL;
            else
                txtTransportURL.Text = generalConfiguration.TATransportURL;

            cbTransportSendDocuments.Checked = generalConfiguration.TATransportSendDocuments;
            txtTATransportNumberOfTriesToSend.Text = generalConfiguration.TATransportNumberOfTriesToSend.ToString();

            //Comercial fields:

            if (string.IsNullOrEmpty(generalConfiguration.TAComercialv2URL))
                txtComercialv2URL.Text = CertificationTools.ComercialDocumentsv2DefaultURL;
            else
                txtComercialv2URL.Text = generalConfiguration.TAComercialv2URL;

            cbComercialv2SendDocuments.Checked = generalConfiguration.TAComercialv2SendDocuments;
            txtTAComercialEmailToReportWarnings.Text = generalConfiguration.TAComercialEmailToReportWarnings;
            txtTAComercialNumberOfTriesToSend.Text = generalConfiguration.TAComercialNumberOfTriesToSend.ToString();
            txtTAComercialHoursDelayToSend.Text = generalConfiguration.TAComercialHoursDelayToSend.ToString();

            //Serials fields:

            if (string.IsNullOrEmpty(generalConfiguration.TASerialsURL))
                txtTASerialsURL.Text = CertificationTools.SerialsDefaultURL;
            else
                txtTASerialsURL.Text = generalConfiguration.TASerialsURL;

            cbTASerialsExemptedFromCommunication.Checked = generalConfiguration.TASerialsExemptedFromCommunication;

            txtTransportUser.Focus();
        }

        /// <summary>
        /// Start of the Confirm chain. A warning email with no SMTP server only stops here when the
        /// configured warning type involves the notification system.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {            
                case "Confirm":
                    //Check if email is filled, and if no SMTP has been configured.
                    if (!string.IsNullOrEmpty(txtTAComercialEmailToReportWarnings.Text) && string.IsNullOrEmpty(generalConfiguration.EmailSMTPServer))
                    {
                        // Only warning types that use the notification system ask the user when an email is set
                        // but no SMTP server exists. Any other type saves without asking.
                        if (generalConfiguration.WarningTypeForTAComercialEmailToReportWarningsNotWorking == (int)eWarningType.NotificationSystem || generalConfiguration.WarningTypeForTAComercialEmailToReportWarningsNotWorking == (int)eWarningType.MessageBoxAndNotificationSystem)
                        {
                            // Yes posts back through lbMissingSmtpServerContinue, whose click
                            // handler goes on to CheckCommunicationPort; No is tied to
                            // lbDontConfirm.
                            MessageBox.Show(this,"TributaryAuthorityConfigurationMissingSMTPServerWarning", "|MessageTitleAttention", Resource.GetString("TributaryAuthorityConfigurationMissingSMTPServerWarning"), "", 
                                MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>() { 
                                    new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbMissingSmtpServerContinue), new MessageBox.cResponseAction(MessageBox.eButton.No, lbDontConfirm) });

                            // Stops the chain until the user answers; saving then continues only
                            // through the Yes link.
                            return;
                        }                    
                    }

                    //Before finishing, several user validations:
                    CheckCommunicationPort();
                    break;
            }
        }

        protected void lbMissingSmtpServerContinue_Click(object sender, EventArgs e)
        {
            CheckCommunicationPort();
        }

        /// <summary>
        /// In production only, checks the transport, serials and commercial addresses in that order
        /// against the test-server list. At most one warning is shown, the first that matches.
        /// Serials are tested whenever they are not exempted, while the other two are tested only
        /// when sending is enabled. Outside production the chain goes straight to
        /// CheckCommunication.
        /// </summary>
        private void CheckCommunicationPort()
        {
            string warningText = "";

            if (Global.IsProduction())
            {
                //One of the webservices has a test url for communication:
                if ((cbTransportSendDocuments.Checked && CertificationTools.IsTATestServer(txtTransportURL.Text)))
                {
                    //Give warning that this might not be what user wants
                    warningText = Resource.GetString("TributaryAuthorityConfigurationTransportURLUsingTestAddress");
                }

                // The empty-text test keeps the transport warning from being replaced; the same
                // holds for the commercial check below.
                if (string.IsNullOrEmpty(warningText) && (CertificationTools.IsTATestServer(txtTASerialsURL.Text) && !cbTASerialsExemptedFromCommunication.Checked))
                {
                    //Give warning that this might not be what user wants
                    warningText = Resource.GetString("TributaryAuthorityConfigurationSerialsURLUsingTestAddress");
                }

                if (string.IsNullOrEmpty(warningText) && (cbComercialv2SendDocuments.Checked && CertificationTools.IsTATestServer(txtComercialv2URL.Text)))
                {
                    //Give warning that this might not be what user wants
                    warningText = Resource.GetString("TributaryAuthorityConfigurationComercialv2URLUsingTestAddress");
                }
            }

            // Stored before any warning appears, so the password typed at Confirm still exists
            // after the Yes postback through lblConfirm.
            Session[SESSION_NAME_COMMUNICATION_PASSWORD] = txtTransportPassword.Text;

            //Warning with message that test address is being used for communication
            if (!string.IsNullOrEmpty(warningText))
            {
                MessageBox.Show(this,"TributaryAuthorityConfigurationWarning", "|MessageTitleAttention", warningText, 
                    "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>() { 
                            new MessageBox.cResponseAction(MessageBox.eButton.Yes, lblConfirm), new MessageBox.cResponseAction(MessageBox.eButton.No, lbDontConfirm) });

                // Yes resumes through lblConfirm_Click, which calls CheckCommunication.
                return;
            }

            //All fine:, always continue to communicate check (if needed)
            CheckCommunication();        
        }

        protected void lblConfirm_Click(object sender, EventArgs e)
        {
            CheckCommunication();
        }

        /// <summary>
        /// Decides whether the series credentials must be tested before saving, then calls
        /// ConfirmForm unless a check blocks it.
        /// </summary>
        private void CheckCommunication()
        {
            // The ATCUD settings result, worked out for the current working time, decides whether
            // a missing user or serials URL blocks saving. Any result other than WarnIfNotCorrect
            // or Mandatory lets the save go on with them empty.
            DateTime timestampNow = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            CertificationTools.ATCUDSettingsResult checkTAAccessParametersResult = CertificationTools.CheckATCUDSettings(generalConfiguration, timestampNow);
                   
            //Check if we have everything needed
            if (!txtTransportUser.Text.HasContent() || !txtTASerialsURL.Text.HasContent())
            {
                // Focus goes to the first missing field, the user before the serials URL, and the
                // save stops after the message.
                if (checkTAAccessParametersResult == CertificationTools.ATCUDSettingsResult.WarnIfNotCorrect || checkTAAccessParametersResult == CertificationTools.ATCUDSettingsResult.Mandatory)
                {
                    if (!txtTransportUser.Text.HasContent())
                        txtTransportUser.Focus();
                    else if (!txtTASerialsURL.Text.HasContent())
                    {
                        // Switches to the Serials tab so the focused field is visible.
                        wucTabView1.multiview.ActiveViewIndex = 2;
                        txtTASerialsURL.Focus();
                    }


                    MessageBox.Show(this,"TaxAuthorityMissingAuthenticationInformation", "", 
                        Resource.GetString("TaxAuthorityMissingAuthenticationInformation"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, "", false, true);
                    return;
                }
            }

            //Validate if serial values can be transmitted:
            if (txtTransportUser.Text.HasContent() && txtTASerialsURL.Text.HasContent() && !cbTASerialsExemptedFromCommunication.Checked)
            {
                //Check if we are really changing the communication parameters:
                if (generalConfiguration.ValidatedTaxAuthoritySeriesCommunication && !cbRemovePassword.Checked &&
                    string.IsNullOrEmpty(Convert.ToString(Session[SESSION_NAME_COMMUNICATION_PASSWORD])) &&
                    txtTransportUser.Text == generalConfiguration.TATransportUser.ToString() &&
                    txtTASerialsURL.Text == generalConfiguration.TASerialsURL)
                {
                    //Not changing the access credentials: Just allow change without any pondering!
                }
                else
                {
                    // Reached when the series communication was never validated or something
                    // affecting it changed: a new password, password removal, another user or
                    // another serials URL. An unchanged, validated setup skips the live test
                    // above.
                    string sBuilderAccessPassword = "";
                    if (Session[SESSION_NAME_COMMUNICATION_PASSWORD] != null)
                        sBuilderAccessPassword = Session[SESSION_NAME_COMMUNICATION_PASSWORD].ToString();

                    // With no new password typed, the stored one is decrypted and used. When
                    // removal is ticked, an empty password is sent.
                    if (!sBuilderAccessPassword.HasContent() && !cbRemovePassword.Checked)
                        sBuilderAccessPassword = Encryption.GenericDecryptWithKey(generalConfiguration.TATransportPassword);

                    int timeZoneAddHour = 0;
                    // Text that does not parse leaves 0, so for example "abc" is tested with no
                    // hour offset.
                    int.TryParse(txtTATimeZoneAddHour.Text, out timeZoneAddHour);

                    //Do check communication
                    BFTaxAuthority bfTaxAuthority = new BFTaxAuthority(CompanyDatabase, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, generalConfiguration);
                    // The login combines taxpayer and user; taxpayer 123 with user 7 is sent as
                    // "123/7".
                    var validateCommunicationResult = bfTaxAuthority.ValidateSeriesCommunication(txtTASerialsURL.Text, 
                        CurrentSession.Company.TaxPayerID + "/" + txtTransportUser.Text, sBuilderAccessPassword, timeZoneAddHour);

                    // Saving needs at least one SeriesListedWithSuccess code, so an empty list of
                    // result codes also counts as failure.
                    if (!validateCommunicationResult.ResultCodes.Any(rc => rc.ReturnCode == ATCUD.ResultCode.SeriesListedWithSuccess.AsInt()))
                    {
                        var sBuilderReturnMessage = new System.Text.StringBuilder();

                        // An exception, when present, is reported on its own. Otherwise each
                        // returned code is listed as "- code - message".
                        if (validateCommunicationResult.ResultException != null)
                        {
                            sBuilderReturnMessage.AppendLine(Global.GetFormatedException(validateCommunicationResult.ResultException));
                        }
                        else
                        {
                            foreach (var resultCode in validateCommunicationResult.ResultCodes)
                            {
                                sBuilderReturnMessage.AppendLine(string.Format("- {0} - {1}", resultCode.ReturnCode, resultCode.ReturnMessage));
                            }
                        }


                        MessageBox.Show(this,"TaxAuthorityCheckCommunicationError", "", Resource.GetString("TaxAuthorityErroValidatingSeriesCommunication"), 
                            sBuilderReturnMessage.ToString(), MessageBox.eButtons.OK, MessageBox.eIcon.Error, false, "", false, true);

                        return;
                    }
                }

            }
            // Reached when no check blocked the save: credentials unchanged, serials exempt, user
            // or URL empty but allowed, or a successful validation.
            ConfirmForm();        
        }

        /// <summary>
        /// Writes the form into the configuration row, saves it, then closes the window or keeps it
        /// open for follow-up.
        /// </summary>
        private void ConfirmForm()
        {
            // Puts the password kept since Confirm back in the box, so that value is what gets
            // encrypted and saved.
            if (Session[SESSION_NAME_COMMUNICATION_PASSWORD] != null)
                txtTransportPassword.Text = Session[SESSION_NAME_COMMUNICATION_PASSWORD].ToString();

            try
            {
                // Reloads the row from CompanyDatabase so the edits below are on an entity that
                // SubmitChanges persists. With no row, First throws into the catch.
                generalConfiguration = CompanyDatabase.GeneralConfigurations.First();
                
                //Transport fields:
                if (!string.IsNullOrEmpty(txtTransportUser.Text))
                    generalConfiguration.TATransportUser = Convert.ToInt32(txtTransportUser.Text);
                else
                    generalConfiguration.TATransportUser = null;

                //Password:
                if (cbRemovePassword.Checked)
                    generalConfiguration.TATransportPassword = "";
                else
                    if (!string.IsNullOrEmpty(txtTransportPassword.Text))
                        generalConfiguration.TATransportPassword = Encryption.GenericEncryptWithKey(txtTransportPassword.Text);
                
                int tATimeZoneAddHour;
                // Text that does not parse leaves the stored time-zone offset unchanged instead of
                // failing.
                if (int.TryParse(txtTATimeZoneAddHour.Text, out tATimeZoneAddHour))
                    generalConfiguration.TATimeZoneAddHour = tATimeZoneAddHour;

                if (!string.IsNullOrEmpty(txtTransportURL.Text))
                    generalConfiguration.TATransportURL = txtTransportURL.Text;
                else
                    generalConfiguration.TATransportURL = CertificationTools.TransportDocumentsDefaultURL;

                generalConfiguration.TATransportSendDocuments = cbTransportSendDocuments.Checked;
                // Convert.ToByte throws on text that is not a number or that exceeds 255; the
                // catch reports it and nothing is submitted.
                generalConfiguration.TATransportNumberOfTriesToSend = Convert.ToByte(txtTATransportNumberOfTriesToSend.Text);

                //Comercial fields:            
                if (!string.IsNullOrEmpty(txtComercialv2URL.Text))
                    generalConfiguration.TAComercialv2URL = txtComercialv2URL.Text;
                else
                    generalConfiguration.TAComercialv2URL = CertificationTools.ComercialDocumentsv2DefaultURL;

                // Must be read before the next line overwrites the stored flag. For example,
                // stored false and now ticked gives true, which later refreshes the main window.
                bool changeTAComercialSendDocuments = !(cbComercialv2SendDocuments.Checked == generalConfiguration.TAComercialv2SendDocuments);
                generalConfiguration.TAComercialv2SendDocuments = cbComercialv2SendDocuments.Checked;
                generalConfiguration.TAComercialEmailToReportWarnings = txtTAComercialEmailToReportWarnings.Text;
                generalConfiguration.TAComercialNumberOfTriesToSend = Convert.ToByte(txtTAComercialNumberOfTriesToSend.Text);
                // Non-numeric or out-of-range text throws here as well, before SubmitChanges runs.
                generalConfiguration.TAComercialHoursDelayToSend = Convert.ToInt32(txtTAComercialHoursDelayToSend.Text);

                //Serials fields:
                if (!string.IsNullOrEmpty(txtTASerialsURL.Text))
                    generalConfiguration.TASerialsURL = txtTASerialsURL.Text;
                else
                    generalConfiguration.TASerialsURL = CertificationTools.SerialsDefaultURL;

                generalConfiguration.TASerialsExemptedFromCommunication = cbTASerialsExemptedFromCommunication.Checked;
                
                //Finish:
                CompanyDatabase.SubmitChanges();

                // After saving, the company's background work is updated from the new settings,
                // and notifications are refreshed.
                BFCompany bfCompany = new BFCompany(this, Database);
                bfCompany.UpdateBackgroundWork(CurrentSession.Company.ID, CompanyDatabase);

                RefreshNotifications(true);

                // When the commercial send flag changed, the main window is refreshed and this
                // window is not closed; the serial uniqueness check is skipped too.
                if (changeTAComercialSendDocuments)
                    Window.RefreshMain(false);
                else
                {                
                    // Exempted serials, or users without read access to the serials page, close
                    // straight away.
                    if (!generalConfiguration.TASerialsExemptedFromCommunication)
                    {
                        //Check if serial value is safe to use:
                        if (IsMenuOptionAvailable("fileDocumentSerials", null, eOptionCheck.CanRead))
                        {
                            BFTaxAuthority bfTaxAuthority = new BFTaxAuthority(CompanyDatabase, CurrentSession.Company, CurrentSession.CompanyCertificationCountry, generalConfiguration);
                            // A failed uniqueness check returns and leaves the window open. The
                            // message offers lbShowSerials, which opens the serials page.
                            if (!bfTaxAuthority.CheckSerialsUniqueness(this, Resource, CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.CompanyCertificationCountry, Window.GetCleanCloseScript(Window.ID), lbShowSerials, null, null))
                            {
                                return;
                            }
                        }
                    }

                    Window.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception covers conversions, the missing row, submitting and the follow-up
                // steps. The error is logged as fatal and shown in the panel, and the window stays
                // open.
                this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("TributaryAuthorityConfigurationUpdateError"), false);
            }
        }
        
        /// <summary>
        /// Opens the document serials page and closes this one.
        /// </summary>
        protected void lbShowSerials_Click(object sender, EventArgs e)
        {
            Window.OpenFromMenuID("fileDocumentSerials","");
            Window.Close();
        }
        #region Fields and Properties
        /// <summary>
        /// Menu option ID of this page, in the same form as the "fileDocumentSerials" ID used for
        /// the serials page.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "fileTributaryAuthorityConfiguration";
            }
        }
        
        /// <summary>
        /// Session key for the password pending across the Confirm chain. It is cleared on first
        /// load, written in CheckCommunicationPort, and read by CheckCommunication and ConfirmForm.
        /// </summary>
        private const string SESSION_NAME_COMMUNICATION_PASSWORD = "fileTributaryAuthorityConfigurationPassword";
        #endregion
    }
}
