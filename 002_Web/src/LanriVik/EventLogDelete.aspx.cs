/*
 * Deletes event log records that match an optional log type and an optional date range. On first
 * load both dates default to the current working date, and the type list starts with an All item
 * that has an empty value. Confirm parses the filters and records a warning through AddToDisk
 * describing the removal. It then queues the matching rows with DeleteAllOnSubmit, commits them,
 * and refreshes the parent list and closes the window. Any exception, including a date or type
 * that cannot be parsed, is logged as a fatal error and shown in the message panel.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.LanriVik
{
    public partial class EventLogDelete : WebUIBasePage
    {
        public override string PageOptionID { get { return "utilsEventLog"; } }

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // The working date comes from the general, terminal and company settings, not
                // straight from the server clock.
                DateTime dtSystemDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                //Data
                txtEventLogFromOSDate.Text = dtSystemDate.ToShortDateString();
                txtEventLogToOSDate.Text = dtSystemDate.ToShortDateString();

                this.LogTools.FillWithTypes(Resource, ref ddlEventLogType, new ListItem(Resource.GetString("EventLogTypeDesignationAll"), ""));

                //Botões
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                txtEventLogFromOSDate.Focus();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                try
                {
                    // An empty selection (the All item) becomes -1, and any negative value turns
                    // the type filter off.
                    int tmpLogType = string.IsNullOrEmpty(ddlEventLogType.SelectedValue) ? -1 : Convert.ToInt16(ddlEventLogType.SelectedValue);
                    // MinValue and MaxValue act as markers for an empty bound and make the query
                    // skip that comparison.
                    DateTime dtFrom = string.IsNullOrEmpty(txtEventLogFromOSDate.Text) ? DateTime.MinValue : Convert.ToDateTime(txtEventLogFromOSDate.Text);
                    DateTime dtTo = string.IsNullOrEmpty(txtEventLogToOSDate.Text) ? DateTime.MaxValue : Convert.ToDateTime(txtEventLogToOSDate.Text);
                    // The end date is made inclusive by comparing against the following midnight:
                    // To 10 March keeps rows before 11 March 00:00. MaxValue is not advanced,
                    // because AddDays on it would overflow.
                    DateTime dtToNext = dtTo == DateTime.MaxValue ? dtTo : dtTo.AddDays(1);

                    // The warning is written before any row is removed, and its wording depends on
                    // whether one type or all types are targeted.
                    if (tmpLogType < 0)
                        this.LogTools.AddToDisk(this, LogTools.eType.Warning, Resource.GetFormatedString("EventLogRemovingAll", dtFrom, dtTo));
                    else
                        this.LogTools.AddToDisk(this, LogTools.eType.Warning, Resource.GetFormatedString("EventLogRemovingSpecificType", tmpLogType, ((LogTools.eType)tmpLogType).ToString(), dtFrom, dtTo));

                    CompanyDatabase.EventLogs.DeleteAllOnSubmit(
                        from eventLog in CompanyDatabase.EventLogs
                        where ((tmpLogType < 0 ||  eventLog.LogType == tmpLogType) && 
                            (dtFrom == DateTime.MinValue || eventLog.OSDateTime >= dtFrom) && 
                            (dtTo == DateTime.MaxValue || eventLog.OSDateTime < dtToNext))
                        select eventLog
                    );

                    // Rows are actually deleted only here; if this throws, the catch block reports
                    // the error and the window stays open.
                    CompanyDatabase.SubmitChanges();

                    Window.RefreshParentListAndCloseCurrentWindow(false);

                }
                catch (Exception ex)
                {
                    // The full exception with request details goes to the log, while the user sees
                    // only a generic message.
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("EventLogErrorRemoving"), false);
                }
            }
        }
    }
}
