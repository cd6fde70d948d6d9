/*
 * Changes the working date used for processing. Depending on how BFEndOfDay reports the processing
 * scope, the change applies to the current terminal, the current service zone or all terminals.
 * Access to the utilsChangeWorkingDate menu option is checked on first load, on Confirm and again
 * on the final confirmation. Confirm validates the typed date and asks a yes/no question. Yes
 * posts back through lbConfirmChangeWorkingDate, whose handler stores the date, restarts or
 * removes sessions for the affected scope and logs the change. It then refreshes the session's
 * terminal configuration and reloads the main window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Transactions;
using DorneTia;
using Web.WebUserControls;
using Web.BusinessFunctions;

namespace Web.LanriVik
{
    public class ChangeWorkingDate : WebUIBasePage
    {
        /// <summary>
        /// Created in OnInit from the session's resources, database, terminal, user, company and
        /// the client IP; every later step uses it to find the scope and to apply the change.
        /// </summary>
        private BFEndOfDay BFEndofDay;

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DIVAjaxPanel;
        protected System.Web.UI.HtmlControls.HtmlImage AjaxProgress;
        protected System.Web.UI.WebControls.Label lblWorkingDate;
        protected System.Web.UI.WebControls.TextBox txtWorkingDate;
        protected Web.WebUserControls.wucCalendar wucCalendarWorkingDate;
        protected System.Web.UI.WebControls.CompareValidator cvWorkingDate;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;

        protected System.Web.UI.WebControls.LinkButton lbConfirmChangeWorkingDate;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);

            BFEndofDay = new BFEndOfDay(Resource, CompanyDatabase, CurrentSession.CompanyCertificationCountry, CurrentSession.TerminalConfiguration
                , CurrentSession.UserAccount, CurrentSession.Company, CurrentSession.Path, CurrentSession.ApplicationInfo, Global.GetCurrentIPAddress(Request));
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                // Shows the progress panel in the browser as soon as Confirm is pressed, before
                // the postback returns.
                this.wucButtonConfirm.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";
                this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();
                // The progress image is taken from the images folder of the session's current
                // style.
                this.AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // The date box is filled before the access check, so it holds the current working
                // date even when access is refused.
                this.BindForm();

                // When access is refused, a warning box is shown whose OK action refreshes the
                // main window with the progress panel visible. Page_Load then returns, skipping
                // the tooltip and Escape setup below.
                if (!IsMenuOptionAvailable("utilsChangeWorkingDate"))
                {
                    MessageBox.Show(this, "UtilsChangeWorkingDateNotAccessible", "", Resource.GetString("ChangeWorkingDateNotAccessible"), "", MessageBox.eButtons.OK
                                    , MessageBox.eIcon.Warning, false, Window.GetRefreshMainScript("document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';", false));
                    return;
                }
            }

            // Every scope check on this page uses this order: terminal first, then service zone,
            // otherwise all terminals. The tooltip key names the scope the change will reach.
            if (BFEndofDay.IsProcessingByTerminal())
            {
                lblWorkingDate.ToolTip = "UtilsChangeWorkingDateInCurrentTerminal";
            }
            else if (BFEndofDay.IsProcessingByServiceZone())
            {
                lblWorkingDate.ToolTip = "UtilsChangeWorkingDateInCurrentServiceZone";
            }
            else
            {
                lblWorkingDate.ToolTip = "UtilsChangeWorkingDateInAllTerminals";
            }

            ResourceTools.UpdateTooltip(lblWorkingDate);
		    OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            // Shows only the date part, in the short date format that DateTime.TryParse reads back
            // on Confirm.
            this.txtWorkingDate.Text = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).ToShortDateString();
            txtWorkingDate.Focus();
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // Rechecked here because the first-load check does not guard later postbacks.
            if (!IsMenuOptionAvailable("utilsChangeWorkingDate"))
            {
                return;
            }
            if (command == "Confirm")
            {
                DateTime newWorkingDate;
                // Text that is not a date shows a warning and stops before any confirmation is
                // asked.
                if (!DateTime.TryParse(txtWorkingDate.Text, out newWorkingDate))
                {
                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ChangeWorkingDateInvalidDate"), false);
                    return;
                }

                // Picking the date already in use only shows a warning and changes nothing.
                if (newWorkingDate == Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company))
                {
                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ChangeWorkingDateSelectedCurrentDate"), false);
                    return;
                }

                // The confirmation text matches the scope, using the same terminal, service zone,
                // all-terminals order as the tooltip.
                string message = "";
                if (BFEndofDay.IsProcessingByTerminal())
                {
                    message = Resource.GetFormatedString("UtilsChangeWorkingDateOnCurrentTerminalConfirmation", new object[] { newWorkingDate.ToShortDateString() });
                }
                else if (BFEndofDay.IsProcessingByServiceZone())
                {
                    message = Resource.GetFormatedString("UtilsChangeWorkingDateOnCurrentServiceZoneConfirmation", new object[] { newWorkingDate.ToShortDateString() });
                }
                else
                {
                    message = Resource.GetFormatedString("UtilsChangeWorkingDateOnAllTerminalsConfirmation", new object[] { newWorkingDate.ToShortDateString() });
                }

                // Only the Yes response has an action; it is bound to lbConfirmChangeWorkingDate,
                // so confirming posts back to lbConfirmChangeWorkingDate_Click.
                MessageBox.Show(this, "UtilsChangeWorkingDateConfirmation", "", message, "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false
                                , new List<MessageBox.cResponseAction> { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmChangeWorkingDate as System.Web.UI.WebControls.WebControl) });
            }
        }

        protected void lbConfirmChangeWorkingDate_Click(object sender, EventArgs e)
        {
            // Checked once more because this postback can arrive on its own, apart from the
            // Confirm step.
            if (!IsMenuOptionAvailable("utilsChangeWorkingDate"))
            {
                return;
            }
            // Uses Parse rather than TryParse because the text passed TryParse and the same-date
            // check in wucButton_OnCommand before the confirmation was shown.
            DateTime newWorkingDate = DateTime.Parse(txtWorkingDate.Text);

            //Guardar a nova data pretendida em quer os utilizadores passam a trabalhar
            BFEndofDay.SetCurrentWorkingDate(newWorkingDate);

            //Forçar a que os utilizadores saiam do programa para não poderem processar movimentos em duplicados, só em algumas terminais ou em todas
            if (BFEndofDay.IsProcessingByTerminal())
            {
                // At terminal scope the change is only logged, with the terminal code; no sessions
                // are restarted or removed here.
                LogTools.Add(LogTools.eType.Warning, Resource.GetString("WorkingDateChangeLog"), Resource.GetFormatedString("WorkingDateChangeInTerminalLogSubject", new object[] { CurrentSession.TerminalConfiguration.Code, newWorkingDate.ToShortDateString() }));
            }
            else if (BFEndofDay.IsProcessingByServiceZone())
            {
                // At service zone scope, sessions in the zone are restarted before the change is
                // logged with the zone code.
                BFEndofDay.RestartSessionsFromServiceZone();
                LogTools.Add(LogTools.eType.Warning, Resource.GetString("WorkingDateChangeLog"), Resource.GetFormatedString("WorkingDateChangeInServiceZoneLogSubject", new object[] { CurrentSession.TerminalConfiguration.ServiceZone.Code, newWorkingDate.ToShortDateString() }));
            }
            else
            {
                // At all-terminals scope, the session is removed in every terminal before logging.
                BFEndofDay.RemoveSessionInAllTerminals();
                LogTools.Add(LogTools.eType.Warning, Resource.GetString("WorkingDateChangeLog"), Resource.GetFormatedString("WorkingDateChangeInAllTerminalsLogSubject", new object[] { newWorkingDate.ToShortDateString() }));
            }

            // Reloads the terminal configuration row into the session so it matches the database
            // after the change; if no row matches, the session keeps its current object.
            var TerminalConfigurations = CompanyDatabase.TerminalConfigurations.Where(t => t.ID == CurrentSession.TerminalConfiguration.ID);
            if (TerminalConfigurations.Any())
            {
                CurrentSession.TerminalConfiguration = TerminalConfigurations.First();
            }
            // Both flags are reset so these session checks count as not yet done after the date
            // change.
            CurrentSession.CheckedTaxAuthoritySeriesCommunication = false;
            CurrentSession.CheckedUserTaxAuthorityInfo = false;

            // Reloads the main window and runs the same script that shows the progress panel.
            Window.RefreshMain("document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';", false);
        }
    }
}
