using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web
{
    /// <summary>
    /// Demonstration please wait page.
    /// </summary>
    public class DemoMessage : WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel upTimerCountDown;
        protected System.Web.UI.Timer timerCountDown;
        protected Panel panelDemoMessageLimitations;
        protected Panel panelDemoMessageContactInfo;
        protected wucButton wucButtonOk;

        /// <summary>Date and time since the demonstration company creation.</summary>
        private DateTime DemoModeCounterInicialDateTime { get { try { return Convert.ToDateTime(Session["DemoModeCounterInicialDateTime"]); } catch { return DateTime.Now; } } set { Session["DemoModeCounterInicialDateTime"] = value; } }

        /// <summary>Subscribes the OK button's click event.</summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonOk.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);
        }

        /// <summary>Page_Load event handler.
        /// 
        /// Initializes the OK button and shows the demonstration limitations and contact information.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An  <see cref="EventArgs"/> that contains the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonOk.InitButton("OK", "", wucButton.eType.Normal, wucButton.eState.Disable);
                // The countdown starts only on the first load; postbacks caused by the timer keep
                // the original start time.
                DemoModeCounterInicialDateTime = DateTime.Now;
            }
            this.panelDemoMessageLimitations.Controls.Add(new LiteralControl(Resource.GetFormatedString("DemoMessageLimitations", new object[] { 20, 20, 20, 10, 5 })));
            SoftwareCompany CertificationCompany = CertificationTools.GetSoftwareCompany(CurrentSession.CompanyCertificationCountry);
            this.panelDemoMessageContactInfo.Controls.Add(new LiteralControl(Resource.GetFormatedString("DemoMessageContactInfo", new object[] { String.Format("<img src='{0}CompanyContactLogo.png' />", CurrentSession.Style.ImagesPath), String.Format("<a href='{0}' target='_blank'>{0}</a>", CertificationCompany.Website), String.Format("<a href='mailto: {0}'>{0}</a>", CertificationCompany.Email), CertificationCompany.Phone, CertificationCompany.Fax })));
        }

        /// <summary>Event handler for "OnClick" event from wucButton.</summary>
        /// <param name="command">Command.</param>
        /// <param name="argument">Argument.</param>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "OK")
            {
                Window.RefreshMain(false);
            }
        }

        /// <summary>Updates the OK button's countdown and enables it when the countdown ends.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected void timerCountDown_Tick1(object sender, EventArgs e)
        {
            // The button is enabled once seconds + 1 reaches 10, that is, after 9 whole seconds
            // have elapsed.
            const int Seconds = 10;
            TimeSpan time = DateTime.Now.Subtract(DemoModeCounterInicialDateTime);
            double totalMilliseconds = time.TotalSeconds;
            int seconds = (int)totalMilliseconds;
            if ((seconds + 1) >= Seconds)
            {
                timerCountDown.Enabled = false;
                wucButtonOk.Text = Resource.GetFormatedString("ButtonOk");
                wucButtonOk.State = wucButton.eState.Enable;
                // This flag is set only when the countdown finishes.
                CurrentSession.ShowedDemoLimitationsInformation = true;
            }
            else
            {
                // The remaining count is truncated: after 3.4 seconds it shows (6).
                wucButtonOk.Text = String.Format("{0} ({1})", Resource.GetFormatedString("ButtonOk"), (int)(Seconds - totalMilliseconds));
            }
        }
    }
}
