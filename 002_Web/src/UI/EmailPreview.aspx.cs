/*
 * Previews an e-mail message held in session state under EmailPreviewMessage plus the uniqueID
 * query value, and lets the user send it. OnInit reloads the message from session on every
 * request; Page_Load points the FRAMEBody iframe at EmailPreviewMessageBody.aspx with the same
 * uniqueID, because that page writes the body from the same session entry. ShowMessageContent
 * fills the header labels, send result and attachment links. Sending stores the result on the
 * message, writes it back to session, updates the matching EmailLog row when EmailLogID was given,
 * asks another window to refresh its list and re-renders.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Linq;
using DorneTia;

namespace Web.UI
{
    public partial class EmailPreview : WebUIBasePage
    {
        /// <summary>
        /// Stays null when the session has no entry for this uniqueID; Page_Load then closes the
        /// window.
        /// </summary>
        private EmailTools.cEmailMessage Message;
        /// <summary>
        /// Null when EmailLogID is absent or does not convert to an int, since the conversion error
        /// is swallowed.
        /// </summary>
        private int? RelatedEmailLogID;
        private string uniqueID;
        /// <summary>
        /// ID of the window whose list is refreshed after sending; empty means no refresh.
        /// </summary>
        private string WindowIDToRefreshList = "";

        protected override void OnInit(EventArgs e)
        {
            wucButtonSend.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            this.uniqueID = Request.QueryString["uniqueID"];

            // Keys carry the uniqueID suffix, so previews opened with different IDs use separate
            // session entries.
            if (Session["EmailPreviewMessage"+uniqueID] !=null) {
                Message = (EmailTools.cEmailMessage)Session["EmailPreviewMessage"+uniqueID];
            }

            if (Request.QueryString["EmailLogID"] != null)
            {
                try
                {
                    RelatedEmailLogID = Convert.ToInt32(Request.QueryString["EmailLogID"]);
                }
                catch { }
            }

            if (Request.QueryString["WindowIDToRefreshList"] != null)
            {
                this.WindowIDToRefreshList = Request.QueryString["WindowIDToRefreshList"];
            }
            
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //Show body

                string URL = "EmailPreviewMessageBody.aspx?uniqueID=" + HttpUtility.UrlEncode(this.uniqueID);
                // The uniqueID is URL-encoded inside the URL, and the whole URL is then
                // JavaScript-string-encoded because it sits inside a single-quoted script literal.
                string script = "<script type='text/javascript'>document.getElementById('FRAMEBody').src = '" + HttpUtility.JavaScriptStringEncode(URL) + "';</script>";

                // Registered before the null check, so the iframe source is set even when the
                // window is then closed.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "SetIframeSource", script);

                

                if (this.Message == null)
                {
                    Window.Close();
                    return;
                }

                wucButtonSend.InitButton("Send", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The progress image is looked up by ID inside UpdateProgress1 and only set when
                // found, using the style's image path.
                HtmlImage ajaxLoadProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxLoadProgress != null)
                {
                    ajaxLoadProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                ShowMessageContent();
            }
        }

        private void ShowMessageContent()
        {
            lblFromInfo.Text = this.Message.From;
            lblToInfo.Text = this.Message.To;
            lblCCInfo.Text = this.Message.CC;
            lblBccInfo.Text = this.Message.BCC;

            lblSubjectInfo.Text = this.Message.Subject;

            if (this.Message.EmailSendResult != eEmailSendResult.NotDefined)
            {
                // The resource key is built from the enum name, so a Success result reads the
                // EmailSendResultSuccess string.
                lblSendResultInfo.Text = Resource.GetString(string.Format("EmailSendResult{0}", this.Message.EmailSendResult));

                if(this.Message.EmailSendResult == eEmailSendResult.Success)
                {
                    lblSendResultInfo.CssClass = "cFormLabelInfo";
                }
                else
                {
                    lblSendResultInfo.CssClass = "cFormLabelError";
                }

                TRSendResult.Visible = true;
            }
            else
            {
                TRSendResult.Visible = false;
            }

            // Set when any attachment gets no link; at the end it hides the Send button, so a
            // message with a missing file cannot be sent from this page.
            bool bAnyAttachmentFileNotFound = false;

            if (this.Message.Attachments.HasAny())
            {
                int iCount = 0;

                foreach (EmailTools.cEmailMessageAttachment attachment in this.Message.Attachments.GetAll())
                {
                    string sLink = "";
                    long lFileSizeInBytes = 0;

                    #region Digital Archive not used
                    // Without an archive ID the attachment is a file on disk; it gets a temporary
                    // download link and a size only if that file exists.
                    if (!attachment.ElectronicDocumentsDigitalArchiveID.HasValue)
                    {
                        System.IO.FileInfo oAttachment = new System.IO.FileInfo(PathTools.GetDynamicContentDiskPath(attachment.ContentType, CurrentSession.Company.Number, attachment.Filename));
                        if (oAttachment.Exists)
                        {
                            sLink = String.Format("{0}?type={1}&filename={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.Temporary, attachment.Filename);
                            lFileSizeInBytes = oAttachment.Length;
                        }
                    }
                    #endregion // End of Digital Archive not used
                    #region Digital Archive used
                    else
                    {
                        // Single throws when no archive row, or more than one, has this ID, so an
                        // archive attachment is never listed as missing; its link and size come
                        // from the archive row.
                        DorneTia.ElectronicDocumentsDigitalArchive ElectronicDocumentsDigitalArchive = CompanyDatabase.ElectronicDocumentsDigitalArchives.Single(eda => eda.ID == attachment.ElectronicDocumentsDigitalArchiveID);
                        sLink = String.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.ElectronicDocumentsContent, ElectronicDocumentsDigitalArchive.ID);
                        lFileSizeInBytes = ElectronicDocumentsDigitalArchive.ContentSizeInBytes;
                    }
                    #endregion // End of Digital Archive used

                    // iCount counts every attachment, found or not, so a separator precedes each
                    // item except the first.
                    if(iCount > 0)
                    {
                        DIVAttachments.Controls.Add(new LiteralControl(", "));
                    }

                    if (!string.IsNullOrEmpty(sLink))
                    {
                        HtmlAnchor link = new HtmlAnchor();
                        link.HRef = sLink;
                        link.InnerHtml = attachment.Filename;
                        link.Target = "_blank";
                        DIVAttachments.Controls.Add(link);

                        DIVAttachments.Controls.Add(new Label() { CssClass = "cFormLabelInfo", Text = " (" + Global.GetFormatedMemorySize(Resource, lFileSizeInBytes, eMemorySizeUnit.Default) + ")" });
                    }
                    else
                    {
                        // A missing file is listed by name with the not-found text in error style
                        // and marks the message as unsendable.
                        Label label = new Label();
                        label.CssClass = "cFormLabelInfo";
                        label.Text = attachment.Filename;
                        DIVAttachments.Controls.Add(label);
                        DIVAttachments.Controls.Add(new Label() { Text = " (", CssClass = "cFormLabelInfo"});
                        DIVAttachments.Controls.Add(new Label() { Text = Resource.GetString("EmailPreviewAttachmentNotFound"), CssClass="cFormLabelError" });
                        DIVAttachments.Controls.Add(new Label() { Text = ")", CssClass = "cFormLabelInfo" });
                        bAnyAttachmentFileNotFound = true;
                    }
                    iCount++;
                }

                TRAttachments.Visible = true;


                if(bAnyAttachmentFileNotFound)
                {
                    wucButtonSend.Visible = false;
                }
            }
            else
            {
                TRAttachments.Visible = false;
            }

            
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Send")
            {
                SendEMail();
            }
        }

        private void SendEMail()
        {
            // Each session part is passed as null when the session or that part is null; the
            // result is stored on the message itself.
            this.Message.EmailSendResult = EmailTools.SendEmail(this.LogTools, CompanyDatabase, CurrentSession != null && CurrentSession.TerminalConfiguration != null ? CurrentSession.TerminalConfiguration : null, CurrentSession != null && CurrentSession.UserAccount != null ? CurrentSession.UserAccount : null, this.Message, CurrentSession != null && CurrentSession.Company != null ? CurrentSession.Company : null);
            // Writes the message back so later requests, the body frame included, see the new send
            // result.
            Session["EmailPreviewMessage" + uniqueID] = this.Message;

            if (RelatedEmailLogID != null)
            {
                // The log row is looked up by ID and updated only when it exists; a missing row is
                // ignored.
                IQueryable<EmailLog> qLog = CompanyDatabase.EmailLogs.Where(el => el.ID == RelatedEmailLogID);

                if (qLog.Any())
                {
                    EmailLog EmailLog = qLog.First();
                    EmailLog.SendResult = (byte)this.Message.EmailSendResult;
                    CompanyDatabase.SubmitChanges();
                }
            }

            if (!string.IsNullOrEmpty(this.WindowIDToRefreshList))
            {
                // Runs RefreshListKeepPage in the window named by WindowIDToRefreshList.
                Window.ExecuteJavascript(this.WindowIDToRefreshList, "RefreshListKeepPage();", "");
            }
            
            // Both outcomes use the same message box ID and title; only the body text and icon
            // differ.
            if (this.Message.EmailSendResult == eEmailSendResult.Success)
            {
                MessageBox.Show(this, "EmailSent", Resource.GetString("EmailPreviewSentMessageTitle"), Resource.GetString("EmailPreviewSentSuccessMessageBody"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information);
            }
            else
            {
                MessageBox.Show(this, "EmailSent", Resource.GetString("EmailPreviewSentMessageTitle"), Resource.GetString("EmailPreviewSentErrorMessageBody"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error);
            }

            // Re-renders so the send result row shows the new outcome.
            ShowMessageContent();

        }

        
        
    }
}
