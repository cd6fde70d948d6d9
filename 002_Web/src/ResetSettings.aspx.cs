/*
 * Clears configuration that ties a company database to a particular installation, section by
 * section as the checkboxes select. OnInit connects the Confirm button to wucButton_OnCommand.
 * Page_Load, on the first request only, sets up the button and shows the optional rows only where
 * their feature applies. On confirm, each checked section edits CompanyDatabase entities and calls
 * SubmitChanges on its own, so sections already processed stay saved if a later one throws. Last,
 * the general configuration record gets this server's machine name and the main window is
 * refreshed.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DorneTia;

namespace Web
{
    public partial class ResetSettings : WebUIBasePage
    {
        /// <summary>
        /// The click handler is attached before base.OnInit, on every request including postbacks,
        /// so it is in place when the button's postback event is raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // This setup runs on the first request only. On postbacks the controls keep their
            // state, so the checkboxes carry the user's choices into the click handler.
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.imgMessageWarning.ImageUrl = string.Format("{0}warning.png", CurrentSession.Style.ImagesPath);

                // SingleOrDefault returns null when the table is empty and throws when it has more
                // than one row. The null-conditional checks below hide the row when no record
                // exists.
                AutomaticAccounting accounting = CompanyDatabase.AutomaticAccountings.SingleOrDefault();
                AutomaticInventory inventory = CompanyDatabase.AutomaticInventories.SingleOrDefault();

                // T&A shows only for Portugal and DNRE only for Cape Verde. PMS shows when any
                // interface exists, accounting and inventory when their record is active, and
                // electronic documents when the feature is licensed.
                this.TRTACommunication.Visible = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.Portugal);
                this.TRPMSInterfaces.Visible = CompanyDatabase.PMSInterfaces.Any();
                this.TRAutomaticAccounting.Visible = (accounting?.IsActive ?? false);
                this.TRAutomaticInventory.Visible = (inventory?.IsActive ?? false);
                this.TRElectronicDocuments.Visible = EDI.Communication.IsLicensed(CurrentSession.ApplicationInfo);
                this.TRCapeVerdeDNRE.Visible = (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde);

                this.cbEmailConfigurations.Focus();
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // First throws when the table is empty, and that happens before any section runs. The
            // same tracked record is changed by later sections and by the machine-name step at the
            // end.
            generalConfiguration = CompanyDatabase.GeneralConfigurations.First();

            #region Email Configurations
            if (this.cbEmailConfigurations.Checked)
            {
                generalConfiguration.EmailFromAddress = "";
                generalConfiguration.EmailCCAddress = "";
                generalConfiguration.EmailBCCAddress = "";
                generalConfiguration.EmailSMTPServer = "";
                generalConfiguration.EmailSMTPAuthenticationUserName = "";
                generalConfiguration.EmailSMTPAuthenticationPassword = "";

                CompanyDatabase.SubmitChanges();
            }
            #endregion

            #region T&A Communication
            // Clears the T&A credentials, stops sending, and replaces each non-empty service
            // address with the test server CertificationTools derives from it. Empty addresses
            // stay empty.
            if (this.cbTACommunication.Checked)
            {
                generalConfiguration.TATransportUser = null;
                generalConfiguration.TATransportPassword = "";
                generalConfiguration.TAComercialEmailToReportWarnings = "";

                generalConfiguration.TATransportSendDocuments = false;
                if (!string.IsNullOrEmpty(generalConfiguration.TATransportURL)) generalConfiguration.TATransportURL = CertificationTools.GetTestServer(generalConfiguration.TATransportURL);

                generalConfiguration.TAComercialSendDocuments = false;
                if (!string.IsNullOrEmpty(generalConfiguration.TAComercialURL)) generalConfiguration.TAComercialURL = CertificationTools.GetTestServer(generalConfiguration.TAComercialURL);

                generalConfiguration.TAComercialv2SendDocuments = false;
                if (!string.IsNullOrEmpty(generalConfiguration.TAComercialv2URL)) generalConfiguration.TAComercialv2URL = CertificationTools.GetTestServer(generalConfiguration.TAComercialv2URL);
                
                if (!string.IsNullOrEmpty(generalConfiguration.TASerialsURL)) generalConfiguration.TASerialsURL = CertificationTools.GetTestServer(generalConfiguration.TASerialsURL);

                // The configuration is committed first, and the queued documents are then deleted
                // in a separate submit.
                CompanyDatabase.SubmitChanges();

                // Delete all TA signature queue documents
                CompanyDatabase.DocumentHeaderTAQueues.DeleteAllOnSubmit(CompanyDatabase.DocumentHeaderTAQueues);
                CompanyDatabase.SubmitChanges();
            }
            #endregion

            #region Service Zone Identification
            // Every service zone gets the country's default document header from
            // CertificationTools. The document footer and the report header and footer are
            // blanked.
            if (this.cbServiceZoneIdentification.Checked)
            {
                foreach (ServiceZone serviceZone in CompanyDatabase.ServiceZones)
                {
                    serviceZone.DocumentsHeader = CertificationTools.GetDocumentHeader(CurrentSession.CompanyCertificationCountry);
                    serviceZone.DocumentsFooter = "";

                    serviceZone.ReportsHeader = "";
                    serviceZone.ReportsFooter = "";
                }
         
                CompanyDatabase.SubmitChanges();
            }
            #endregion

            #region Terminals & Peripherals
            // Connection types go to 0, addresses to empty and redirected POS printer settings to
            // null, so no terminal keeps a device address from before the reset.
            if (this.cbTerminalsPeripherals.Checked)
            {
                // Terminal Configurations
                foreach (TerminalConfiguration terminalConfiguration in CompanyDatabase.TerminalConfigurations)
                {
                    terminalConfiguration.CashDrawerConnectionType = (Byte)0;
                    terminalConfiguration.CashDrawerAddress = "";

                    terminalConfiguration.PoleDisplayConnectionType = (Byte)0;
                    terminalConfiguration.PoleDisplayAddress = "";

                    terminalConfiguration.PrinterPOSConnectionType = (Byte)0;
                    terminalConfiguration.PrinterLabelsAddress = "";
                    terminalConfiguration.PrinterPOSAddress = "";

                    terminalConfiguration.RedirectedPOSPrinterPaperCutSequence = null;
                    terminalConfiguration.RedirectedPOSPrinterSkipLines = null;
                    terminalConfiguration.RedirectedPOSPrintInRawMode = null;
                    terminalConfiguration.RedirectedPrinterPOS = null;
                    terminalConfiguration.RedirectedPrinterPOSAddress = null;
                    terminalConfiguration.RedirectedPrinterPOSConnectionType = null;
                    terminalConfiguration.RedirectedPrinterPOSProcessedBy = null;
                    terminalConfiguration.RedirectedPrinterDriverID = null;

                    terminalConfiguration.ScaleConnectionType = (Byte)0;
                    terminalConfiguration.ScaleAddress = "";
                }

                // Active Logins
                foreach (ActiveLogin activeLogin in CompanyDatabase.ActiveLogins)
                {
                    // Stored IP addresses are replaced, not blanked: each one receives the
                    // loopback address written through GenericEncryptWithKey. User accounts get
                    // the same value below.
                    activeLogin.IPAddress = Encryption.GenericEncryptWithKey("127.0.0.1");
                }

                // User Accounts
                foreach (UserAccount userAccount in CompanyDatabase.UserAccounts)
                {
                    userAccount.LastLoginIP = Encryption.GenericEncryptWithKey("127.0.0.1");
                }

                CompanyDatabase.SubmitChanges();
            }
            #endregion

            #region PMS Interfaces
            if (this.cbPMSInterfaces.Checked)
            {
                foreach (PMSInterface pmsInterface in CompanyDatabase.PMSInterfaces)
                {
                    // Only the web service password is cleared, and the other interface settings
                    // stay as they were.
                    pmsInterface.WebservicePassword = "";
                }
         
                CompanyDatabase.SubmitChanges();
            }
            #endregion

            #region Automatic Accounting
            if (this.cbAutomaticAccounting.Checked)
            {
                AutomaticAccounting accounting = CompanyDatabase.AutomaticAccountings.SingleOrDefault();

                if (accounting != null)
                { 
                    // The record is deactivated rather than deleted, and only when the single
                    // record exists. Automatic inventory below follows the same rule.
                    accounting.IsActive = false;

                    CompanyDatabase.SubmitChanges();
                }
            }
            #endregion

            #region Automatic Inventory
            if (this.cbAutomaticInventory.Checked)
            {
                AutomaticInventory inventory = CompanyDatabase.AutomaticInventories.SingleOrDefault();

                if (inventory != null)
                { 
                    inventory.IsActive = false;

                    CompanyDatabase.SubmitChanges();
                }
            }
            #endregion

            #region Electronic Documents
            if (this.cbElectronicDocuments.Checked)
            {
                ElectronicDocumentsConfiguration electronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.SingleOrDefault();

                if (electronicDocumentsConfiguration != null)
                {
                    // The provider goes to None, and the token, the notification e-mails and the
                    // SAFE account fields listed are reset to empty, zero, false or null.
                    electronicDocumentsConfiguration.Provider = eElectronicDocumentsProvider.None.AsByte();
                    electronicDocumentsConfiguration.LastToken = null;
                    electronicDocumentsConfiguration.LastTokenDate = null;

                    electronicDocumentsConfiguration.BalanceInformationEmail = "";
                    electronicDocumentsConfiguration.BalanceWarningEmail = "";

                    electronicDocumentsConfiguration.SAFEMiddlewareUsername = "";
                    electronicDocumentsConfiguration.SAFEMiddlewarePassword = "";
                    electronicDocumentsConfiguration.SAFEAccountNumber = 0;
                    electronicDocumentsConfiguration.SAFEAccountStatus = "";
                    electronicDocumentsConfiguration.SAFEAccountEmail = "";
                    electronicDocumentsConfiguration.SAFEAccountSignatureLimit = 0;
                    electronicDocumentsConfiguration.SAFEAccountAcceptedTermsAndConditions = false;
                    electronicDocumentsConfiguration.SAFEAccountAcceptedTermsAndConditionsDate = null;
                    electronicDocumentsConfiguration.SAFEAccountAcceptedTermsAndConditionsUserAccountID = null;
                    electronicDocumentsConfiguration.SAFEAccountCreationDate = null;
                    electronicDocumentsConfiguration.SAFEAccountExpirationDate = null;
                    electronicDocumentsConfiguration.SAFEAccountID = "";
                    electronicDocumentsConfiguration.SAFEAccountUsedSignatures = 0;

                    CompanyDatabase.SubmitChanges();
                }
            }
            #endregion

            #region Cape Verde Configuration
            if (this.cbCapeVerdeDNRE.Checked)
            {
                CapeVerdeConfiguration capeVerdeConfiguration = CompanyDatabase.CapeVerdeConfigurations.SingleOrDefault();

                if (capeVerdeConfiguration != null)
                { 
                    // The repository is set to Test and the server address is blanked. The three
                    // credentials are written as GenericEncryptWithKey of an empty string rather
                    // than assigned a plain empty value.
                    capeVerdeConfiguration.Repository = eCapeVerdeRepository.Test.AsByte();
                    capeVerdeConfiguration.ServerBaseAddress = "";
                    capeVerdeConfiguration.IAMClientID = Encryption.GenericEncryptWithKey("");
                    capeVerdeConfiguration.IAMClientSecret = Encryption.GenericEncryptWithKey("");
                    capeVerdeConfiguration.TransmitterKey = Encryption.GenericEncryptWithKey("");

                    CompanyDatabase.SubmitChanges();
                }
            }
            #endregion

            // Runs whether or not any box was checked, and stores the name of the machine serving
            // this request. The final SubmitChanges saves it.
            generalConfiguration.ServerName = Server.MachineName;
            CompanyDatabase.SubmitChanges();

            // Refreshing Screen
            Window.RefreshMain(false);
        }
    }
}
