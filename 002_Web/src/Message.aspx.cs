/*
 * Shows a message in a popup window, chosen by the query string type; only the DigitalArchive type
 * produces a message, and any other type closes the window. The Utils button opens the digital
 * archive utilities option and closes this window.
 */
namespace Web
{
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Web.WebUserControls;

    public class Message : WebUIBasePage
    {
        private eMessageType messageType;
        private string extraInfo1;

        protected HtmlForm form1;
        protected Panel panelMessage;
        protected wucButton wucButtonClose;
        protected wucButton wucButtonUtils;


        protected override void OnInit(EventArgs e)
        {
            // The Utils handler is attached on every request so that clicks on postback reach
            // wucButton_OnCommand.
            wucButtonUtils.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            base.OnInit(e);

            // A missing or unknown type leaves messageType at the enum's default value.
            Enum.TryParse(Request.QueryString["type"], out messageType);
            this.extraInfo1 = Request.QueryString["extraInfo1"];
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The buttons and the close script are set up only on the first request.
            if (!this.IsPostBack)
            {
                this.BindForm();
                this.wucButtonClose.InitButton("Close", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.wucButtonClose.OnClick = this.Window.GetCloseScript();
                this.wucButtonUtils.InitButton("Utils", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
            }
        }
       
        private void BindForm()
        {
            string resultText = "";

            if (this.messageType == eMessageType.DigitalArchive)
            {
                // extraInfo1 is HTML-encoded before it is formatted into the text, which is then
                // added to the panel as raw markup.
                resultText = this.Resource.GetFormatedString("DigitalArchiveMoreInformationLicensed", System.Web.HttpUtility.HtmlEncode(this.extraInfo1));
            }
            else
            {
                this.Window.Close();
            }

            if (!string.IsNullOrEmpty(resultText))
            {
                this.panelMessage.Controls.Add(new LiteralControl(resultText));
            }
        }

        #region Events

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command== "Utils")
            {
                this.Window.OpenFromMenuID("utilsDigitalArchive", "");
                this.Window.Close();
            }
        }
        #endregion
    }
}
