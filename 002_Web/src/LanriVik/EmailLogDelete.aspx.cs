/*
 * Lets a user delete email log entries in bulk, picking an optional date range and an optional
 * send result. Page_Load fills the form on the first request: both dates are set to the current
 * working date, and the result list gets an "all" entry plus three send results. Confirm turns
 * those choices into a single filtered query over CompanyDatabase.EmailLogs. It first clears every
 * event log link to the matched rows and saves that, then deletes the rows, refreshes the parent
 * list and closes the window. Any exception is logged and shown in the message panel, and the
 * window stays open.
 */
using System;
using System.Linq;

namespace Web.LanriVik
{
    /// <summary>
    /// Dialog page opened from EmailLogList with the "EmailLogDelete" extra button. It uses the
    /// same page option ID as that list.
    /// </summary>
    public class EmailLogDelete : WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected System.Web.UI.ScriptManager ScriptManager1;

        protected System.Web.UI.WebControls.Label lblEmailLogFromOSDate;
        protected System.Web.UI.WebControls.TextBox txtEmailLogFromOSDate;
        protected WebUserControls.wucCalendar wucCalendar1;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.Label lblEmailLogToOSDate;
        protected System.Web.UI.WebControls.TextBox txtEmailLogToOSDate;
        protected WebUserControls.wucCalendar wucCalendar2;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected System.Web.UI.WebControls.Label lblEmailLogSendResult;
        protected System.Web.UI.WebControls.DropDownList ddlEmailLogSendResult;

        protected WebUserControls.wucButton wucButtonConfirm;
        protected WebUserControls.wucButton wucButtonCancel;
        protected WebUserControls.wucMessagePanel wucMessagePanel1;

        #region Properties

        /// <summary>
        /// Shares "utilsEmailLog" with EmailLogList, so both pages resolve the same page option.
        /// </summary>
        public override string PageOptionID
        { get { return "utilsEmailLog"; } }

        #endregion

        #region Page Functions

        protected override void OnInit(EventArgs e)
        {
            // Only Confirm gets a server handler here. Cancel closes the window with the client
            // script set in Page_Load.
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request, so an error from a failed Confirm shows only until the
            // next postback.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                DateTime OSDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtEmailLogFromOSDate.Text = OSDateTime.ToShortDateString();
                txtEmailLogToOSDate.Text = OSDateTime.ToShortDateString();

                // The "all" entry has an empty value. The Confirm handler reads an empty value as
                // "no send result filter".
                ddlEmailLogSendResult.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("EmailLogRemoveSendResultAll"), ""));
                ddlEmailLogSendResult.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("EmailSendResultSuccess"), ((byte)eEmailSendResult.Success).ToString()));
                ddlEmailLogSendResult.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("EmailSendResultIncorrectConfiguration"), ((byte)eEmailSendResult.IncorrectConfiguration).ToString()));
                ddlEmailLogSendResult.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("EmailSendResultError"), ((byte)eEmailSendResult.Error).ToString()));

                wucButtonConfirm.InitButton("Confirm");
                wucButtonCancel.InitButton("Cancel");

                wucButtonCancel.OnClick = Window.GetCloseScript();

                this.txtEmailLogFromOSDate.Focus();
            }

            // Registered on every request, so Escape closes the window after postbacks as well as
            // on first load.
            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region Events

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                try
                {
                    // Empty selection gives null, meaning any send result. Otherwise the byte
                    // value of the chosen eEmailSendResult is parsed back into a number for
                    // comparison with SendResult.
                    int? tmpRemoveSendResult = string.IsNullOrEmpty(ddlEmailLogSendResult.SelectedValue) ? null : (int?)Convert.ToInt16(ddlEmailLogSendResult.SelectedValue);
                    // An empty From box becomes DateTime.MinValue. The query treats that value as
                    // "no lower bound" instead of comparing against it.
                    DateTime dtFrom = string.IsNullOrEmpty(txtEmailLogFromOSDate.Text) ? DateTime.MinValue : Convert.ToDateTime(txtEmailLogFromOSDate.Text);
                    // An empty To box becomes DateTime.MaxValue and removes the upper bound; the
                    // exclusive bound is computed here, outside the query, because AddDays(1)
                    // would overflow on MaxValue.
                    DateTime dtTo = string.IsNullOrEmpty(txtEmailLogToOSDate.Text) ? DateTime.MaxValue : Convert.ToDateTime(txtEmailLogToOSDate.Text);
                    // Makes the To date inclusive of the whole day. To = 10 March gives an
                    // exclusive bound of 11 March 00:00, so a log at 10 March 23:59 still matches.
                    DateTime dtToExclusive = dtTo == DateTime.MaxValue ? DateTime.MaxValue : dtTo.AddDays(1);

                    // A warning is written to disk before anything is removed. It records the
                    // range and, when one is chosen, the send result number and enum name.
                    if (tmpRemoveSendResult == null)
                    {
                        LogTools.AddToDisk((WebUIBasePage)Page, Web.LogTools.eType.Warning, Resource.GetFormatedString("EmailLogRemoving", dtFrom, dtTo));
                    }
                    else
                    {
                        LogTools.AddToDisk((WebUIBasePage)Page, Web.LogTools.eType.Warning, Resource.GetFormatedString("EmailLogRemovingSpecificSendResult", tmpRemoveSendResult.Value, ((eEmailSendResult)tmpRemoveSendResult.Value).ToString(), dtFrom, dtTo));
                    }

                    // This is a deferred query. It runs once in the foreach below and again when
                    // passed to DeleteAllOnSubmit, so both passes use the same filter.
                    IQueryable<DorneTia.EmailLog> EmailLogsToDelete = from el in CompanyDatabase.EmailLogs
                                                                                    where
                                                                                          (dtFrom == DateTime.MinValue || el.OSDateTime >= dtFrom) &&
                                                                                          (dtTo == DateTime.MaxValue || el.OSDateTime < dtToExclusive) &&
                                                                                          (!tmpRemoveSendResult.HasValue || el.SendResult == tmpRemoveSendResult)
                                                                                    select el;

                    // Sets EmailLogID to null on every event log that points at a matched email
                    // log, so no event log is left referencing a removed row.
                    foreach (DorneTia.EmailLog emailLogToDelete in EmailLogsToDelete)
                    {
                        foreach (DorneTia.EventLog rowEventLog in from el in CompanyDatabase.EventLogs where el.EmailLogID == emailLogToDelete.ID select el)
                        {
                            rowEventLog.EmailLogID = null;
                        }
                    }
                    // Saves the cleared links in a separate submit before the delete is queued.
                    CompanyDatabase.SubmitChanges();

                    CompanyDatabase.EmailLogs.DeleteAllOnSubmit(EmailLogsToDelete);
                    CompanyDatabase.SubmitChanges();

                    // Reached only when both submits succeed. The list that opened this dialog is
                    // refreshed before the window closes.
                    Window.RefreshParentListAndCloseCurrentWindow();
                }
                catch (Exception ex)
                {
                    LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("EmailLogErrorRemoving"));
                }
            }
        }

        #endregion
    }
}
