/*
 * Shows messages in a title div and a body div, either from the server during a request
 * (ShowMessage, AddMessage, ClearMessage) or on the client. Page_Load registers two JavaScript
 * functions that fill or clear the same two divs by their ClientIDs, and GetShowMessageScript
 * returns a snippet that callers must emit themselves. When the session is lost, Page_Load returns
 * before registering anything, so ScriptShowValidationMessage and ScriptClearValidationMessage do
 * not exist on that page. Titles are always written as HTML so that an icon image can be prefixed
 * to them.
 */
namespace Web.WebUserControls
{
    using System;

    public class wucMessagePanel : System.Web.UI.UserControl
    {
        /// <summary>
        /// The icon picks the image file prefixed to the title; None adds no image.
        /// </summary>
        public enum eIcon
        {
            None = 0,
            Information,
            Warning,
            Error,
        }

        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl idMessagePanel;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LabelMessageTitleDiv;
        protected System.Web.UI.HtmlControls.HtmlGenericControl LabelMessageDiv;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            WebUIBasePage P = (WebUIBasePage)Page;

            if(P.SessionLost)
            {
                // Returning here also skips the onclick handlers below.
                return;
            }

            //register the scripts to show/hide the panel
            string strWarningImageForValidationMessageDiv = string.Format("<img src='{0}warningSmall.png' align='absmiddle'/>&nbsp;{1}", P.CurrentSession.Style.ImagesPath, P.Resource.GetString("ValidationGeneralTitle"));

            // Doubled braces emit literal JavaScript braces through string.Format. The body text
            // sits inside single quotes and the title inside double quotes, because the title
            // holds an img tag with single-quoted attributes.
            P.ClientScript.RegisterClientScriptBlock(GetType(), "ValidationErrorMessage", string.Format(
              "function ScriptShowValidationMessage(){{" +
              "   ele_body = document.getElementById('{0}');" +
              "   ele_title = document.getElementById('{1}');" +
              "   if (ele_body)" +
              "   {{" +
              "       ele_body.innerHTML = '{2}';" +
              "       ele_title.innerHTML = \"{3}\";" +
              "       ele_title.className ='cMessageTitle ShowComponent';" +
              "   }}" +
              "}};"
              , LabelMessageDiv.ClientID, LabelMessageTitleDiv.ClientID, P.Resource.GetString("ValidationGeneralMessage"), strWarningImageForValidationMessageDiv), true);

            // Only innerHTML is cleared, so the title keeps the className that
            // ScriptShowValidationMessage set.
            P.ClientScript.RegisterClientScriptBlock(GetType(), "ValidationClearErrorMessage", string.Format("function ScriptClearValidationMessage(){{" +
              "   ele_body = document.getElementById('{0}');" +
              "   ele_title = document.getElementById('{1}');" +
              "   if(ele_body)" +
              "   {{" +
              "       ele_body.innerHTML = '';" +
              "       ele_title.innerHTML = '';" +
              "   }}" +
              "}};", LabelMessageDiv.ClientID, LabelMessageTitleDiv.ClientID), true);

            //bring the window to front when the panel is clicked (on the panel's own elements:
            //Mono's UpdatePanel has no Attributes)
            idMessagePanel.Attributes["onclick"] = GetOnClickWindowToFrontScript(P);
            LabelMessageTitleDiv.Attributes["onclick"] = GetOnClickWindowToFrontScript(P);
            LabelMessageDiv.Attributes["onclick"] = GetOnClickWindowToFrontScript(P);
        }
        private string GetOnClickWindowToFrontScript(WebUIBasePage page)
        {
            // If parent.WindowToFront is missing or throws, for example when there is no framing
            // parent, the empty catch keeps the click from raising a script error.
            return string.Format("   try" +
                                "   {{" +
                                "       parent.WindowToFront('{0}');" +
                                "   }}" +
                                "   catch(err)" +
                                "   {{" +
                                "   }}", page.Window.ID);
        }
        /// <summary>
        /// The returned JavaScript is not registered here and always uses the information icon.
        /// Single quotes in the title become double quotes so that the img markup fits inside a
        /// single-quoted JavaScript literal. The message is JavaScript-encoded and assigned to
        /// innerText, so it shows as plain text.
        /// </summary>
        public string GetShowMessageScript(string title, string message)
        {
            string returnScript = "";

            string imageFileName="informationSmall.png";

            title = string.Format("<img src='{0}{1}' align='absmiddle'/>&nbsp;{2}", ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath, imageFileName, title).Replace("'", "\"");

            returnScript = returnScript + " messageTitle=document.getElementById('" + LabelMessageTitleDiv.ClientID + "');  " +
                " messageBody=document.getElementById('" + LabelMessageDiv.ClientID + "'); " +
                "messageTitle.innerHTML ='" + title + "';" +
                 "messageBody.innerText='" + System.Web.HttpUtility.JavaScriptStringEncode(message) + "';  ";

            return returnScript;
        }

        public void ShowMessage(string message)
        {
            // This variant has no title: it clears the title's text and class and sets the body as
            // text, so HTML in the message is encoded and shown literally.
            LabelMessageTitleDiv.Attributes["class"] = "";
            LabelMessageTitleDiv.InnerText = "";
            LabelMessageDiv.InnerText = message;
        }
        public void ShowMessage(string title, string message, bool isHTML=false)
        {
            // A title without an icon argument defaults to the Error icon.
            ShowMessage(wucMessagePanel.eIcon.Error, title, message, isHTML);
        }
        public void ShowMessage(wucMessagePanel.eIcon Icon, string title, string message, bool isHTML=false)
        {
            string imageFileName = "";
            switch(Icon)
            {
            case eIcon.Information:
                imageFileName="informationSmall.png";
                break;
            case eIcon.Warning:
                imageFileName="warningSmall.png";
                break;
            case eIcon.Error:
                imageFileName="errorSmall.png";
                break;
            }

            // For None, or any value the switch does not match, imageFileName stays empty and the
            // title is used unchanged. For example, Warning with the title "Saved" becomes "<img
            // src='{ImagesPath}warningSmall.png' align='absmiddle'/>&nbsp;Saved".
            if(imageFileName.Length > 0)
            {
                title = string.Format("<img src='{0}{1}' align='absmiddle'/>&nbsp;{2}", ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath, imageFileName, title);
            }

            LabelMessageTitleDiv.Attributes["class"] = "cMessageTitle ShowComponent";
            LabelMessageTitleDiv.InnerHtml = title;

            // isHTML chooses between InnerHtml, where markup is rendered, and InnerText, where
            // markup is encoded.
            if(isHTML)
            {
                LabelMessageDiv.InnerHtml = message;
            }
            else
            {
                LabelMessageDiv.InnerText = message;
            }
        }

        public void AddMessage(string message)
        {
            // The text is appended as markup after a "<BR />" separator, so an empty body ends up
            // starting with a line break.
            LabelMessageDiv.InnerHtml += "<BR />" + message;
        }
        public void ClearMessage()
        {
            // Both contents are emptied, but the title's class attribute is left as it was.
            LabelMessageTitleDiv.InnerHtml = "";
            LabelMessageDiv.InnerHtml = "";
        }
    }
}
