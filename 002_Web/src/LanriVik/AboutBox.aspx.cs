using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Web.LanriVik
{
    public partial class AboutBox : WebUIBasePage
    {
        #region Private Declarations

        /// <summary>
        /// Assigned in Page_Load on every request and read by the email handler later in the same
        /// request.
        /// </summary>
        private SoftwareCompany softwareCompany;

        #endregion

        #region Public Attributes

        public override string PageOptionID => "utilsAbout";

        #endregion

        #region OnInit

        protected override void OnInit(EventArgs e)
        {
            // Event subscriptions are not kept between requests, so this runs on every request,
            // before base.OnInit, so the handler is attached before the button raises its postback
            // event.
            wucButtonSendToitBase.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
        }

        #endregion


        #region Page Events

        protected void Page_Load(object sender, EventArgs e)
        {
            AddJS(CurrentSession.Script.Marquee, null);

            // Set on every request, postbacks included, so the body's onload always calls
            // InitializeMarquee.
            AboutBody.Attributes["onload"] = "InitializeMarquee();";

            // Resolved outside the IsPostBack block because the send-email postback reads its
            // EmailAddressTo.
            softwareCompany = CertificationTools.GetSoftwareCompany(CurrentSession.CompanyCertificationCountry);

            // Button setup runs only on the first request; later postbacks rely on what the
            // controls carry across requests.
            if (!IsPostBack)
            {
                // A null configuration counts as incorrect and hides the button. Both SMTP server
                // and From address must be non-blank: a server with a From address of "  " still
                // hides it.
                bool isEmailConfigurationCorrect = false;

                if (generalConfiguration != null)
                    isEmailConfigurationCorrect = !String.IsNullOrWhiteSpace(generalConfiguration.EmailSMTPServer) && !String.IsNullOrWhiteSpace(generalConfiguration.EmailFromAddress);

                if (isEmailConfigurationCorrect)
                    wucButtonSendToitBase.InitButton("SendEmail", "", WebUserControls.wucButton.eType.Orange, WebUserControls.wucButton.eState.Enable);
                else
                    wucButtonSendToitBase.Visible = false;

                // The OK button closes the window on the client side and takes focus so it is the
                // active control when the dialog opens.
                wucButtonOk.OnClick = Window.GetCloseScript();
                wucButtonOk.Linkbutton.Focus();
            }

            // The info panel is rebuilt on every request, postbacks included, because dynamically
            // added literal controls are not recreated by ASP.NET.
            AddInfo(String.Format("<b>{0} </b><br />", Resource.GetString("AboutLicense")));
            AddInfo(String.Format("<b>{0} :</b> {1}<br />", Resource.GetString("AboutApplicationName"), CompanyResource.GetString("ApplicationName")));
            AddInfo(String.Format("<b>{0} :</b> {1}<br />", Resource.GetString("AboutComercialDesignation"), CurrentSession.ApplicationInfo.Registration.ComercialDesignation));

            // Taxpayer and serial numbers appear only for a fully registered installation.
            if (CurrentSession.ApplicationInfo.Registration.Status == cApplicationInfo.eStatus.FullRegistered)
            {
                AddInfo(String.Format("<b>{0} :</b> {1}<br />", Resource.GetString("AboutTaxPayerNumber"), CurrentSession.ApplicationInfo.Registration.TaxPayerID));
                AddInfo(String.Format("<b>{0} :</b> {1}<br />", Resource.GetString("AboutSerialNumber"), CurrentSession.ApplicationInfo.Registration.SerialNumber));
            }

            AddInfo(String.Format("<b>{0} :</b> {1}.{2} ({3})<br />", Resource.GetString("AboutVersion"), CurrentSession.ApplicationInfo.Version.Major, CurrentSession.ApplicationInfo.Version.Minor, CurrentSession.ApplicationInfo.Version.Build));
            AddInfo(String.Format("<b>{0} :</b> {1}<br />", Resource.GetString("AboutDefaultCulture"), System.Globalization.CultureInfo.GetCultureInfo(Global.GetDefaultCulture()).DisplayName));
            AddInfo("<br />");

            // Server details are omitted under the SaaS working model.
            if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
            {
                AddInfo(String.Format("<b>{0} </b><br />", Resource.GetString("AboutServer")));
                AddInfo(String.Format("<b>{0} :</b> {1}<br />", Resource.GetString("AboutCurrentDateTime"), SystemInfo.Server.GetDateTime()));
                AddInfo(String.Format("<b>{0} :</b> {1}<br />", Resource.GetString("AboutOperatingSystem"), SystemInfo.Server.OperativeSystem.GetName()));
                AddInfo(String.Format("<b>{0} :</b> {1}<br />", Resource.GetString("AboutApplicationPath"), SystemInfo.Server.Installation.GetPath()));
                AddInfo(String.Format("<b>{0} ({1}) :</b> {2}<br />", Resource.GetString("AboutAvailableDiskSpace"), SystemInfo.Server.Installation.GetDrive(), Global.GetFormatedMemorySize(Resource, SystemInfo.Server.Disk.GetAvailableSpace(), eMemorySizeUnit.Default)));
                AddInfo("<br />");
            }

            AddInfo(String.Format("<b>{0} </b><br />", Resource.GetString("AboutClient")));
            AddInfo(String.Format("<b>{0} :</b> {1}<br />", Resource.GetString("AboutOperatingSystem"), SystemInfo.Client.OperativeSystem.GetName(Page.Request)));
            AddInfo(String.Format("<b>{0} :</b> {1}<br />", Resource.GetString("AboutBrowser"), SystemInfo.Client.Browser.GetName(Page.Request)));

            if (CurrentSession != null)
            {
                AddInfo("<br />");
                AddInfo(String.Format("<b>{0} </b><br />", Resource.GetString("AboutSession")));

                if (CurrentSession.Company != null)
                    AddInfo(String.Format("<b>{0}:</b> {1:0000} - {2}<br />", Resource.GetString("AboutCompany"), CurrentSession.Company.Number, CurrentSession.Company.ComercialDesignation));

                if (CurrentSession.TerminalConfiguration != null)
                {
                    AddInfo(String.Format("<b>{0} :</b> {1}<br />", Resource.GetString("AboutTerminalNumber"), CurrentSession.TerminalConfiguration.Code));
                    AddInfo(String.Format("<b>{0} :</b> {1}<br />", Resource.GetString("AboutCurrentWorkingDate"), Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).ToShortDateString()));
                }

                if (CurrentSession.UserAccount != null)
                {
                    AddInfo(String.Format("<b>{0} ({1}):</b> {2}<br />", Resource.GetString("AboutUserName"), CurrentSession.UserAccount.UserLogin, CurrentSession.UserAccount.UserName));

                    System.Globalization.CultureInfo culture = null;

                    // An empty user culture falls back to the application default. GetCultureInfo
                    // throws CultureNotFoundException for a name it does not recognise.
                    if (String.IsNullOrEmpty(CurrentSession.UserAccount.Culture))
                        culture = System.Globalization.CultureInfo.GetCultureInfo(Global.GetDefaultCulture());
                    else
                        culture = System.Globalization.CultureInfo.GetCultureInfo(CurrentSession.UserAccount.Culture);

                    AddInfo(String.Format("<b>{0} :</b> {1}<br />", Resource.GetString("AboutUserCulture"), culture.DisplayName));
                }
            }

            AddInfo("<br />");

            if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
            {
                // Takes the first referenced assembly whose name matches exactly. If there is
                // none, assemblyVersion stays empty and the resource is formatted with "". Version
                // 6.2.3456 prints as "6.2 (3456)".
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                System.Reflection.AssemblyName[] references = assembly.GetReferencedAssemblies();
                String assemblyVersion = "";

                foreach (System.Reflection.AssemblyName reference in references)
                {
                    if (reference.Name == "ActiveReports6")
                    {
                        assemblyVersion = String.Format("{0}.{1} ({2})", reference.Version.Major, reference.Version.Minor, reference.Version.Build);
                        break;
                    }
                }

                AddInfo(String.Format("{0}", Resource.GetFormatedString("AboutComponents", assemblyVersion)));
                AddInfo("<br />");
            }

            // Vendor contact block, one field per line; the vendor is the one chosen by
            // certification country.
            AddInfo(String.Format("<b>{0}</b>", softwareCompany.RegisterDesignation));
            AddInfo("<br />");
            AddInfo(String.Format("{0}", softwareCompany.Address));
            AddInfo("<br />");
            AddInfo(String.Format("{0}", softwareCompany.Location));
            AddInfo("<br />");
            AddInfo(String.Format("{0}", softwareCompany.ZipCode));
            AddInfo("<br />");
            AddInfo(String.Format("{0}", softwareCompany.CountryCode));
            AddInfo("<br />");
            AddInfo(String.Format("{0} {1}", Resource.GetString("AboutTelephone"), softwareCompany.Phone));
            AddInfo("<br />");
            AddInfo(String.Format("{0} {1}", Resource.GetString("AboutFax"), softwareCompany.Fax));
            AddInfo("<br />");
            AddInfo(String.Format("{0} {1}", Resource.GetString("AboutEmail"), softwareCompany.Email));

            AddApplicationCopyright("SplashApplicationCopyright");
            AddApplicationVersion("SplashApplicationVersion", CurrentSession.ApplicationInfo.Version.Major, CurrentSession.ApplicationInfo.Version.Minor, CurrentSession.ApplicationInfo.Version.Build);

            OverrideFormKeyEscape(wucButtonOk);
        }

        #endregion


        #region Page Controls Methods

        /// <summary>
        /// Each call adds a literal after the previous ones, so the panel's content order is
        /// exactly the order of the calls.
        /// </summary>
        void AddInfo(string Content)
        {
            panelInfo.Controls.Add(new LiteralControl(Content));
        }

        /// <summary>
        /// Looks up the template by resource key and fills it from Params: with 3, 1 and 250,
        /// placeholders {0}, {1} and {2} become those numbers. A line break is then appended.
        /// </summary>
        void AddApplicationVersion(string Content, params object[] Params)
        {
            panelApplicationVersion.Controls.Add(new LiteralControl(String.Format(Resource.GetString(Content), Params) + "<br />"));
        }

        /// <summary>
        /// Called with no Params, so the template must contain no placeholders, or String.Format
        /// throws FormatException.
        /// </summary>
        void AddApplicationCopyright(string Content, params object[] Params)
        {
            panelApplicationCopyright.Controls.Add(new LiteralControl(String.Format(Resource.GetString(Content), Params) + "<br />"));
        }

        /// <summary>
        /// Only the "SendEmail" command is handled; any other command is ignored.
        /// </summary>
        void wucButton_OnCommand(string command, string argument)
        {
            if (command == "SendEmail")
            {
                // The XML body is saved to a temporary file named for the company number, which
                // needs CurrentSession.Company to be set. An empty returned path means the email
                // goes out without an attachment.
                System.Xml.XmlDocument xmlData = EmailTools.GetXMLBodyContent(this, "", null);
                string xslTemporaryFilePath = new XMLTools().SaveXMLToTemporaryFile(this, xmlData, CurrentSession.Company.Number);
                string htmlBody = EmailTools.GetCompleteBodyContent(this, "");

                EmailTools.cEmailMessage emailMessage;

                emailMessage = new EmailTools.cEmailMessage()
                {
                    From = generalConfiguration.EmailFromAddress,
                    To = softwareCompany.EmailAddressTo,
                    Subject = CompanyResource.GetFormatedString("belriToApplicationReportEmailSubject", CurrentSession.ApplicationInfo.Registration.SerialNumber, CurrentSession.ApplicationInfo.Registration.ComercialDesignation),
                    Body = htmlBody,
                    IsHTML = true,
                };

                // Anexos
                if (!String.IsNullOrEmpty(xslTemporaryFilePath))
                    emailMessage.Attachments.Add(System.IO.Path.GetFileName(xslTemporaryFilePath), PathTools.eContentType.Temporary);

                // With preview enabled the message is shown through PreviewEmail instead of being
                // sent, and no result box appears.
                if (generalConfiguration.EmailPreview)
                    EmailTools.PreviewEmail("ABOUT", this, emailMessage);
                else
                {
                    // Missing terminal, user or company parts of the session are passed as null.
                    // Any result other than Success shows the error box.
                    if (EmailTools.SendEmail(LogTools, CompanyDatabase, CurrentSession != null && CurrentSession.TerminalConfiguration != null ? CurrentSession.TerminalConfiguration : null, CurrentSession != null && CurrentSession.UserAccount != null ? CurrentSession.UserAccount : null, emailMessage, CurrentSession != null && CurrentSession.Company != null ? CurrentSession.Company : null) == eEmailSendResult.Success)
                        MessageBox.Show(this, "AboutBoxEmailSent", Resource.GetString("AboutBoxEmailSentMessageTitle"), Resource.GetString("AboutBoxEmailSentSuccessMessageBody"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information);
                    else
                        MessageBox.Show(this, "AboutBoxEmailSent", Resource.GetString("AboutBoxEmailSentMessageTitle"), Resource.GetString("AboutBoxEmailSentErrorMessageBody"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error);
                }
            }
        }

        #endregion
    }
}
