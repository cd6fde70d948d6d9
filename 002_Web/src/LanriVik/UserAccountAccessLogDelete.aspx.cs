/*
 * Deletes user access log entries whose access time falls in a date range the user enters, and
 * writes a warning to the disk log first. On success it refreshes the opener's list and closes the
 * dialog. Page_Load fills in the default range, and the Confirm handler runs the deletion.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Web.UI;

namespace Web.LanriVik
{
    public partial class UserAccountAccessLogDelete : WebUIBasePage
    {
        public override string PageOptionID { get { return "utilsUserAccountAccessLog"; } }

        #region Eventos do Controlo

        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                this.txtAccessLogFromDate.Text = "";
                // The default upper bound is 31 December of the year before the current working
                // date, so only entries from earlier years are selected unless the user changes
                // it. The empty lower bound means no lower limit.
                this.txtAccessLogToDate.Text = new DateTime(Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Year - 1, 12, 31).ToShortDateString();

                this.wucButtonConfirm.InitButton("Confirm");
                this.wucButtonCancel.InitButton("Cancel");
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

                this.txtAccessLogFromDate.Focus();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    try
                    {
                        // Empty boxes become MinValue or MaxValue, which the query treats as no
                        // bound. Text that is not a date throws and ends in the catch block.
                        DateTime dtFrom = string.IsNullOrEmpty(this.txtAccessLogFromDate.Text) ? DateTime.MinValue : Convert.ToDateTime(this.txtAccessLogFromDate.Text);
                        DateTime dtTo = string.IsNullOrEmpty(this.txtAccessLogToDate.Text) ? DateTime.MaxValue : Convert.ToDateTime(this.txtAccessLogToDate.Text);
                        // The end date is inclusive: deleting up to day D removes entries before
                        // midnight at the start of D+1. MaxValue is left as it is because adding a
                        // day to it would overflow.
                        DateTime dtToNextDay = dtTo == DateTime.MaxValue ? DateTime.MaxValue : dtTo.AddDays(1);

                        // The warning is written before the deletion, so it is logged even if the
                        // delete then fails.
                        LogTools.AddToDisk((WebUIBasePage)Page, LogTools.eType.Warning, Resource.GetFormatedString("UserAccountAccessLogRemoving", dtFrom, dtTo));

                        CompanyDatabase.UserAccountAccessLogs.DeleteAllOnSubmit(CompanyDatabase.UserAccountAccessLogs.Where(userAccountAccessLog => (dtFrom == DateTime.MinValue || userAccountAccessLog.AccessDateTime >= dtFrom) && (dtTo == DateTime.MaxValue || userAccountAccessLog.AccessDateTime < dtToNextDay)));
                        CompanyDatabase.SubmitChanges();

                        this.Window.RefreshParentListAndCloseCurrentWindow(false);
                    }
                    catch (Exception ex)
                    {
                        // Any failure is logged and shown in the message panel, and the window
                        // stays open.
                        LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                        this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("UserAccountAccessLogErrorRemoving"));
                    }
                    break;

                default:
                    break;
            }
        }

        #endregion
    }
}
