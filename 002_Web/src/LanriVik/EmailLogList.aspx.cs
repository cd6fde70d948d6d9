/*
 * Shows the company's email logs in a wucFileList grid, with columns for attachment, date,
 * recipient, subject and send result. Columns and the optional delete button are configured only
 * on the first request. The row-bound handler is attached on every request and draws an attachment
 * icon for rows that have attachments. List commands come through wucFileList1_ControlCommand.
 * Select previews an email by rebuilding a cEmailMessage from its log row. The delete button opens
 * EmailLogDelete in a modal window.
 */
using System;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.LanriVik
{
    public class EmailLogList : WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected System.Web.UI.ScriptManager ScriptManager1;

        protected WebUserControls.wucFileList wucFileList1;
        protected WebUserControls.wucMessagePanel wucMessagePanel1;

        #region Properties

        public override string PageOptionID
        { get { return "utilsEmailLog"; } }

        #endregion

        #region Page Functions

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Attached after base.OnInit. Every list command, including the extra delete button,
            // arrives through this single handler.
            wucFileList1.OnCommand += new Func<WebUserControls.wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (PageOptionAccess.CanDelete)
                {
                    // The button ID "EmailLogDelete" is the value wucFileList1_ControlCommand
                    // checks before opening the delete dialog. The button appears only for users
                    // with delete access.
                    wucFileList1.AddExtraButton(Resource.GetString("MenuUtilsEmailLogDelete"), "EmailLogDelete", Unit.Pixel(110), 1, WebUserControls.wucFileList.eExtraButtonAlign.Left);
                }

                // Unbound column whose header is the attachment image. Its cells start empty and
                // get the icon in RowDataBound, since the icon depends on either a path or an
                // archive ID.
                WebUserControls.cListField attachedFileField = new WebUserControls.cListField()
                {
                    HeaderText = string.Format("<img src='{0}EmailLogAttachment.png' align='absmiddle' />", CurrentSession.Style.ImagesPath),
                    DataField = "PathAttachedFile", Sortable = false, CellDrawEvent = true, FieldType = typeof(string), Bounded = false, InFilter = false,
                    HAlign = System.Web.UI.WebControls.HorizontalAlign.Center, Width = Unit.Empty
                };

                // The EnumItems map each stored byte of SendResult to its localized label. The
                // column is included in the filter but is not sortable.
                var SendResultField = new WebUserControls.cListField()
                {
                    DataField = "SendResult",
                    HeaderText = Resource.GetString("EmailSendResult"),
                    Sortable = false,
                    FieldType = typeof(byte),
                    InFilter = true,
                    Width = Unit.Pixel(150),
                    Visible = true,
                    EnumItems = new System.Web.UI.WebControls.ListItemCollection()
                    {
                        new System.Web.UI.WebControls.ListItem(Resource.GetString("EmailSendResultNotDefined"), ((byte)eEmailSendResult.NotDefined).ToString()),
                        new System.Web.UI.WebControls.ListItem(Resource.GetString("EmailSendResultSuccess"), ((byte)eEmailSendResult.Success).ToString()),
                        new System.Web.UI.WebControls.ListItem(Resource.GetString("EmailSendResultIncorrectConfiguration"), ((byte)eEmailSendResult.IncorrectConfiguration).ToString()),
                        new System.Web.UI.WebControls.ListItem(Resource.GetString("EmailSendResultError"), ((byte)eEmailSendResult.Error).ToString())
                    }
                };

                wucFileList1.AddField(attachedFileField);
                // Hidden ID column. RowDataBound reads it through DataBinder.Eval to look up each
                // row's email log.
                wucFileList1.AddField(new WebUserControls.cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("OSDateTime", Resource.GetString("EmailLogOSDateTime"), true, Unit.Pixel(130), System.Web.UI.WebControls.HorizontalAlign.Center, "", "", true, typeof(DateTime));
                wucFileList1.AddField("To", Resource.GetString("EmailLogTo"), true, Unit.Pixel(150), System.Web.UI.WebControls.HorizontalAlign.Left, "", "", true, typeof(string));
                wucFileList1.AddField("Subject", Resource.GetString("EmailLogSubject"), true, Unit.Pixel(320), System.Web.UI.WebControls.HorizontalAlign.Left, "", "", true, typeof(string));
                wucFileList1.AddField(SendResultField);

                wucFileList1.InitList("EmailLogs", "OSDateTime", "ID", false, false, PageOptionAccess.CanEdit, null, 10, Unit.Percentage(100));
            }

            // Attached on every request, not only the first, so rows are still drawn with icons
            // after postbacks.
            wucFileList1.OnRowDataBound += RowDataBound;
        }

        #endregion

        #region Events

        private void RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            // One database lookup per bound row. First throws if no email log with that ID exists.
            DorneTia.EmailLog emailLog = (from el in CompanyDatabase.EmailLogs where el.ID == Convert.ToUInt32(DataBinder.Eval(e.Row.DataItem, "ID")) select el).First();
            // A row shows the icon when it has a semicolon-separated attachment path list or a
            // linked archive document.
            if (!string.IsNullOrEmpty(emailLog.PathAttachedFile) || emailLog.ElectronicDocumentsDigitalArchiveID.HasValue)
            {
                e.Row.Cells[1].Text = string.Format("<img src='{0}EmailLogAttachment.png' align='absmiddle' />", CurrentSession.Style.ImagesPath);
            }
        }
        /// <summary>
        /// Returns true for every command.
        /// </summary>
        private bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case WebUserControls.wucFileList.eCommandType.Select:
                    // Previewing needs edit access. Without it, selecting a row does nothing.
                    if (PageOptionAccess.CanEdit)
                    {
                        PreviewEmail(Convert.ToInt32(ItemID));
                    }
                    break;

                case WebUserControls.wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                case WebUserControls.wucFileList.eCommandType.ExtraButton:
                    if (ItemID == "EmailLogDelete" && PageOptionAccess.CanDelete)
                    {
                        // Opens a 350x150 draggable modal window at EmailLogDelete.aspx, carrying
                        // this page's operation URL parameters.
                        Window.Open("EmailLogDelete", "|EmailLogDelete", string.Format("{0}EmailLogDelete.aspx{1}", CurrentSession.Path.HTTP.LanriVik, GetPageOperationURLParameters()), 350, 150, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    }

                    // Runs after any extra button command, whether or not the delete window was
                    // opened.
                    wucFileList1.UpdateFileList();
                    break;

                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }
        /// <summary>
        /// Does nothing when no log row has this ID. Otherwise it previews the stored message
        /// without sending or logging it again.
        /// </summary>
        private void PreviewEmail(int ID)
        {
            IQueryable<DorneTia.EmailLog> emailLogs = from el in CompanyDatabase.EmailLogs where el.ID == ID select el;
            if (emailLogs.Any())
            {
                DorneTia.EmailLog emailLogToPreview = emailLogs.First();

                EmailTools.cEmailMessage emailMessageToPreview = new EmailTools.cEmailMessage
                {
                    From = emailLogToPreview.From,
                    To = emailLogToPreview.To,
                    CC = emailLogToPreview.CC,
                    BCC = emailLogToPreview.BCC,
                    Subject = emailLogToPreview.Subject,
                    Body = emailLogToPreview.Body,
                    IsHTML = emailLogToPreview.MessageType == (byte)eEmailMessageType.HTML,
                    AddToLog = false, // To disable adding it to EmailLog
                    EmailSendResult = (eEmailSendResult)emailLogToPreview.SendResult
                };

                // A path list takes priority. When PathAttachedFile is non-empty, the archive ID
                // is ignored.
                if (!string.IsNullOrEmpty(emailLogToPreview.PathAttachedFile))
                {
                    // Empty pieces are skipped, so "a.pdf;b.pdf;" yields two attachments. Only
                    // each file name is kept, added as temporary content.
                    foreach (string attachedFile in emailLogToPreview.PathAttachedFile.Split(';'))
                    {
                        if (!string.IsNullOrEmpty(attachedFile))
                        {
                            emailMessageToPreview.Attachments.Add(Path.GetFileName(attachedFile), PathTools.eContentType.Temporary);
                        }
                    }
                }
                else if (emailLogToPreview.ElectronicDocumentsDigitalArchiveID.HasValue)
                {
                    // Single throws unless exactly one archive record matches the stored ID.
                    DorneTia.ElectronicDocumentsDigitalArchive edda = CompanyDatabase.ElectronicDocumentsDigitalArchives.Single(eda => eda.ID == emailLogToPreview.ElectronicDocumentsDigitalArchiveID);
                    emailMessageToPreview.Attachments.Add(edda.Filename, emailLogToPreview.ElectronicDocumentsDigitalArchiveID.Value);
                }

                // The preview key "ID_5" for ID 5 ties the preview to this log entry and to the
                // current window's ID.
                EmailTools.PreviewEmail(string.Format("ID_{0}", ID), this, emailMessageToPreview, ID, Window.ID);
            }
        }

        #endregion
    }
}
