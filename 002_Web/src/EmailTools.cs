/*
 * Builds, previews and sends the application's outgoing e-mail. A message is gathered in
 * cEmailMessage. Its attachments come from files in the company's dynamic content folder, from
 * caller-supplied streams, or from archived documents in the company database. Two body builders
 * collect license, server, client, session and component details, one as an XML document and one
 * as an HTML string. A preview stores the message in the ASP.NET session under a key built from a
 * unique ID, then opens a modal window whose URL carries that ID so the preview page can read the
 * message back. A send resolves SMTP settings and recipient overrides from the general
 * configuration row and the app settings, can write an e-mail log row, sends through SmtpClient,
 * and stores the outcome in that row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web; 
using System.Data.SqlTypes;
using System.Xml;
using System.Reflection;
using System.Net.Mail;
using System.Net;
using System.IO;
using System.Threading;
using System.Data.Linq.SqlClient;
using Web.WebUserControls;

namespace Web
{
    /// <summary>
    /// Static helpers plus nested message types. The only state shared across calls is the session
    /// entry written by GenerateEmailPreviewScript.
    /// </summary>
    public class EmailTools
    {
        /// <summary>
        /// Prefix of the session key for previews. GenerateEmailPreviewScript appends the unique
        /// ID, so uniqueID "42" gives the key "EmailPreviewMessage42". Whatever reads the preview
        /// must build the key the same way.
        /// </summary>
        public const string SESSION_NAME_EMAIL_PREVIEW_MESSAGE = "EmailPreviewMessage";



        #region Class cEmailMessage

        /// <summary>
        /// Plain data holder handed to PreviewEmail or SendEmail. SendEmail copies its fields into
        /// the private overload and returns the result rather than writing it into EmailSendResult.
        /// AddToLog starts true, so a message is logged unless the caller clears it.
        /// </summary>
        public class cEmailMessage
        {
            public string From;
            public string To;
            public string CC;
            public string BCC;
            public string Subject;
            public string Body;
            public bool IsHTML;
            /// <summary>
            /// Created with the message, so callers can Add attachments without a null check.
            /// </summary>
            public cEmailMessageAttachments Attachments = new cEmailMessageAttachments();
            public eEmailSendResult EmailSendResult;
            public bool AddToLog = true;
        }

        /// <summary>
        /// Wraps the attachment list. Each Add overload fills a different source field, and
        /// SendEmail picks the handling from which field is set.
        /// </summary>
        public class cEmailMessageAttachments
        {
            private List<cEmailMessageAttachment> AttachmentFilenames = new List<cEmailMessageAttachment>();

            public cEmailMessageAttachments()
            {
            }

           
            /// <summary>
            /// Disk-file attachment: only a name and content type are stored, and SendEmail
            /// resolves the full path later from the company number.
            /// </summary>
            public void Add(string filename, PathTools.eContentType contentType)
            {
                AttachmentFilenames.Add(new cEmailMessageAttachment(filename, contentType));
            }

            public void Add(string filename, Stream stream, PathTools.eContentType contentType)
            {
                AttachmentFilenames.Add(new cEmailMessageAttachment(filename, stream, contentType));
            }
            /// <summary>
            /// Archive attachment: SendEmail loads the bytes and the file name from the archive row
            /// with this ID.
            /// </summary>
            public void Add(string filename, int electronicDocumentsDigitalArchiveID)
            {
                AttachmentFilenames.Add(new cEmailMessageAttachment(filename, electronicDocumentsDigitalArchiveID));
            }

            /// <summary>
            /// SendEmail checks this before walking the list, so an empty collection adds nothing
            /// to the message or the log.
            /// </summary>
            public bool HasAny()
            {
                return AttachmentFilenames.Any();
            }

            /// <summary>
            /// Returns the list field itself, so entries a caller adds to it become part of the
            /// message.
            /// </summary>
            public List<cEmailMessageAttachment> GetAll()
            {
                return AttachmentFilenames;
            }
        }

        /// <summary>
        /// One attachment from one source chosen by its constructor: a disk file (name and content
        /// type), a stream, or an archive row ID. The fields a constructor does not set stay null
        /// or default.
        /// </summary>
        public class cEmailMessageAttachment
        {
            public System.IO.Stream Stream;
            public string Filename;
            public PathTools.eContentType ContentType;
            /// <summary>
            /// Nullable so HasValue can tell the archive case apart. The other two constructors
            /// leave it null.
            /// </summary>
            public int? ElectronicDocumentsDigitalArchiveID;

            public cEmailMessageAttachment(string filename, PathTools.eContentType contentType)
            {
                Filename = filename;
                ContentType = contentType;
            }
            /// <summary>
            /// The stream is stored, not read, and later goes straight into a System.Net.Mail
            /// Attachment. It has to stay readable until SendEmail runs.
            /// </summary>
            public cEmailMessageAttachment(string filename, System.IO.Stream stream, PathTools.eContentType contentType)
            {
                Filename = filename;
                Stream = stream;
                ContentType = contentType;
            }

            /// <summary>
            /// ContentType keeps its default here. SendEmail names this attachment from the archive
            /// row's Filename, so the filename passed in is not used when sending.
            /// </summary>
            public cEmailMessageAttachment(string filename, int electronicDocumentsDigitalArchiveID)
            {
                Filename = filename;
                ElectronicDocumentsDigitalArchiveID = electronicDocumentsDigitalArchiveID;
            }

        }


        #endregion

        #region Email body

        // Get email body
        public static XmlDocument GetXMLBodyContent(WebUIBasePage Page, string MessageContent = "", DorneTia.EventLog eventLog = null)
        {
            // Builds one EMAIL root whose sections follow a fixed order: LICENSE, SERVER, CLIENT,
            // SESSION, COMPONENTS, MESSAGE, EVENT. Free-text values go through xmlTools.CDATA;
            // numbers and enum names are written as plain text.
            XMLTools xmlTools = new XMLTools();
            XmlDocument xDoc = new XmlDocument();
            XmlElement xElement;
            XmlElement xEmail;
            XmlElement xLicense;


            xEmail = xmlTools.CreateElement(xDoc, "EMAIL");

            // License
            xLicense = xmlTools.CreateElement(xDoc, "LICENSE");
            // License values come from the registration data held on the current session's
            // application info.
            xLicense.AppendChild(xmlTools.CreateElement(xDoc, "COMERCIALDESIGNATION", xmlTools.CDATA(Page.CurrentSession.ApplicationInfo.Registration.ComercialDesignation)));
            xLicense.AppendChild(xmlTools.CreateElement(xDoc, "TAXPAYERID", xmlTools.CDATA(Page.CurrentSession.ApplicationInfo.Registration.TaxPayerID)));
            xLicense.AppendChild(xmlTools.CreateElement(xDoc, "APPLICATION", xmlTools.CDATA(ResourceTools.DefaultResource.GetString("ApplicationName"))));
            xLicense.AppendChild(xmlTools.CreateElement(xDoc, "WORKINGMODEL", Global.ApplicationWorkingModel.ToString()));
            xLicense.AppendChild(xmlTools.CreateElement(xDoc, "SERIALNUMBER", xmlTools.CDATA(Page.CurrentSession.ApplicationInfo.Registration.SerialNumber)));
            // The element text is the formatted version. The third argument is a list of
            // name/value pairs that become attributes, so a build of 12 gives BUILD="12".
            xLicense.AppendChild(xmlTools.CreateElement(xDoc, "VERSION", xmlTools.CDATA(Page.CurrentSession.ApplicationInfo.FormattedVersion), new string[][]{ new string[] { "BUILD", Page.CurrentSession.ApplicationInfo.Version.Build.ToString() },
                                                                                                                                                                    new string[] { "MINOR", Page.CurrentSession.ApplicationInfo.Version.Minor.ToString() },
                                                                                                                                                                    new string[] { "MAJOR", Page.CurrentSession.ApplicationInfo.Version.Major.ToString() } }));

            xLicense.AppendChild(xmlTools.CreateElement(xDoc, "DEFAULTCULTURE", xmlTools.CDATA(Global.GetDefaultCulture())));
            xEmail.AppendChild(xLicense);

            // Server
            if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
            {
                // Written only outside the SaaS working model. Under SaaS the document has no
                // SERVER element at all.
                XmlElement xServer;
                xServer = xmlTools.CreateElement(xDoc, "SERVER");
                xServer.AppendChild(xmlTools.CreateElement(xDoc, "DATETIME", xmlTools.ConvertDateTimeToXML(SystemInfo.Server.GetDateTime())));
                xServer.AppendChild(xmlTools.CreateElement(xDoc, "OPERATIVESYSTEM", xmlTools.CDATA(SystemInfo.Server.OperativeSystem.GetName())));
                xServer.AppendChild(xmlTools.CreateElement(xDoc, "OPERATIVESYSTEMFULLNAME", xmlTools.CDATA(SystemInfo.Server.OperativeSystem.GetFullName())));
                xServer.AppendChild(xmlTools.CreateElement(xDoc, "USERNAME", xmlTools.CDATA(SystemInfo.Server.User.GetName())));
                xServer.AppendChild(xmlTools.CreateElement(xDoc, "APPLICATIONINSTALLEDDRIVE", xmlTools.CDATA(SystemInfo.Server.Installation.GetDrive())));
                xServer.AppendChild(xmlTools.CreateElement(xDoc, "APPLICATIONINSTALLEDPATH", xmlTools.CDATA(SystemInfo.Server.Installation.GetPath())));
                // Raw byte count as text. The HTML builder formats the same value for reading
                // instead.
                xServer.AppendChild(xmlTools.CreateElement(xDoc, "AVAILABLEDISKSPACEINBYTES", SystemInfo.Server.Disk.GetAvailableSpace().ToString()));
                xEmail.AppendChild(xServer);
            }

            // Client
            xElement = xmlTools.CreateElement(xDoc, "CLIENT");
            // Client details are all derived from the current HTTP request on the page.
            xElement.AppendChild(xmlTools.CreateElement(xDoc, "OPERATIVESYSTEM", xmlTools.CDATA(SystemInfo.Client.OperativeSystem.GetName(Page.Request))));
            xElement.AppendChild(xmlTools.CreateElement(xDoc, "BROWSERNAME", xmlTools.CDATA(SystemInfo.Client.Browser.GetName(Page.Request))));
            xElement.AppendChild(xmlTools.CreateElement(xDoc, "USERAGENT", xmlTools.CDATA(SystemInfo.Client.GetUserAgent(Page.Request))));
            xEmail.AppendChild(xElement);

            // Session
            if (Page.CurrentSession != null)
            {

                // COMPANY, TERMINAL and USER children each depend on their object being non-null.
                // WORKINGDATETIME is always written and reads the first GeneralConfigurations row;
                // First throws InvalidOperationException when that table is empty.
                xElement = xmlTools.CreateElement(xDoc, "SESSION");
                if (Page.CurrentSession.Company != null)
                {

                    xElement.AppendChild(xmlTools.CreateElement(xDoc, "COMPANYNUMBER", Page.CurrentSession.Company.Number.ToString()));
                    xElement.AppendChild(xmlTools.CreateElement(xDoc, "COMPANYNAME", xmlTools.CDATA(Page.CurrentSession.Company.ComercialDesignation)));
                }

                if (Page.CurrentSession.TerminalConfiguration != null)
                {
                    xElement.AppendChild(xmlTools.CreateElement(xDoc, "TERMINALNUMBER", Page.CurrentSession.TerminalConfiguration.Code.ToString()));
                    xElement.AppendChild(xmlTools.CreateElement(xDoc, "TERMINALNAME", xmlTools.CDATA(Page.CurrentSession.TerminalConfiguration.Designation)));

                }

                xElement.AppendChild(xmlTools.CreateElement(xDoc, "WORKINGDATETIME", xmlTools.ConvertDateTimeToXML(Global.GetCurrentWorkingDateTime(Page.CompanyDatabase.GeneralConfigurations.First(), Page.CurrentSession.TerminalConfiguration, Page.CurrentSession.Company))));

                if (Page.CurrentSession.UserAccount != null)
                {
                    xElement.AppendChild(xmlTools.CreateElement(xDoc, "USERLOGIN", xmlTools.CDATA(Page.CurrentSession.UserAccount.UserLogin)));
                    xElement.AppendChild(xmlTools.CreateElement(xDoc, "USERNAME", xmlTools.CDATA(Page.CurrentSession.UserAccount.UserName)));
                    xElement.AppendChild(xmlTools.CreateElement(xDoc, "USERCULTURE", xmlTools.CDATA(Page.CurrentSession.UserAccount.Culture)));
                }
                xEmail.AppendChild(xElement);
            }

            // Components
            if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
            {
                XmlElement xComponents;
                xComponents = xmlTools.CreateElement(xDoc, "COMPONENTS");
                // One COMPONENT per assembly referenced by the executing assembly, sorted by name.
                // A reference at version 4.0 with build 0 gets VERSION="4.0 (0)".
                foreach (AssemblyName item in Assembly.GetExecutingAssembly().GetReferencedAssemblies().OrderBy(a => a.Name).ToList())
                {
                    xComponents.AppendChild(xmlTools.CreateElement(xDoc, "COMPONENT", "", new string[][] { new string[] { "VERSION", $"{item.Version.Major}.{item.Version.Minor} ({item.Version.Build})" }, new string[] { "NAME", item.Name } }));
                }
                xEmail.AppendChild(xComponents);
            }

            // Message content
            if (!string.IsNullOrEmpty(MessageContent))
            {
                // Left out when MessageContent is null or empty, which is the case for the default
                // "".
                xElement = xmlTools.CreateElement(xDoc, "MESSAGE");
                xElement.AppendChild(xmlTools.CreateElement(xDoc, "CONTENT", xmlTools.CDATA(MessageContent)));
                xEmail.AppendChild(xElement);
            }

            // Event Log
            if(eventLog != null)
            {
                // Written only when the caller passes an event log entry. Its date, type, subject
                // and body are copied as they are.
                xElement = xmlTools.CreateElement(xDoc, "EVENT");
                xElement.AppendChild(xmlTools.CreateElement(xDoc, "DATETIME", xmlTools.ConvertDateTimeToXML(eventLog.OSDateTime)));
                xElement.AppendChild(xmlTools.CreateElement(xDoc, "TYPE", eventLog.LogType.ToString()));
                xElement.AppendChild(xmlTools.CreateElement(xDoc, "SUBJECT", xmlTools.CDATA(eventLog.Subject)));
                xElement.AppendChild(xmlTools.CreateElement(xDoc, "BODY", xmlTools.CDATA(eventLog.Body)));
                xEmail.AppendChild(xElement);
            }
           
            // The root is attached only after every section is built, so the document has exactly
            // one top-level element.
            xDoc.AppendChild(xEmail);

            return xDoc;
        }
        /// <summary>
        /// HTML counterpart of GetXMLBodyContent with the same sections and SaaS conditions. Each
        /// value line is a bold label followed by &lt;br /&gt;, and a blank &lt;br /&gt; separates
        /// sections.
        /// </summary>
        public static string GetCompleteBodyContent(WebUIBasePage Page, string MessageContent)
        {
            // The HTML is built by appending to one string, in the same section order as the XML.
            string Body = "";

            // License
            Body += String.Format("<b><u>License</u></b><br />");
            Body += String.Format("<b>Enterprise name:</b> {0}<br />", Page.CurrentSession.ApplicationInfo.Registration.ComercialDesignation);
            Body += String.Format("<b>Taxpayer number:</b> {0}<br />", Page.CurrentSession.ApplicationInfo.Registration.TaxPayerID);
            Body += String.Format("<b>Application:</b> {0}<br />", ResourceTools.DefaultResource.GetString("ApplicationName"));
            Body += String.Format("<b>Working  model:</b> {0}<br />", Global.ApplicationWorkingModel);
            Body += String.Format("<b>SerialNumber:</b> {0}<br />", Page.CurrentSession.ApplicationInfo.Registration.SerialNumber);
            Body += String.Format("<b>Version:</b> {0}<br />", Page.CurrentSession.ApplicationInfo.FormattedVersion);
            Body += String.Format("<b>Default culture:</b> {0}<br />", Global.GetDefaultCulture());
            Body += String.Format("<br />");

            // Server
            if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
            {
                Body += String.Format("<b><u>Server</u></b><br />");
                Body += String.Format("<b>Current date/time:</b> {0}<br />", SystemInfo.Server.GetDateTime());
                Body += String.Format("<b>Operative system:</b> {0}<br />", SystemInfo.Server.OperativeSystem.GetName());
                Body += String.Format("<b>Operative system full name:</b> {0}<br />", SystemInfo.Server.OperativeSystem.GetFullName());
                Body += String.Format("<b>User name:</b> {0}<br />", SystemInfo.Server.User.GetName());
                Body += String.Format("<b>Application path:</b> {0}<br />", SystemInfo.Server.Installation.GetPath());
                // The drive goes into the label and the free space is formatted through
                // Global.GetFormatedMemorySize with the page's resources, unlike the raw byte
                // count in the XML.
                Body += String.Format("<b>Available disk space ({0}):</b> {1}<br />", SystemInfo.Server.Installation.GetDrive(), Global.GetFormatedMemorySize(Page.Resource, SystemInfo.Server.Disk.GetAvailableSpace()));
                Body += String.Format("<br />");
            }

            // Client
            Body += String.Format("<b><u>Client</u></b><br />");
            Body += String.Format("<b>Operative system:</b> {0}<br />", SystemInfo.Client.OperativeSystem.GetName(Page.Request));
            Body += String.Format("<b>Browser:</b> {0}<br />", SystemInfo.Client.Browser.GetName(Page.Request));
            Body += String.Format("<b>User agent:</b> {0}<br />", SystemInfo.Client.GetUserAgent(Page.Request));

            // Session
            if (Page.CurrentSession != null)
            {
                Body += String.Format("<br />");
                Body += String.Format("<b><u>Session</u></b><br />");

                if (Page.CurrentSession.Company != null)
                {
                    // The 0000 format pads the company number to four digits, so company 7 shows
                    // as "0007".
                    Body += String.Format("<b>Company:</b> {0:0000} - {1}<br />", Page.CurrentSession.Company.Number, Page.CurrentSession.Company.ComercialDesignation);
                }
                if (Page.CurrentSession.TerminalConfiguration != null)
                {
                    Body += String.Format("<b>Terminal number:</b> {0}<br />", Page.CurrentSession.TerminalConfiguration.Code);
                    // Unlike the XML builder, this line only appears when a terminal configuration
                    // exists. The value comes from the first general configuration row together
                    // with the terminal and the company.
                    DateTime currentDateTime = Global.GetCurrentWorkingDateTime(Page.CompanyDatabase.GeneralConfigurations.First(), Page.CurrentSession.TerminalConfiguration, Page.CurrentSession.Company);
                    Body += String.Format("<b>Current working date/time:</b> {0} {1}<br />", currentDateTime.ToShortDateString(), currentDateTime.ToShortTimeString());
                }

                if (Page.CurrentSession.UserAccount != null)
                {
                    Body += String.Format("<b>User name ({0}):</b> {1}<br />", Page.CurrentSession.UserAccount.UserLogin, Page.CurrentSession.UserAccount.UserName);
                    Body += String.Format("<b>User culture:</b> {0}<br />", Page.CurrentSession.UserAccount.Culture);
                }

            }

            // Components
            if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
            {
                Body += String.Format("<br />");
                Body += String.Format("<b><u>Components</u></b><br />");
                foreach (AssemblyName item in Assembly.GetExecutingAssembly().GetReferencedAssemblies().OrderBy(a => a.Name).ToList())
                {
                    // One line per referenced assembly, for example "System.Web v4.0 (0)".
                    Body += String.Format("{0} v{1}.{2} ({3})<br />", item.Name, item.Version.Major, item.Version.Minor, item.Version.Build);
                }
            }

            // Message content
            if (!string.IsNullOrEmpty(MessageContent))
            {
                // A horizontal rule separates the diagnostics from the caller's text, which is
                // appended as it is.
                Body += String.Format("<br />");
                Body += String.Format("<hr />");
                Body += String.Format("<br />");
                Body += String.Format("{0}", MessageContent);
            }
                   
            return Body;
        }

        #endregion

        #region Preview

        /// <summary>
        /// Convenience overload with no log ID and an empty refresh-window ID.
        /// </summary>
        public static void PreviewEmail(string uniqueID, WebUIBasePage Page, cEmailMessage Message)
        {
            PreviewEmail(uniqueID, Page, Message, null, "");
        }
        public static void PreviewEmail(string uniqueID, WebUIBasePage Page, cEmailMessage Message, int? EmailLogID, string WindowIDToRefreshList )
        {
            // Opens the window under the same name GenerateEmailPreviewScript gives it, so
            // different unique IDs open separate preview windows.
            Page.Window.OpenUsingScript("EmailPreview_" + uniqueID, GenerateEmailPreviewScript(uniqueID, Page, Message, EmailLogID, WindowIDToRefreshList));
        }
        /// <summary>
        /// Overloads that leave out the log ID or the refresh-window ID pass null or "" down to the
        /// full version.
        /// </summary>
        public static string GenerateEmailPreviewScript(string uniqueID, WebUIBasePage Page, cEmailMessage Message)
        {
            return GenerateEmailPreviewScript(uniqueID, Page, Message, null, "");
        }
        public static string GenerateEmailPreviewScript(string uniqueID, WebUIBasePage Page, cEmailMessage Message, int? EmailLogID)
        {
            return GenerateEmailPreviewScript(uniqueID, Page, Message, EmailLogID, "");
        }
        public static string GenerateEmailPreviewScript(string uniqueID, WebUIBasePage Page, cEmailMessage Message, int? EmailLogID, string WindowIDToRefreshList) 
        {

            // Must be stored before the returned script runs, because the preview page finds the
            // message through the uniqueID in the query string. A later call with the same ID
            // replaces the stored message.
            Page.Session[SESSION_NAME_EMAIL_PREVIEW_MESSAGE + uniqueID] = Message;

            // uniqueID "abc", EmailLogID 5 and WindowIDToRefreshList "w1" give
            // "?uniqueID=abc&EmailLogID=5&WindowIDToRefreshList=w1". With a null log ID the result
            // is just "?uniqueID=abc".
            String sQueryString = "?uniqueID=" + uniqueID;
            if (EmailLogID != null)
            {
                sQueryString = sQueryString + "&EmailLogID=" + EmailLogID;
            }

            // The refresh-window parameter uses the same condition as the log ID, so it only
            // reaches the page when a log ID is given.
            if (EmailLogID != null)
            {
                sQueryString = sQueryString + "&WindowIDToRefreshList=" + WindowIDToRefreshList;
            }

            // Builds the script for a 600 by 400 window that is centered, modal, resizable and
            // scrollable, pointing at the session's e-mail preview page plus the query string
            // above.
            return Page.Window.GetOpenScript("EmailPreview_" + uniqueID,
                                                "|EmailPreviewTitle",
                                                string.Format("{0}{1}",
                                                Page.CurrentSession.Path.HTTP.UI.EmailPreviewFile, sQueryString),
                                         600,
                                         400,
                                         cWindow.eWindowProperties.Center | cWindow.eWindowProperties.Modal | cWindow.eWindowProperties.Resizable | cWindow.eWindowProperties.Scrollable,
                                         cWindow.eWindowNotification.Nothing,
                                         "", false, "");
        }

        #endregion

        #region Send Email

        // Envia e-mail
        public static eEmailSendResult SendEmail(LogTools logTools, DorneTia.DorneTiaDataContext CompanyDatabase, DorneTia.TerminalConfiguration TerminalConfiguration, DorneTia.UserAccount UserAccount, cEmailMessage Message, ValleBex.Company Company)
        {
            // The log row from the full overload is received here and dropped; callers who need it
            // use the overload with the out parameter.
            DorneTia.EmailLog EmailLog;

            return SendEmail(logTools, CompanyDatabase, TerminalConfiguration, UserAccount, Message, Company, out EmailLog);
        }
        public static eEmailSendResult SendEmail(LogTools logTools, DorneTia.DorneTiaDataContext CompanyDatabase, DorneTia.TerminalConfiguration TerminalConfiguration, DorneTia.UserAccount UserAccount, cEmailMessage Message, ValleBex.Company Company, out DorneTia.EmailLog EmailLog)
        {

            // Unpacks the message into the private overload. The cEmailMessage object itself is
            // not updated with the result.
            return SendEmail(logTools, CompanyDatabase, TerminalConfiguration, UserAccount, Message.From, Message.To, Message.CC, Message.BCC, Message.Subject, Message.Body, Message.IsHTML, Message.Attachments, Message.AddToLog, Company, out EmailLog);
        }
        /// <summary>
        /// Core send routine. Order matters: resolve recipients, filter them in test environments,
        /// build attachments, write the log row, send, then update the log row with the result. The
        /// log row is committed before sending, so a crash during SMTP still leaves a row with
        /// SendResult NotDefined.
        /// </summary>
        private static eEmailSendResult SendEmail(LogTools logTools, DorneTia.DorneTiaDataContext CompanyDatabase, DorneTia.TerminalConfiguration TerminalConfiguration, DorneTia.UserAccount UserAccount, string From, string To, string CC, string Bcc, string Subject, string Body, bool IsHTML, cEmailMessageAttachments Attachments, bool AddToLog, ValleBex.Company Company, out DorneTia.EmailLog EmailLog)
        {
            // SMTP stays null unless a configuration row with a non-empty server name exists. Even
            // then, the log row is still written before the IncorrectConfiguration result is
            // returned.
            DorneTia.GeneralConfiguration GeneralConfiguration = null;
            eEmailSendResult Result = eEmailSendResult.NotDefined;
            SmtpClient SMTP = null;

            EmailLog = null;

            // Parameters - SMTP configuration
            GeneralConfiguration = CompanyDatabase.GeneralConfigurations.SingleOrDefault();
            // SingleOrDefault returns null when there is no configuration row and throws when
            // there is more than one.
            if (GeneralConfiguration != null && GeneralConfiguration.EmailSMTPServer.Length > 0)
            {

                SMTP = new SmtpClient(GeneralConfiguration.EmailSMTPServer, (int)GeneralConfiguration.EmailSMTPServerPort);
                // The configured timeout is in seconds, while SmtpClient takes milliseconds, so 30
                // becomes 30000.
                SMTP.Timeout = GeneralConfiguration.EmailServerTimeout * 1000;
                SMTP.EnableSsl = GeneralConfiguration.EmailSMTPEnableSSL;
                if (GeneralConfiguration.EmailSMTPRequiresAuthentication)
                {
                    NetworkCredential Credentials = new NetworkCredential(GeneralConfiguration.EmailSMTPAuthenticationUserName, GeneralConfiguration.EmailSMTPAuthenticationPassword);

                    SMTP.UseDefaultCredentials = false;
                    SMTP.Credentials = Credentials;
                }
                // Configured CC and BCC addresses replace the caller's values rather than being
                // added to them.
                if (!string.IsNullOrEmpty(GeneralConfiguration.EmailCCAddress))
                {
                    CC = GeneralConfiguration.EmailCCAddress;
                }
                if (!string.IsNullOrEmpty(GeneralConfiguration.EmailBCCAddress))
                {
                    Bcc = GeneralConfiguration.EmailBCCAddress;
                }
            }

            // Parameters - application settings
            if (Global.GetConfigAppSettings("EmailTo") != null)
            {
                // App settings are applied after the database settings and override both them and
                // the caller. A caller CC "a", configured CC "b" and app setting "c" give "c". To
                // can only be overridden here.
                To = Global.GetConfigAppSettings("EmailTo");
            }
            if (Global.GetConfigAppSettings("EmailCC") != null)
            {
                CC = Global.GetConfigAppSettings("EmailCC");
            }
            if (Global.GetConfigAppSettings("EmailBCC") != null)
            {
                Bcc = Global.GetConfigAppSettings("EmailBCC");
            }


            // QA and Dev environments - Email must only be sent to internal addresses
            if (Global.IsDevelopment() || Global.IsQA())
            {
                // Each field is tested as a whole string, case-insensitively. A field is cleared
                // only if the internal domain appears nowhere in it, so a list that contains one
                // internal address is kept entirely.
                if (To.HasContent() && To.ToLower().IndexOf("@internal-mail.example") < 0)
                    To = "";
                if (CC.HasContent() && CC.ToLower().IndexOf("@internal-mail.example") < 0)
                    CC = "";
                if (Bcc.HasContent() && Bcc.ToLower().IndexOf("@internal-mail.example") < 0)
                    Bcc = "";

                // When every recipient field has been cleared, the method reports Success without
                // writing a log row or sending. EmailLog then stays null.
                if (!To.HasContent() && !CC.HasContent() && !Bcc.HasContent())
                    return eEmailSendResult.Success;

            }

            // Attachments - Paths are saved in database
            List<Attachment> Attachments2 = new List<Attachment>();
            // Collects a semicolon-separated list of relative folders for disk-file attachments
            // only. Stream and archive attachments leave no entry.
            string PathAttachedFile = "";
            if (Attachments != null && Attachments.HasAny())
            {
                foreach (cEmailMessageAttachment attachment in Attachments.GetAll())
                {
                    // Without a stream or archive ID, the attachment is a disk file under the
                    // company's dynamic content folder for its content type.
                    if (attachment.Stream == null && !attachment.ElectronicDocumentsDigitalArchiveID.HasValue)
                    {
                        string serverFile = PathTools.GetDynamicContentDiskPath(attachment.ContentType, Company.Number, attachment.Filename);
                        string serverSubFolder = PathTools.GetDynamicContentDiskPath(attachment.ContentType, Company.Number, null, attachment.Filename, false);
                        Attachments2.Add(new Attachment(serverFile));
                        if (!string.IsNullOrEmpty(PathAttachedFile)) PathAttachedFile += ";";
                        // Cuts off the root and one separator: root "C:\App" (6 characters) and
                        // folder "C:\App\Content\x" give "Content\x".
                        PathAttachedFile += serverSubFolder.Substring(Global.Path.Disk.Root.Length + 1);
                    }
                    else if (attachment.Stream != null)
                    {
                        // The caller's stream is attached as it is, named by the attachment's
                        // Filename.
                        Attachments2.Add(new Attachment(attachment.Stream, attachment.Filename));
                    }
                    else if (attachment.ElectronicDocumentsDigitalArchiveID.HasValue)
                    {
                        // Single throws if no archive row has this ID. The content is copied into
                        // a MemoryStream and the file name comes from the row.
                        DorneTia.ElectronicDocumentsDigitalArchive electronicDocumentsDigitalArchive = CompanyDatabase.ElectronicDocumentsDigitalArchives.Single(eda => eda.ID == attachment.ElectronicDocumentsDigitalArchiveID);
                        MemoryStream memoryStream = new MemoryStream(electronicDocumentsDigitalArchive.Content.ToArray());
                        Attachments2.Add(new Attachment(memoryStream, electronicDocumentsDigitalArchive.Filename));
                    }

                }
            }

            // Save in log
            if (AddToLog)
            {
                // Built from the addresses left after overrides and environment filtering, so the
                // row records who was actually addressed.
                EmailLog = new DorneTia.EmailLog();
                EmailLog.From = From;
                EmailLog.To = To;
                EmailLog.Subject = Subject;
                EmailLog.Body = Body;
                // Both enums are stored as bytes in the log row.
                EmailLog.MessageType = (byte)(IsHTML ? eEmailMessageType.HTML : eEmailMessageType.Text);
                EmailLog.OSDateTime = DateTime.Now;
                EmailLog.SendResult = (byte)eEmailSendResult.NotDefined;
                if (!string.IsNullOrEmpty(CC))
                    EmailLog.CC = CC;
                if (!string.IsNullOrEmpty(Bcc))
                    EmailLog.BCC = Bcc;
                if (!string.IsNullOrEmpty(PathAttachedFile))
                    EmailLog.PathAttachedFile = PathAttachedFile;
                // The working date, terminal ID and user ID are filled only when both a terminal
                // and a user are given; otherwise the row has none of them.
                if (TerminalConfiguration != null && UserAccount != null)
                {
                    EmailLog.WorkingDate = Global.GetCurrentWorkingDateTime(CompanyDatabase.GeneralConfigurations.First(), TerminalConfiguration, Company);
                    if (TerminalConfiguration != null)
                        EmailLog.TerminalID = TerminalConfiguration.ID;
                    if (UserAccount != null)
                        EmailLog.UserAccountID = UserAccount.ID;
                }
                CompanyDatabase.EmailLogs.InsertOnSubmit(EmailLog);
                // SubmitChanges commits every pending change in this data context, not only the
                // new log row.
                CompanyDatabase.SubmitChanges();
            }

            // Send e-mail message
            if (SMTP != null)
            {
                // MailMessage takes From and To as strings. The CC and Bcc collections below
                // accept comma-separated address lists from a single string.
                MailMessage Message = new MailMessage(From, To, Subject, Body);
                Message.IsBodyHtml = IsHTML;
                if (!string.IsNullOrEmpty(CC))
                {
                    Message.CC.Add(CC);
                }
                if (!string.IsNullOrEmpty(Bcc))
                {
                    Message.Bcc.Add(Bcc);
                }
                foreach (Attachment attachment in Attachments2)
                {
                    Message.Attachments.Add(attachment);
                }

                // Only the SMTP send is guarded. Failures while building attachments or writing
                // the log row propagate to the caller.
                try
                {
                    SMTP.Send(Message);

                    Result = eEmailSendResult.Success;
                }
                catch (Exception exception)
                {
                    // A failed send is turned into an Error result, and the exception text is
                    // logged only when a logTools instance was supplied.
                    Result = eEmailSendResult.Error;
                    if (logTools != null)
                    {
                        logTools.Add(LogTools.eType.EmailSendingError, ResourceTools.DefaultResource.GetString("ErrorSendEmail"), Global.GetFormatedException(exception));
                    }
                }
            }
            else
            {
                // With no usable SMTP server nothing is sent, and the log row, if one was written,
                // is updated with this result.
                Result = eEmailSendResult.IncorrectConfiguration;
            }

            // Update e-mail log
            if (EmailLog != null)
            {
                // Updates the row already tracked by the data context, so this second
                // SubmitChanges replaces the NotDefined placeholder with the final result.
                EmailLog.SendResult = (byte)Result;
                CompanyDatabase.SubmitChanges();
            }

            // End
            return Result;
        }
        #endregion

    }
}
