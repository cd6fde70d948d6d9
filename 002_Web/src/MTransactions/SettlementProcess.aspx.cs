/*
 * Lets the user pick a processing date for settlements and opens the settlement processing list
 * for that date in a new window. On the first request Page_Load sets up the buttons and fills the
 * date with the current working date. It also checks whether a settlement run is already in
 * progress for the session's company; if so, it shows an error and closes the window. The Confirm
 * click goes through wucButton_OnCommand, which reads the date text and passes it on as query
 * values, while Cancel and Escape close the window on the client.
 */
using static Web.BusinessFunctions.BFSettlement;
using Web.WebUserControls;
using static Web.Global;

namespace Web.MTransactions
{
    public class SettlementProcess : WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.Label lblProcessingDate;
        protected System.Web.UI.WebControls.TextBox txtProcessingDate;
        protected wucCalendar wucCalendarProcessingDate;
        protected System.Web.UI.WebControls.CompareValidator cvProcessingDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvProcessingDate;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        public override string PageOptionID
        {
            get
            {
                return "transactionSettlementProcess";
            }
        }

        /// <summary>
        /// Only Confirm gets a server handler; Cancel closes through the client script assigned in
        /// Page_Load.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                BindForm();

                // A non-null result means another run for this company is in progress. Its login,
                // terminal code, start time and progress go into the error text, with progress
                // shown as current/total, so step 3 of 10 shows (3/10).
                cOperationProcessing current = CompanyProcessing.Settlements.GetCurrent(CurrentSession.Company.ID);
                if(current != null)
                {
                    MessageBox.Show(this,
                                    "SettlementProcessingAlreadyInProgress",
                                    "",
                                    $"{Resource.GetFormatedString("SettlementProcessingAlreadyInProgressWithExtraInformation", new object[] { current.UserAccountLogin, current.TerminalConfigurationCode, current.StartDateTime.ToShortDateString() + " " + current.StartDateTime.ToShortTimeString() })} ({current.CurrentOperation}/{current.TotalOperations})",
                                    "",
                                    MessageBox.eButtons.OK,
                                    MessageBox.eIcon.Error,
                                    false,
                                    "",
                                    false,
                                    true,
                                    0,
                                    0);

                    // Returning here skips the Escape-key override below, since the window is
                    // being closed anyway.
                    Window.Close();
                    return;
                }                
            }

            // Runs on postbacks too, not only on the first load.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            // Defaults the date to the working date derived from the general configuration and the
            // session's terminal and company, in short date form; the Confirm handler parses this
            // same text back.
            txtProcessingDate.Text = GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).ToShortDateString();
            txtProcessingDate.Focus();
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                // The text is parsed with Convert.ToDateTime, so it must be in a form the current
                // culture reads as a date.
                System.DateTime date = System.Convert.ToDateTime(txtProcessingDate.Text);

                // The date travels as separate day, month and year numbers rather than as the
                // formatted text; the new window is 920 by 380 and its title shows the date.
                Window.Open("SettlementProcessingList",
                    Resource.GetFormatedString("SettlementProcessingList", new[] { date.ToShortDateString() }),
                    string.Format("{0}SettlementProcessingList.aspx?day={1}&month={2}&year={3}", CurrentSession.Path.HTTP.MTransactions, date.Day, date.Month, date.Year),
                    920,
                    380);
            }

        }
    }
}
