/*
 * Edits the company's single electronic-documents configuration record and drives the actions for
 * the selected provider. OnInit loads the record, or builds an unsaved default, on every request.
 * Page_Load fills the dropdowns and binds the form only on the first request, but rebuilds both
 * tab strips on every request from the provider selected in ddlType. All buttons route through
 * wucButton_OnCommand. Most commands first call ConfirmForm to copy the controls into the record
 * and commit it, then run a provider-specific step. The SAFE account status string, held on the
 * record, decides which SAFE rows and buttons BindSAFEAccount shows. Status changes go through
 * SAFEUpdateAccountStatus, which rebinds afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class ElectronicDocumentsEdit : WebUIBasePage
    {
        /// <summary>
        /// Option identifier this page reports to its base class; the PageOptionAccess.CanEdit
        /// checks below are what hide the editing buttons for read-only users.
        /// </summary>
        public override string PageOptionID { get { return "fileElectronicDocumentsConfiguration"; } }

        /// <summary>
        /// Each value is used directly as MultiView1.ActiveViewIndex and as a tab's view index, so
        /// the numbers must match the order of the views in MultiView1.
        /// </summary>
        private enum eTab : int
        {
            Generic         = 0,
            SAFEAccount     = 1,
            SAFEAccountLogo = 2,
            Warnings        = 3,
        }

        /// <summary>
        /// Same as eTab, but for the warning sub-views of MultiView2; the SAFEAccount sub-tab is
        /// only added for the SAFE provider.
        /// </summary>
        private enum eTabWarnings : int
        {
            Generic     = 0,
            SAFEAccount = 1,
            Balance     = 2
        }

        /// <summary>
        /// Working entity shared by binding, saving and the SAFE actions. It is replaced in
        /// LoadEDIConfiguration, ConfirmSAFE and SAFEUpdateAccountStatus, so each of those works on
        /// a freshly read row.
        /// </summary>
        private DorneTia.ElectronicDocumentsConfiguration ElectronicDocumentsConfiguration = new DorneTia.ElectronicDocumentsConfiguration();

        /// <summary>
        /// Every button shares one handler that dispatches on the command name given to InitButton.
        /// wucButtonCancel is not wired here because its click only runs a client-side close
        /// script.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick                      += wucButton_OnCommand;
            wucButtonReload.OnButtonClick                       += wucButton_OnCommand;
            wucButtonSAFEMiddlewareTest.OnButtonClick           += wucButton_OnCommand;
            wucButtonSAFEAccountCreate.OnButtonClick            += wucButton_OnCommand;
            wucButtonSAFEAccountReplace.OnButtonClick           += wucButton_OnCommand;
            wucButtonSAFEAccountCancel.OnButtonClick            += wucButton_OnCommand;
            wucButtonSAFEAccountCancelProcessing.OnButtonClick  += wucButton_OnCommand;
            wucButtonSAFEGetCredentials.OnButtonClick           += wucButton_OnCommand;

            // Registers the progress-box script used by the Reload confirmation, so answering Yes
            // posts back through lbConfirmReload.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), lbConfirmReload.ID, "ButtonYes");

            base.OnInit(e);

            // Runs after base.OnInit on every request, postbacks included, so ConfirmForm writes
            // onto the entity tracked by CompanyDatabase and SubmitChanges can persist it.
            LoadEDIConfiguration();
        }

        /// <summary>
        /// SingleOrDefault returns null when the table is empty and throws when it holds more than
        /// one row. For an empty table an unsaved default is built: provider None, StorePDF Default
        /// and both balance minimums at 30. Its ID stays below 1, which is how ConfirmForm knows to
        /// insert it.
        /// </summary>
        private void LoadEDIConfiguration()
        {
            ElectronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.SingleOrDefault();
            if (ElectronicDocumentsConfiguration == null)
            {
                ElectronicDocumentsConfiguration = new DorneTia.ElectronicDocumentsConfiguration
                {
                    Provider = (byte)eElectronicDocumentsProvider.None,
                    StorePDF = (byte)eElectronicDocumentsStorePDF.Default,
                    BalanceWarningMinimumEDI = 30,
                    BalanceWarningMinimumPDF = 30,
                };
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request so a warning raised by an earlier postback does not stay on
            // screen.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // This client onclick shows the DIVAjaxPanel overlay while the postback runs.
                // Reload and CancelProcessing get no such script: Reload first shows a
                // confirmation box, and CancelProcessing only changes the stored status.
                wucButtonConfirm.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";

                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                wucButtonReload.InitButton("Reload", "", wucButton.eType.Orange, wucButton.eState.Enable);

                wucButtonSAFEMiddlewareTest.InitButton("SAFEMiddlewareTest", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonSAFEMiddlewareTest.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";

                wucButtonSAFEAccountCreate.InitButton("SAFECreateAccount", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonSAFEAccountCreate.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";

                wucButtonSAFEAccountReplace.InitButton("SAFEReplaceAccount", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonSAFEAccountReplace.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";

                wucButtonSAFEAccountCancel.InitButton("SAFEAccountCancel", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonSAFEAccountCancel.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";

                wucButtonSAFEAccountCancelProcessing.InitButton("SAFEAccountCancelProcessing", "", wucButton.eType.Orange, wucButton.eState.Enable);

                wucButtonSAFEGetCredentials.InitButton("SAFEGetCredentials", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonSAFEGetCredentials.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";

                // Read-only users lose Confirm and Reload, and Cancel is relabelled Exit. The SAFE
                // account buttons are hidden separately in BindSAFEAccount.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonReload.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                ibSAFEAccountLogoPreview.ImageUrl = string.Format("{0}imagepreview.png", CurrentSession.Style.ImagesPath);

                // Item values are the enum byte as text, so the handlers can turn SelectedValue
                // back into the enum with Convert.ToByte.
                ddlType.Items.Add(new ListItem(Resource.GetString("ElectronicDocumentsProviderNone"), ((byte)eElectronicDocumentsProvider.None).ToString()));
                ddlType.Items.Add(new ListItem(Resource.GetString("ElectronicDocumentsProviderSaphety"), ((byte)eElectronicDocumentsProvider.Saphety).ToString()));
                // The SAFE provider is offered only when the company's certification country is
                // Portugal.
                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal)
                {
                    ddlType.Items.Add(new ListItem(Resource.GetString("ElectronicDocumentsProviderSAFE"), ((byte)eElectronicDocumentsProvider.SAFE).ToString()));
                }

                ddlStorePDF.Items.Add(new ListItem(Resource.GetString("ElectronicDocumentsStorePDFDefault"), ((byte)eElectronicDocumentsStorePDF.Default).ToString()));
                ddlStorePDF.Items.Add(new ListItem(Resource.GetString("ElectronicDocumentsStorePDFDontEmailStoreRemotely"), ((byte)eElectronicDocumentsStorePDF.DontEmailStoreRemotely).ToString()));
                ddlStorePDF.Items.Add(new ListItem(Resource.GetString("ElectronicDocumentsStorePDFDontEmailStoreLocalCopy"), ((byte)eElectronicDocumentsStorePDF.DontEmailStoreLocalCopy).ToString()));
                // The option that stores a local copy and emails it is listed only when both the
                // SMTP server and the sender address are set.
                if (generalConfiguration.EmailSMTPServer.HasContent() && generalConfiguration.EmailFromAddress.HasContent())
                {
                    ddlStorePDF.Items.Add(new ListItem(Resource.GetString("ElectronicDocumentsStorePDFStoreLocalCopyAndEmail"), ((byte)eElectronicDocumentsStorePDF.StoreLocalCopyAndEmail).ToString()));
                }

                ddlBalanceInformationType.Items.Add(new ListItem(Resource.GetString("ElectronicDocumentsBalanceInformationTypeDaily"),     ((byte)eElectronicDocumentsBalanceInformationType.Daily).ToString()));
                ddlBalanceInformationType.Items.Add(new ListItem(Resource.GetString("ElectronicDocumentsBalanceInformationTypeWeekly"),    ((byte)eElectronicDocumentsBalanceInformationType.Weekly).ToString()));
                ddlBalanceInformationType.Items.Add(new ListItem(Resource.GetString("ElectronicDocumentsBalanceInformationTypeMonthly"),   ((byte)eElectronicDocumentsBalanceInformationType.Monthly).ToString()));
                // The numeric pattern for the capital value comes from Global for the current
                // thread's culture.
                revCapitalValue.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, 0, true);

                // The form is bound only on the first request; on postbacks the controls keep
                // their posted values.
                BindForm();
            }

            //Tabs
            wucTabView1.multiview = MultiView1;
            // The tab list is rebuilt on every request because it depends on the current ddlType
            // value. For example, SAFE yields SAFEAccount, SAFEAccountLogo and Warnings but no
            // Generic tab, and None yields only Generic. A value matching none of the three
            // branches adds no tabs.
            var Tabs = new List<wucTabView.cTab>();
            if (ddlType.SelectedValue == eElectronicDocumentsProvider.None.AsValuedString())
            {
                Tabs.Add(new wucTabView.cTab("|ElectronicDocumentsTabGeneric", eTab.Generic.AsByte()));
            }
            else if (ddlType.SelectedValue == eElectronicDocumentsProvider.Saphety.AsValuedString())
            {
                Tabs.Add(new wucTabView.cTab("|ElectronicDocumentsTabGeneric", eTab.Generic.AsByte()));
                Tabs.Add(new wucTabView.cTab("|ElectronicDocumentsTabWarnings", eTab.Warnings.AsByte()));
            }
            else if (ddlType.SelectedValue == eElectronicDocumentsProvider.SAFE.AsValuedString())
            {
                Tabs.Add(new wucTabView.cTab("|ElectronicDocumentsTabSAFEAccount", eTab.SAFEAccount.AsByte()));
                Tabs.Add(new wucTabView.cTab("|ElectronicDocumentsTabSAFEAccountLogo", eTab.SAFEAccountLogo.AsByte()));
                Tabs.Add(new wucTabView.cTab("|ElectronicDocumentsTabWarnings", eTab.Warnings.AsByte()));
            }
            wucTabView1.AddTabs(Tabs.ToArray());

            //Tabs Warnings
            wucTabView2.multiview = MultiView2;
            // Generic and Balance warning sub-tabs are always present, in that order, with the
            // SAFEAccount sub-tab inserted between them only for SAFE.
            var TabsWarnings = new List<wucTabView.cTab>();
            TabsWarnings.Add(new wucTabView.cTab("|ElectronicDocumentsTabWarningsGeneric", eTabWarnings.Generic.AsByte()));
            if (ddlType.SelectedValue == eElectronicDocumentsProvider.SAFE.AsValuedString())
            {
                TabsWarnings.Add(new wucTabView.cTab("|ElectronicDocumentsTabWarningsSAFEAccount", eTabWarnings.SAFEAccount.AsByte()));
            }
            TabsWarnings.Add(new wucTabView.cTab("|ElectronicDocumentsTabWarningsBalance", eTabWarnings.Balance.AsByte()));
            wucTabView2.AddTabs(TabsWarnings.ToArray());

            // Escape runs the same close script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Copies the entity into the controls. It then calls ddlType_SelectedIndexChanged with
        /// null arguments, which is possible because that handler never reads them, so the
        /// provider-dependent rows, active views and focus match the loaded provider.
        /// </summary>
        private void BindForm()
        {
            Global.SetSafeDropdownValue(ref ddlType, ElectronicDocumentsConfiguration.Provider);
            Global.SetSafeDropdownValue(ref ddlStorePDF, ElectronicDocumentsConfiguration.StorePDF);
            txtCommercialRecordWebCode.Text = ElectronicDocumentsConfiguration.CommercialRecordWebCode;
            txtCapitalValue.Text = ElectronicDocumentsConfiguration.CapitalValue;
            txtUserEmail.Text = ElectronicDocumentsConfiguration.UserEmail;
            cbBalanceInformationIsActive.Checked = ElectronicDocumentsConfiguration.BalanceInformationIsActive;
            Global.SetSafeDropdownValue(ref ddlBalanceInformationType, ElectronicDocumentsConfiguration.BalanceInformationType);
            txtBalanceInformationEmail.Text = ElectronicDocumentsConfiguration.BalanceInformationEmail;
            cbBalanceWarningIsActive.Checked = ElectronicDocumentsConfiguration.BalanceWarningIsActive;
            txtBalanceWarningMinimumEDI.Text = ElectronicDocumentsConfiguration.BalanceWarningMinimumEDI.ToString();
            txtBalanceWarningMinimumPDF.Text = ElectronicDocumentsConfiguration.BalanceWarningMinimumPDF.ToString();
            txtBalanceWarningEmail.Text = ElectronicDocumentsConfiguration.BalanceWarningEmail;
            cbWarnWhenReachingMaximumNumberOfRetries.Checked = ElectronicDocumentsConfiguration.WarnWhenReachingMaximumNumberOfRetries;
            txtCommunicationWarningEmail.Text = ElectronicDocumentsConfiguration.CommunicationWarningEmail;
            txtSAFEAccountEmail.Text = ElectronicDocumentsConfiguration.SAFEAccountEmail;
            cbSAFEAccountWarnWhenExpiring.Checked = ElectronicDocumentsConfiguration.SAFEAccountWarnWhenExpiring;
            // A null value shows 15 days or 9999 signatures. ConfirmForm applies the same
            // fallbacks when the text does not convert to an integer, so an emptied box saves back
            // to these values.
            txtSAFEAccountWarningDaysToExpire.Text = ElectronicDocumentsConfiguration.SAFEAccountWarningDaysToExpire.AsString(15.ToString());
            txtSAFEAccountWarningSignaturesToLimit.Text = ElectronicDocumentsConfiguration.SAFEAccountWarningSignaturesToLimit.AsString(9999.ToString());
            txtSAFEAccountWarnEmail.Text = ElectronicDocumentsConfiguration.SAFEAccountWarnEmail;
            // Binds the read-only account details and the SAFE button visibility before the
            // provider handler below sets the active views.
            BindSAFEAccount();
            ddlType_SelectedIndexChanged(null, null);
            ddlType.Focus();
        }

        private void BindSAFEAccount()
        {
            // The status is stored as the enum's number in text form, and null is read as "0". The
            // resource key is built from the enum name, so Status.Active reads
            // "SAFEAccountStatusActive".
            Web.SAFE.Config.cAccount.Status saStatus = (Web.SAFE.Config.cAccount.Status)Convert.ToByte(ElectronicDocumentsConfiguration.SAFEAccountStatus ?? "0");
            lblSAFEAccountStatusInfo.Text = Resource.GetString($"SAFEAccountStatus{saStatus}");
            lblSAFEAccountCreationDateInfo.Text = ElectronicDocumentsConfiguration.SAFEAccountCreationDate.AsString();
            lblSAFEAccountExpirationDateInfo.Text = ElectronicDocumentsConfiguration.SAFEAccountExpirationDate.AsString();
            lblSAFEAccountSignatureLimitInfo.Text = ElectronicDocumentsConfiguration.SAFEAccountSignatureLimit.AsString("");
            lblSAFEAccountUsedSignaturesInfo.Text = ElectronicDocumentsConfiguration.SAFEAccountUsedSignatures.AsString("");
            // The expiry is compared with the server time shifted by the company's working
            // time-zone hours. For example, an expiry at 10:00 with server time 08:30 and a +2
            // shift gives 10:30 ≥ 10:00, so the date shows in the error style. An equal time also
            // counts as expired.
            if (ElectronicDocumentsConfiguration.SAFEAccountExpirationDate != null && (DateTime.Now.AddHours(CurrentSession.Company.WorkingDateTimeZoneAddHour) >= ElectronicDocumentsConfiguration.SAFEAccountExpirationDate))
            {
                lblSAFEAccountExpirationDateInfo.CssClass = "cFormLabelError";
            }
            else
            {
                lblSAFEAccountExpirationDateInfo.CssClass = "cFormLabelInfo";
            }
            // Both counts must be present. Reaching the limit exactly, such as 500 used of 500,
            // already shows the error style.
            if ((ElectronicDocumentsConfiguration.SAFEAccountSignatureLimit != null && ElectronicDocumentsConfiguration.SAFEAccountUsedSignatures != null) && (ElectronicDocumentsConfiguration.SAFEAccountUsedSignatures >= ElectronicDocumentsConfiguration.SAFEAccountSignatureLimit))
            {
                lblSAFEAccountUsedSignaturesInfo.CssClass = "cFormLabelError";
            }
            else
            {
                lblSAFEAccountUsedSignaturesInfo.CssClass = "cFormLabelInfo";
            }
            // Creation date, expiration date, limit and used-signature rows are shown only for an
            // Active account.
            TRSAFEAccountCreationDate.Visible = saStatus == Web.SAFE.Config.cAccount.Status.Active;
            TRSAFEAccountExpirationDate.Visible = saStatus == Web.SAFE.Config.cAccount.Status.Active;
            TRSAFEAccountSignatureLimit.Visible = saStatus == Web.SAFE.Config.cAccount.Status.Active;
            TRSAFEAccountUsedSignatures.Visible = saStatus == Web.SAFE.Config.cAccount.Status.Active;

            // The preview is shown only when logo bytes are stored. The record ID is passed so the
            // preview can load that record's logo.
            if (ElectronicDocumentsConfiguration.SAFEAccountLogo != null)
            {
                TRSAFEAccountLogoPreview.Visible = true;
                Global.SetImageButtonToPreviewImage(ibSAFEAccountLogoPreview, Resource.GetString("ElectronicDocumentsTabSAFEAccountLogo"), "ElectronicDocumentsConfigurationLogo", ElectronicDocumentsConfiguration.ID);
            }
            else
            {
                TRSAFEAccountLogoPreview.Visible = false;
            }

            // NotConfigured shows Create. Active shows Replace and Cancel. PendingCredentials
            // shows Replace and GetCredentials. Processing shows only CancelProcessing. Any other
            // status shows none of them, and all of them require edit rights.
            wucButtonSAFEAccountCreate.Visible = PageOptionAccess.CanEdit && saStatus == Web.SAFE.Config.cAccount.Status.NotConfigured;
            wucButtonSAFEAccountReplace.Visible = PageOptionAccess.CanEdit && (saStatus == Web.SAFE.Config.cAccount.Status.Active || saStatus == Web.SAFE.Config.cAccount.Status.PendingCredentials);
            wucButtonSAFEAccountCancel.Visible = PageOptionAccess.CanEdit && saStatus == Web.SAFE.Config.cAccount.Status.Active;
            wucButtonSAFEAccountCancelProcessing.Visible = PageOptionAccess.CanEdit && saStatus == Web.SAFE.Config.cAccount.Status.Processing;
            wucButtonSAFEGetCredentials.Visible = PageOptionAccess.CanEdit && saStatus == Web.SAFE.Config.cAccount.Status.PendingCredentials;
        }

        /// <summary>
        /// Saphety opens the Generic tab and the Balance warnings, shows Store PDF only under the
        /// PDF license and enables Reload. SAFE opens the account tab and the Generic warnings,
        /// hides Store PDF (ConfirmForm forces Default) and shows the middleware test. None leaves
        /// MultiView2 where it was.
        /// </summary>
        protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            eElectronicDocumentsProvider provider = (eElectronicDocumentsProvider)Convert.ToByte(ddlType.SelectedValue);
            switch (provider)
            {
                case eElectronicDocumentsProvider.Saphety:
                    MultiView1.ActiveViewIndex = eTab.Generic.AsByte();
                    MultiView2.ActiveViewIndex = eTabWarnings.Balance.AsByte();
                    SetFocus(txtCommercialRecordWebCode);
                    TRStorePDF.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF);
                    wucButtonReload.State = wucButton.eState.Enable;
                    wucButtonSAFEMiddlewareTest.Visible = false;
                    break;
                case eElectronicDocumentsProvider.SAFE:
                    MultiView1.ActiveViewIndex = eTab.SAFEAccount.AsByte(); 
                    MultiView2.ActiveViewIndex = eTabWarnings.Generic.AsByte();
                    SetFocus(txtSAFEAccountEmail);
                    TRStorePDF.Visible = false;
                    wucButtonReload.State = wucButton.eState.Disable;
                    wucButtonSAFEMiddlewareTest.Visible = true;
                    break;
                case eElectronicDocumentsProvider.None:
                    TRStorePDF.Visible = false;
                    MultiView1.ActiveViewIndex = eTab.Generic.AsByte();
                    wucButtonReload.State = wucButton.eState.Disable;
                    wucButtonSAFEMiddlewareTest.Visible = false;
                    break;
            }
            // The EDI minimum row needs the Saphety provider and the EDI license. The PDF minimum
            // row needs Saphety or SAFE and the PDF license.
            TRBalanceWarningMinimumEDI.Visible = (provider == eElectronicDocumentsProvider.Saphety && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsEDI));
            TRBalanceWarningMinimumPDF.Visible = ((provider == eElectronicDocumentsProvider.Saphety || provider == eElectronicDocumentsProvider.SAFE) && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF));
        }

        /// <summary>
        /// Only warns when email sending is not configured; the box stays checked and is saved as
        /// checked.
        /// </summary>
        protected void cbBalanceInformationIsActive_CheckedChanged(object sender, EventArgs e)
        {
            if (cbBalanceInformationIsActive.Checked)
            {
                if (string.IsNullOrEmpty(generalConfiguration.EmailSMTPServer) || string.IsNullOrEmpty(generalConfiguration.EmailFromAddress))
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ElectronicDocumentsSendingEmailsIsNotConfigured"), false);
                }
            }
        }

        /// <summary>
        /// Same check as for the balance information box, applied to balance warnings.
        /// </summary>
        protected void cbBalanceWarningIsActive_CheckedChanged(object sender, EventArgs e)
        {
            if (cbBalanceWarningIsActive.Checked)
            {
                if (string.IsNullOrEmpty(generalConfiguration.EmailSMTPServer) || string.IsNullOrEmpty(generalConfiguration.EmailFromAddress))
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ElectronicDocumentsSendingEmailsIsNotConfigured"), false);
                }
            }
        }

        /// <summary>
        /// The command strings match the names passed to InitButton in Page_Load. An unknown
        /// command does nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Reload":
                    // The confirmation box's Yes triggers the progress script bound to
                    // lbConfirmReload, whose command handler starts ReloadThread. A No action with
                    // an empty script is then added to the box info that MessageBox.Show stored in
                    // Session under the returned key.
                    string sText = Resource.GetString("ElectronicDocumentsReloadConfirmationMessage") + "<br/><br/>" + Resource.GetString("ElectronicDocumentsReloadConfirmationMessageExtended");
                    string sInfoKey = MessageBox.Show(this, "ElectronicDocumentsReloadConfirmationMessage", "", sText, "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, ProgressBox.GetMessageBoxProgressScript(this.Page, lbConfirmReload.ClientID));
                    ((MessageBox.cInfo)Session[sInfoKey]).ResponseActions.Add(new MessageBox.cResponseAction(MessageBox.eButton.No, ""));
                    break;
                case "SAFEMiddlewareTest":
                    SAFEMiddlewareTest();
                    break;
                // Create and Replace both save the form first, then open SAFEAccountCreation.aspx
                // in a 700×340 modal and close this window. If ConfirmForm rejects the logo file,
                // nothing opens.
                case "SAFECreateAccount":
                    if (ConfirmForm())
                    {
                        Window.OpenModal("SAFECommunicationAccountCreation", "", $"{CurrentSession.Path.HTTP.MFiles}SAFEAccountCreation.aspx", 700, 340);
                        Window.Close();
                    }
                    break;
                case "SAFEReplaceAccount":
                    if (ConfirmForm())
                    {
                        Window.OpenModal("SAFECommunicationAccountCreation", "", $"{CurrentSession.Path.HTTP.MFiles}SAFEAccountCreation.aspx", 700, 340);
                        Window.Close();
                    }
                    break;
                // Saves the form, then asks for confirmation. Yes posts back through
                // lbConfirmSAFEAccountCancel and shows the overlay meanwhile.
                case "SAFEAccountCancel":
                    if (ConfirmForm())
                    {
                        MessageBox.Show(this, "ElectronicDocumentsSAFECancelAccountConfirmationMessage", "", Resource.GetString("ElectronicDocumentsSAFECancelAccountConfirmationMessage"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmSAFEAccountCancel, "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';", true) });
                    }
                    break;
                // CancelProcessing and GetCredentials act without saving the form first, so
                // unsaved edits on the page are not written.
                case "SAFEAccountCancelProcessing":
                    SAFECancelProcessing();
                    break;
                case "SAFEGetCredentials":
                    SAFEGetCredentials();
                    break;
                // ConfirmForm commits before the provider step, so a failing Saphety or SAFE step
                // leaves the window open with the data already saved. The None provider keeps ok
                // true and just closes.
                case "Confirm":
                    if (ConfirmForm())
                    {
                        bool ok = true;
                        eElectronicDocumentsProvider provider = (eElectronicDocumentsProvider)Convert.ToByte(ddlType.SelectedValue);
                        switch (provider)
                        {
                            case eElectronicDocumentsProvider.Saphety:
                                ok = ConfirmSaphety();
                                break;
                            case eElectronicDocumentsProvider.SAFE:
                                ok = ConfirmSAFE();
                                break;
                        }
                        if (ok)
                        {
                            Window.Close();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes every control into the entity and commits it. The only false result is an invalid
        /// logo extension, checked before anything is changed. Empty minimum boxes become "0" so
        /// that Convert.ToInt32 gets a number.
        /// </summary>
        private bool ConfirmForm()
        {
            if (fuSAFEAccountLogo.HasFile && !Global.FileHasValidExtension(eDownloadType.SAFELogo, fuSAFEAccountLogo.FileName))
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ElectronicDocumentsSAFEAccountLogoInvalidFileExtension"), false);
                return false;
            }
            if (string.IsNullOrEmpty(txtBalanceWarningMinimumEDI.Text))
            {
                txtBalanceWarningMinimumEDI.Text = "0";
            }
            if (string.IsNullOrEmpty(txtBalanceWarningMinimumPDF.Text))
            {
                txtBalanceWarningMinimumPDF.Text = "0";
            }
            ElectronicDocumentsConfiguration.Provider = Convert.ToByte(ddlType.SelectedValue);
            // SAFE has the Store PDF row hidden, so Default is saved whatever the dropdown holds.
            if (ddlType.SelectedValue == eElectronicDocumentsProvider.SAFE.AsValuedString())
            {
                ElectronicDocumentsConfiguration.StorePDF = eElectronicDocumentsStorePDF.Default.AsByte();
            }
            else
            {
                ElectronicDocumentsConfiguration.StorePDF = Convert.ToByte(ddlStorePDF.SelectedValue);
            }
            ElectronicDocumentsConfiguration.CommercialRecordWebCode = txtCommercialRecordWebCode.Text;
            ElectronicDocumentsConfiguration.CapitalValue = txtCapitalValue.Text;
            ElectronicDocumentsConfiguration.UserEmail = txtUserEmail.Text;
            ElectronicDocumentsConfiguration.SAFEAccountEmail = txtSAFEAccountEmail.Text;
            ElectronicDocumentsConfiguration.WarnWhenReachingMaximumNumberOfRetries = cbWarnWhenReachingMaximumNumberOfRetries.Checked;
            ElectronicDocumentsConfiguration.CommunicationWarningEmail = txtCommunicationWarningEmail.Text;
            ElectronicDocumentsConfiguration.SAFEAccountWarnWhenExpiring = cbSAFEAccountWarnWhenExpiring.Checked;
            ElectronicDocumentsConfiguration.SAFEAccountWarningDaysToExpire = txtSAFEAccountWarningDaysToExpire.Text.ConvertToIntNull() ?? 15;
            ElectronicDocumentsConfiguration.SAFEAccountWarningSignaturesToLimit = txtSAFEAccountWarningSignaturesToLimit.Text.ConvertToIntNull() ?? 9999;
            ElectronicDocumentsConfiguration.SAFEAccountWarnEmail = txtSAFEAccountWarnEmail.Text;
            ElectronicDocumentsConfiguration.BalanceInformationIsActive = cbBalanceInformationIsActive.Checked;
            ElectronicDocumentsConfiguration.BalanceInformationType = Convert.ToByte(ddlBalanceInformationType.SelectedValue);
            ElectronicDocumentsConfiguration.BalanceInformationEmail = txtBalanceInformationEmail.Text;
            ElectronicDocumentsConfiguration.BalanceWarningIsActive = cbBalanceWarningIsActive.Checked;
            ElectronicDocumentsConfiguration.BalanceWarningMinimumEDI = Convert.ToInt32(txtBalanceWarningMinimumEDI.Text);
            ElectronicDocumentsConfiguration.BalanceWarningMinimumPDF = Convert.ToInt32(txtBalanceWarningMinimumPDF.Text);
            ElectronicDocumentsConfiguration.BalanceWarningEmail = txtBalanceWarningEmail.Text;
            // On the first save a missing status becomes NotConfigured, so later status
            // comparisons and BindSAFEAccount always find a value.
            if (!ElectronicDocumentsConfiguration.SAFEAccountStatus.HasContent())
            {
                ElectronicDocumentsConfiguration.SAFEAccountStatus = Web.SAFE.Config.cAccount.Status.NotConfigured.AsValuedString();
            }
            // A new upload replaces the bytes and file name and clears the sent date. That cleared
            // date is what makes ConfirmSAFE send the logo again.
            if (fuSAFEAccountLogo.HasFile)
            {
                ElectronicDocumentsConfiguration.SAFEAccountLogo = Global.GetUploadedFileContent(fuSAFEAccountLogo);
                ElectronicDocumentsConfiguration.SAFEAccountLogoFilename = fuSAFEAccountLogo.FileName;
                ElectronicDocumentsConfiguration.SAFEAccountLogoSentDate = null; //  E necessario voltar a enviar o logo
            }

            // An ID below 1 marks the default entity built in LoadEDIConfiguration, which is not
            // yet in the table.
            if (ElectronicDocumentsConfiguration.ID < 1)
            {
                CompanyDatabase.ElectronicDocumentsConfigurations.InsertOnSubmit(ElectronicDocumentsConfiguration);
            }

            CompanyDatabase.SubmitChanges();

            // Runs only after a successful commit, with the company database that now holds the
            // saved configuration.
            new Web.BusinessFunctions.BFCompany(this, Database).UpdateBackgroundWork(CurrentSession.Company.ID, CompanyDatabase);
            return true;
        }

        /// <summary>
        /// Creates the remote client only when none exists for the country code plus tax ID. For
        /// example, country "PT" with tax ID "123456789" looks up "PT123456789". If the client
        /// already exists, it returns true without sending anything.
        /// </summary>
        private bool ConfirmSaphety()
        {
            bool ok = true;

            // The logging callback is passed only when operation logging covers electronic
            // communication; otherwise the client receives null.
            Action<string> operationDiskLogAction = null;
            if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.ElectronicCommunication))
            {
                operationDiskLogAction = new Action<string>((content) =>
                {
                    BackgroundWork.DiskLog(eDiskLogType.Operations, CurrentSession.Company.Number, content);
                });
            }

            Web.EDI.Communication ediClient = new Web.EDI.Communication(CompanyDatabase, Resource, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry, CurrentSession.Company, null, "", false, operationDiskLogAction);
            var countryCode = new Web.BusinessFunctions.BFCountry(CompanyDatabase).GetCountryCodeFromID(CurrentSession.Company.CountryID, "");
            if (!ediClient.ClientExists(countryCode + CurrentSession.Company.TaxPayerID))
            {
                // All three fields are required. The client is filled from the entity, which
                // ConfirmForm has just set from the same text boxes.
                if (txtCommercialRecordWebCode.Text.HasContent() && txtCapitalValue.Text.HasContent() && txtUserEmail.Text.HasContent())
                {
                    var client = new Web.EDI.Saphety.Client();
                    client.IntlVatCode = countryCode + CurrentSession.Company.TaxPayerID;
                    client.CompanyName = CurrentSession.Company.ComercialDesignation;
                    client.AddressLine = CurrentSession.Company.Address;
                    client.City = CurrentSession.Company.Location;
                    client.ZipCode = CurrentSession.Company.ZipCode;
                    client.ZipArea = CurrentSession.Company.Location;
                    client.CountryCode = countryCode;
                    client.CommercialRecordWebCode = ElectronicDocumentsConfiguration.CommercialRecordWebCode;
                    client.CapitalValue = ElectronicDocumentsConfiguration.CapitalValue;
                    client.UserEmail = ElectronicDocumentsConfiguration.UserEmail;
                    ok = ediClient.CreateClient(client);
                    // An error box appears only when the client reports errors. A failure with
                    // LastErrors null still returns false but shows nothing.
                    if (!ok && ediClient.LastErrors != null)
                    {
                        MessageBox.Show(this, "ElectronicDocumentsErrorCreatingClient", "", Resource.GetString("ElectronicDocumentsErrorCreatingClient"),  ediClient.GetFormattedErrorList(ediClient.LastErrors), MessageBox.eButtons.OK, MessageBox.eIcon.Warning);
                    }
                }
                else
                {
                    // Each missing field flags its validator. Because every Focus call replaces
                    // the previous one, the last missing field gets focus, with user email winning
                    // over capital value.
                    if (!txtCommercialRecordWebCode.Text.HasContent())
                    {
                        cvCommercialRecordWebCode.IsValid = false;
                        txtCommercialRecordWebCode.Focus();
                    }
                    if (!txtCapitalValue.Text.HasContent())
                    {
                        cvCapitalValue.IsValid = false;
                        txtCapitalValue.Focus();
                    }
                    if (!txtUserEmail.Text.HasContent())
                    {
                        cvUserEmail.IsValid = false;
                        txtUserEmail.Focus();
                    }
                    ok = false;
                    // Switches to the Generic tab, where the flagged fields are.
                    MultiView1.ActiveViewIndex = eTab.Generic.AsByte();
                }
            }

            return ok;
        }

        /// <summary>
        /// Re-reads the row that ConfirmForm has just committed. The remote calls run only for an
        /// Active or PendingCredentials account; other statuses return true at once.
        /// </summary>
        private bool ConfirmSAFE()
        {
            bool ok = true;
            ElectronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.Single();
            if (ElectronicDocumentsConfiguration.SAFEAccountStatus == Web.SAFE.Config.cAccount.Status.Active.AsValuedString() ||
                ElectronicDocumentsConfiguration.SAFEAccountStatus == Web.SAFE.Config.cAccount.Status.PendingCredentials.AsValuedString())
            {
                var safeCommunication = Web.SAFE.Communication.Get(CompanyDatabase, CurrentSession.Company, CurrentSession.ApplicationInfo.Registration.SerialNumber);
                // The logo is sent once per upload: only while the sent date is empty and logo
                // bytes exist.
                if (!ElectronicDocumentsConfiguration.SAFEAccountLogoSentDate.HasValue && ElectronicDocumentsConfiguration.SAFEAccountLogo != null)
                {
                    // The extension is taken from the stored file name without the dot, in upper
                    // case, so "logo.png" gives "PNG".
                    var logoContent = new Web.SAFE.ImageLogoRequestDto
                    {
                        Content = Convert.ToBase64String(ElectronicDocumentsConfiguration.SAFEAccountLogo.ToArray()),
                        Extension = System.IO.Path.GetExtension(ElectronicDocumentsConfiguration.SAFEAccountLogoFilename).TrimStart('.').ToUpper()
                    };
                    // On success the working date-time is stamped and committed so the logo is not
                    // sent again. Only the extension-format error code blocks closing; any other
                    // error leaves ok true and the sent date empty, so the next Confirm retries.
                    var (error, success) = safeCommunication.StoreDocumentImage(logoContent);
                    if (success)
                    {
                        ElectronicDocumentsConfiguration.SAFEAccountLogoSentDate = Global.GetCurrentWorkingDateTime(CurrentSession.Company);
                        CompanyDatabase.SubmitChanges();
                    }
                    else if (error != null)
                    {
                        if (error.Errors.Any(e => e.ID == Web.SAFE.Communication.DOCUMENT_IMAGE_LOGO_EXTENSION_FORMAT))
                        {
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ElectronicDocumentsSAFEAccountLogoInvalidFileExtension"), false);
                            ok = false;
                        }
                    }
                }
                // The balance update runs whatever the logo outcome was.
                safeCommunication.UpdateBalance();
            }
            return ok;
        }

        /// <summary>
        /// Runs the reload off the request thread; ReloadThread reports progress and the result
        /// through ProgressBox.
        /// </summary>
        protected void lbConfirmReload_Command(object sender, CommandEventArgs e)
        {
            Global.CallMethodInANewThread(ReloadThread);
        }

        private void ReloadThread()
        {
            // Puts the progress box into the running state before the server call.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 3, 1, Resource.GetFormatedString("ElectronicDocumentsReloading"), false, false);
            Web.EDI.Communication ediClient = new Web.EDI.Communication(CompanyDatabase);
            // Three outcomes: success ends the box normally; false without an exception shows the
            // not-success title; an exception is logged as a fatal error and shows the exception
            // title.
            if (ediClient.ReloadStatsFromServer(CurrentSession.ApplicationInfo.Registration.SerialNumber, CurrentSession.UserAccount.ID))
            {
                ProgressBox.End(Page, Resource.GetString("ElectronicDocumentsReloadResultMessageSuccess"), "", false, false);
            }
            else
            {
                string title;
                if (ediClient.LastException == null)
                {
                    title = Resource.GetString("ElectronicDocumentsReloadResultMessageNotSuccess");
                }
                else
                {
                    title = Resource.GetString("ElectronicDocumentsReloadResultMessageException");
                    LogTools.Add(LogTools.eType.FatalError, ediClient.LastException.Message, Global.GetFormatedException(ediClient.LastException, null));
                }
                ProgressBox.EndWithWarning(Page, title, "", false, false);
            }
        }

        /// <summary>
        /// Only checks connectivity and reports the result; nothing is saved.
        /// </summary>
        private void SAFEMiddlewareTest()
        {
            var safeCommunication = Web.SAFE.Communication.Get(CompanyDatabase, CurrentSession.Company, CurrentSession.ApplicationInfo.Registration.SerialNumber);
            if (safeCommunication.MiddlewareIsConnected())
            {
                MessageBox.Show(this, "ElectronicDocumentsSAFEMiddlewareTest", "", Resource.GetString("SAFEMiddlewareConnectionSuccessfully"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information);
            }
            else
            {
                MessageBox.Show(this, "ElectronicDocumentsSAFEMiddlewareTest", "", Resource.GetString("SAFEErrorConnectingToMiddleware"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning);
            }
        }

        /// <summary>
        /// Re-reads the row, sets the status as its numeric text and commits. If the read or commit
        /// throws, the catch ends that attempt. BindSAFEAccount still runs, so the labels and
        /// buttons reflect whatever the field then holds.
        /// </summary>
        private void SAFEUpdateAccountStatus(Web.SAFE.Config.cAccount.Status status)
        {
            try
            {
                ElectronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.SingleOrDefault();
                ElectronicDocumentsConfiguration.SAFEAccountStatus = status.AsValuedString();
                CompanyDatabase.SubmitChanges();
            }
            catch
            {
            }
            BindSAFEAccount();
        }

        /// <summary>
        /// Moves a Processing account back to NotConfigured by changing the stored status only.
        /// </summary>
        private void SAFECancelProcessing()
        {
            SAFEUpdateAccountStatus(Web.SAFE.Config.cAccount.Status.NotConfigured);
        }

        /// <summary>
        /// A successful credentials call turns the account Active. A failure shows the returned
        /// error text and leaves the status unchanged.
        /// </summary>
        private void SAFEGetCredentials()
        {
            var safeCommunication = Web.SAFE.Communication.Get(CompanyDatabase, CurrentSession.Company, CurrentSession.ApplicationInfo.Registration.SerialNumber);
            var (refreshSuccess, refreshErrorMessage) = safeCommunication.SetCredentials();

            if (refreshSuccess)
            {
                SAFEUpdateAccountStatus(Web.SAFE.Config.cAccount.Status.Active);
            }
            else
            {
                MessageBox.Show(this, "ElectronicDocumentsSAFEAccountNotActivated", "", Resource.GetString("ElectronicDocumentsSAFEAccountNotActivated"), refreshErrorMessage, MessageBox.eButtons.OK, MessageBox.eIcon.Warning);
            }
        }

        /// <summary>
        /// Reached from the Yes response of the cancel confirmation. Only a successful remote
        /// cancel resets the status to NotConfigured. A failure logs a warning with the remote
        /// error message, shows a panel message and keeps the current status.
        /// </summary>
        protected void lbConfirmSAFEAccountCancel_Command(object sender, CommandEventArgs e)
        {
            var safeCommunication = Web.SAFE.Communication.Get(CompanyDatabase, CurrentSession.Company, CurrentSession.ApplicationInfo.Registration.SerialNumber);
            var (requestSuccess, requestErrorMessage) = safeCommunication.AccountCancel(null);

            if (requestSuccess)
            {
                SAFEUpdateAccountStatus(Web.SAFE.Config.cAccount.Status.NotConfigured);
            }
            else
            {
                LogTools.Add(LogTools.eType.Warning, Resource.GetString("ElectronicDocumentsSAFEAccountCancelErrorSubject"), Resource.GetFormatedString("ElectronicDocumentsSAFEAccountCancelErrorBody", requestErrorMessage));
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ElectronicDocumentsSAFEAccountCancelError"), false);
            }
        }
    }
}
