/*
 * Writes the preview message body straight into the response for the preview frame, reading the
 * EmailPreviewMessage entry for the uniqueID query value and writing nothing when no entry exists.
 */
using System;

namespace Web.UI
{
    public partial class EmailPreviewMessageBody : WebUIBasePage
    {
        private EmailTools.cEmailMessage Message = null;
        private string uniqueID;

        protected void Page_Load(object sender, EventArgs e)
        {
            uniqueID = Request.QueryString["uniqueID"];

            if (Session["EmailPreviewMessage" + uniqueID] != null)
            {
                Message = (EmailTools.cEmailMessage)Session["EmailPreviewMessage" + uniqueID];
                if (Message.IsHTML)
                {
                    Response.Write(Message.Body);
                }
                else
                {
                    // Plain text is HTML-encoded, and only Environment.NewLine sequences become
                    // line breaks.
                    Response.Write(Server.HtmlEncode(Message.Body).Replace(System.Environment.NewLine, "<br />"));
                }
            }
        }
    }
}
