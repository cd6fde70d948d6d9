/*
 * Shows one event log record read-only and can email it for reporting. BindForm loads the record
 * chosen by PageOperationID into _EventLog on every request, so the send handler can use it on
 * postback. The send button appears only when an SMTP server and a sender address are configured.
 * Sending builds an XML description of the event and saves it to a temporary file as an
 * attachment. It also builds an HTML body and takes the recipient from the software company of the
 * session's certification country. The message is then either previewed or sent, and the result is
 * shown in a message box.
 */
using System;
using System.Linq;
using System.Xml;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
using DorneTia;

namespace Web.LanriVik
{
    public partial class EventLogEdit : WebUIBasePage
    {
        /// <summary>
        /// Set by BindForm; it stays null when there is no id or no matching row, and then the send
        /// handler does nothing.
        /// </summary>
        EventLog _EventLog;

        public override string PageOptionID { get { return "utilsEventLogList"; } }

        protected override void OnInit(EventArgs e)
        {
            wucButtonSendToitBase.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                // Both settings must be non-blank; a missing generalConfiguration also keeps the
                // button hidden.
                Boolean visibleEmail = false;
                if (generalConfiguration != null)
                {
                    visibleEmail = !String.IsNullOrWhiteSpace(generalConfiguration.EmailSMTPServer) && !String.IsNullOrWhiteSpace(generalConfiguration.EmailFromAddress);
                }

                if (visibleEmail)
                {
                    wucButtonSendToitBase.InitButton("SendEmail", "", WebUserControls.wucButton.eType.Orange, WebUserControls.wucButton.eState.Enable);
                }
                else
                {
                    wucButtonSendToitBase.Visible = false;
                }

                wucButtonExit.InitButton("Exit", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonExit.OnClick = Window.GetCloseScript();
                wucButtonExit.Linkbutton.Focus();

                HtmlImage image = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");

                if (image != null)
                {
                    image.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }
            }

            // BindForm runs outside the IsPostBack check because _EventLog is not kept between
            // requests, and the body literal added to the panel must be re-added on each request.
            BindForm();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        void BindForm()
        {
            if (this.PageOperationID != null)
            {
                var tmpEventLogs = from eventLog in CompanyDatabase.EventLogs
                                   where eventLog.ID == this.PageOperationID
                                   select eventLog;

                if (tmpEventLogs.Any())
                {
                    _EventLog = tmpEventLogs.First();

                    lblEventLogOSDateInfo.Text = string.Format("{0}", _EventLog.OSDateTime);
                    // The stored numeric LogType is cast to the enum to obtain its display
                    // designation.
                    lblEventLogTypeInfo.Text = this.LogTools.GetTypeDesignation(Resource, (LogTools.eType)_EventLog.LogType);

                    // Events with no user account leave the user label unchanged.
                    if (_EventLog.UserAccount != null)
                        lblUserInfo.Text = string.Format("{0} - {1}", _EventLog.UserAccount.UserLogin, _EventLog.UserAccount.UserName);

                    lblEventLogSubjectInfo.Text = _EventLog.Subject;

                    if (!String.IsNullOrEmpty(_EventLog.Body))
                        panelEventLogBody.Controls.Add(new LiteralControl(_EventLog.Body));
                }
            }
        }

        void wucButton_OnCommand(String command, String argument)
        {
            if (command == "SendEmail" && this._EventLog != null)
            {
                // The XML content describes the loaded event and is saved per company number; an
                // empty path means no attachment is added further down.
                XmlDocument xmlDocument = EmailTools.GetXMLBodyContent(this, "", _EventLog);
                String tmpXMLDocument = new XMLTools().SaveXMLToTemporaryFile(this, xmlDocument, CurrentSession.Company.Number);
                // The body lists date/time, the type as "number - designation" (for example "2 -
                // Warning"), the subject and then the raw event body.
                String tmpBodyContent = EmailTools.GetCompleteBodyContent(this, string.Format("<b>Event date/time:</b> {0}<br /><b>Event type:</b> {1}<br /><b>Event subject:</b> {2}<br /><br />{3}", _EventLog.OSDateTime, string.Format("{0} - {1}", _EventLog.LogType, this.LogTools.GetTypeDesignation(Resource, (LogTools.eType)_EventLog.LogType)), _EventLog.Subject, _EventLog.Body));

                // The recipient address belongs to the software company for the session's
                // certification country.
                SoftwareCompany softwareCompany = CertificationTools.GetSoftwareCompany(CurrentSession.CompanyCertificationCountry);

                EmailTools.cEmailMessage tmpEmailMessage = new EmailTools.cEmailMessage
                {
                    From = generalConfiguration.EmailFromAddress,
                    To = softwareCompany.EmailAddressTo,
                    Subject = CompanyResource.GetFormatedString("belriToApplicationReportEmailSubject", CurrentSession.ApplicationInfo.Registration.SerialNumber, CurrentSession.ApplicationInfo.Registration.ComercialDesignation),
                    Body = tmpBodyContent,
                    IsHTML = true
                }; 

                if (!String.IsNullOrEmpty(tmpXMLDocument))
                    tmpEmailMessage.Attachments.Add(Path.GetFileName(tmpXMLDocument), PathTools.eContentType.Temporary);

                // With EmailPreview on, the message is shown for review and not sent from here.
                if (generalConfiguration != null && generalConfiguration.EmailPreview)
                    EmailTools.PreviewEmail("EVENT_LOG", this, tmpEmailMessage);
                else
                {
                    // Missing session parts are passed as null; any result other than Success
                    // shows the error message box.
                    if (EmailTools.SendEmail(LogTools, CompanyDatabase, (CurrentSession != null && CurrentSession.TerminalConfiguration != null) ? CurrentSession.TerminalConfiguration : null, (CurrentSession != null && CurrentSession.UserAccount != null) ? CurrentSession.UserAccount : null, tmpEmailMessage, (CurrentSession != null && CurrentSession.Company != null) ? CurrentSession.Company : null) == eEmailSendResult.Success)
                    {
                        MessageBox.Show(this, "EventLogEmailSent", Resource.GetString("EventLogEmailSentMessageTitle"), Resource.GetString("EventLogEmailSentSuccessMessageBody"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, "", false, true);
                    }
                    else
                    {
                        MessageBox.Show(this, "EventLogEmailSent", Resource.GetString("EventLogEmailSentMessageTitle"), Resource.GetString("EventLogEmailSentErrorMessageBody"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error, false, "", false, true);
                    }
                }
            }
        }
    }
}
