/*
 * Records acceptance of the SAFE account terms, starts account creation through Communication and
 * then follows the process on a background thread. Confirm stores the acceptance, raises the
 * account number and starts the process. Once the process reports a status, Confirm either closes
 * the window or opens the returned URL externally, and then launches SAFECreateAccount. That
 * thread reads the SAFECommunication field set by Confirm, so it can only run after Confirm. It
 * waits for processing to end, saves the account data, status and encrypted ID, and passes any
 * stored logo to StoreDocumentImage.
 */
using System;
using System.Linq;
using System.IO;
using System.Threading;
using Web;
using Web.BusinessFunctions;
using Web.SAFE;
using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
    public partial class SAFEAccountCreation : WebUIBasePage
    {
        #region Fields

        /// <summary>
        /// Set by Confirm and read by the thread started from it; each request builds a new page,
        /// so it stays null until Confirm runs.
        /// </summary>
        Communication SAFECommunication;

        #endregion Fields

        #region Properties

        public override string PageOptionID
        {
            get
            {
                return "fileElectronicDocumentsConfiguration";
            }
        }

        #endregion Properties

        #region Methods

        #region Events

        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Messages are cleared on every request so an earlier warning does not stay on screen.
            this.wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // The client-side click shows the progress panel before the postback, since
                // Confirm blocks while it polls.
                this.wucButtonConfirm.OnClick = "document.getElementById('" + this.DIVAjaxPanel.ClientID + "').style.display='block';";

                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                this.AjaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
            }
        }

        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                Confirm(); ;
            }
        }
        #endregion Events

        private void Confirm()
        {
            ElectronicDocumentsConfiguration qelectronicDocumentsConfiguration;
            String url;

            // Nothing is stored until the terms checkbox is ticked.
            if (!cbAccept.Checked)
            {
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("SAFEMustAcceptAccountTermsAndConditions"), false);
                return;
            }

            qelectronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.Single();
            qelectronicDocumentsConfiguration.SAFEAccountAcceptedTermsAndConditions = true;
            qelectronicDocumentsConfiguration.SAFEAccountAcceptedTermsAndConditionsDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            qelectronicDocumentsConfiguration.SAFEAccountAcceptedTermsAndConditionsUserAccountID = CurrentSession.UserAccount.ID;
            // The account number starts at 1 when unset and otherwise grows by one, so 3 becomes
            // 4.
            qelectronicDocumentsConfiguration.SAFEAccountNumber = qelectronicDocumentsConfiguration.SAFEAccountNumber == null ? 1 : qelectronicDocumentsConfiguration.SAFEAccountNumber + 1;
            CompanyDatabase.SubmitChanges();

            SAFECommunication = Communication.Get(CompanyDatabase, CurrentSession.Company, CurrentSession.ApplicationInfo.Registration.SerialNumber);
            url = SAFECommunication.StartAccountCreationProcess();

            // An empty URL is reported as a connection error. Otherwise the row is read again,
            // marked Processing and saved before polling starts.
            if (!String.IsNullOrEmpty(url))
            {
                qelectronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.Single();
                qelectronicDocumentsConfiguration.SAFEAccountStatus = Config.cAccount.Status.Processing.AsValuedString();
                CompanyDatabase.SubmitChanges();

                // Polls once a second until a processing status is defined. AccountCreated or
                // PendingCredentials closes the window, and any other status opens the URL in an
                // external window. If processing ends before any status is defined, the loop exits
                // with no window action and no thread.
                while (SAFECommunication.Processing)
                {
                    if (SAFECommunication.ProcessingStatus != eProcessingStatus.NotDefined)
                    {
                        if (SAFECommunication.ProcessingStatus == eProcessingStatus.AccountCreated || SAFECommunication.ProcessingStatus == eProcessingStatus.PendingCredentials)
                        {
                            Window.Close();
                        }
                        else
                        {
                            Window.OpenExternal("SAFEAccountCreationWindow", url, this.Window.ID);
                        }
                        
                        //Lança um thread para detetar o link inserido pelo cliente
                        Global.CallMethodInANewThread(new System.Threading.ThreadStart(this.SAFECreateAccount));

                        // Returning after starting the thread lets the request finish while the
                        // thread keeps following the process.
                        return;
                    }
                    Thread.Sleep(1000);
                }
            }
            else
            {
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("SAFEErrorConnectingToMiddleware"), false);
            }
        }

        /// <summary>
        /// Runs on the thread started by Confirm and uses the same CompanyDatabase context as the
        /// page.
        /// </summary>
        private void SAFECreateAccount()
        {
            ElectronicDocumentsConfiguration qelectronicDocumentsConfiguration;
            ImageLogoRequestDto imageLogoRequestDto;

            // While processing continues and no stop is under way, each second it reads the stored
            // status and stops the process if that status is NotConfigured.
            while (SAFECommunication.Processing)
            {
                Thread.Sleep(1000);

                if (!SAFECommunication.IsStoppingProcess)
                {
                    if ((from edc in CompanyDatabase.ElectronicDocumentsConfigurations
                         select edc.SAFEAccountStatus).Single() == Config.cAccount.Status.NotConfigured.AsValuedString())
                    {
                        SAFECommunication.StopProcessing();
                    }
                }
            }

            // When the account carries a previous ID that differs from its current one, that
            // previous account is cancelled.
            if (SAFECommunication.Config.Account != null && SAFECommunication.Config.Account.PreviousID.HasContent() && SAFECommunication.Config.Account.PreviousID != SAFECommunication.Config.Account.ID)
            {
                SAFECommunication.AccountCancel(SAFECommunication.Config.Account.PreviousID);
            }

            // The status is mapped from the final processing status, and the account ID is stored
            // only in encrypted form.
            qelectronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.Single();
            qelectronicDocumentsConfiguration.SAFEAccountStatus = SAFECommunication.GetAccountStatusFromProcessingStatus().AsValuedString();

            if (SAFECommunication.Config.Account != null && SAFECommunication.Config.Account.ID.HasContent())
            {
                qelectronicDocumentsConfiguration.SAFEAccountID = Encryption.GenericEncryptWithKey(SAFECommunication.Config.Account.ID);
            }

            if (SAFECommunication.Config.Account != null)
            {
                qelectronicDocumentsConfiguration.SAFEAccountCreationDate = SAFECommunication.Config.Account.CreationDate;
                qelectronicDocumentsConfiguration.SAFEAccountExpirationDate = SAFECommunication.Config.Account.ExpirationDate;
                qelectronicDocumentsConfiguration.SAFEAccountSignatureLimit = SAFECommunication.Config.Account.SignatureLimit;
                qelectronicDocumentsConfiguration.SAFEAccountUsedSignatures = SAFECommunication.Config.Account.UsedSignatures;
            }

            // Refresh with KeepChanges reloads database values for columns not set here and keeps
            // these edits, so columns changed meanwhile elsewhere are not overwritten by values
            // loaded earlier.
            CompanyDatabase.Refresh(System.Data.Linq.RefreshMode.KeepChanges, qelectronicDocumentsConfiguration);
            CompanyDatabase.SubmitChanges();

            // A stored logo is sent as Base64 with its extension in uppercase and without the dot,
            // so "logo.png" gives "PNG". The sent date is saved only when the second item of the
            // returned tuple is true.
            if(qelectronicDocumentsConfiguration.SAFEAccountLogo != null)
            {
                imageLogoRequestDto = new ImageLogoRequestDto()
                {
                    Content = Convert.ToBase64String(qelectronicDocumentsConfiguration.SAFEAccountLogo.ToArray()),
                    Extension = Path.GetExtension(qelectronicDocumentsConfiguration.SAFEAccountLogoFilename).TrimStart('.').ToUpper()

                };

                if(SAFECommunication.StoreDocumentImage(imageLogoRequestDto).Item2)
                {
                    qelectronicDocumentsConfiguration.SAFEAccountLogoSentDate = Global.GetCurrentWorkingDate(CurrentSession.Company);
                    CompanyDatabase.Refresh(System.Data.Linq.RefreshMode.KeepChanges, qelectronicDocumentsConfiguration);
                    CompanyDatabase.SubmitChanges();
                }
            }
        }
        #endregion Methods
    }
}
