/*
 * Lets the user delete SAFT export log entries in bulk by date range, export result and export
 * period. The first request fills the filter controls and sets both dates to the current working
 * date. The Confirm button, wired in OnInit, turns the filter values into query criteria, collects
 * the matching log IDs and deletes each one through BFDigitalArchive. If no exception is raised,
 * the parent list is refreshed and this window closes; otherwise the error is logged and a message
 * is shown instead.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Linq;
using Web.WebUserControls;

namespace Web.LanriVik
{
    public partial class ExportSAFTDelete : WebUIBasePage
    {
        /// <summary>
        /// Returns the same option ID as ExportSAFTList, the page that opens this window.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "utilsExportSAFTLog";
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Attached on every request, since event subscriptions are not kept between requests;
            // the Confirm postback needs it to reach wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on each load so a message from an earlier failed Confirm does not stay on
            // the next postback; the click handler runs after Page_Load and can show a new one.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                //SAFT export period
                DateTime applicationDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // The dates are written with ToShortDateString in the current culture, and
                // Convert.ToDateTime in wucButton_OnCommand reads them back under that same
                // culture.
                txtSAFTExportLogFromApplicationDate.Text = applicationDate.ToShortDateString();
                txtSAFTExportLogToApplicationDate.Text = applicationDate.ToShortDateString();

                //SAFT export result
                ddlSAFTExportLogExportResult.Items.Add(new ListItem(Resource.GetString("SAFTExportRemoveExportResultAll"), ""));
                ddlSAFTExportLogExportResult.Items.Add(new ListItem(Resource.GetString("SAFTExportResultAllOk"), ((Byte)DorneTia.SAFTExportLog.eResult.AllOk).ToString()));
                ddlSAFTExportLogExportResult.Items.Add(new ListItem(Resource.GetString("SAFTExportResultErrorCreatingExportDirectory"), ((Byte)DorneTia.SAFTExportLog.eResult.ErrorCreatingExportDirectory).ToString()));
                ddlSAFTExportLogExportResult.Items.Add(new ListItem(Resource.GetString("SAFTExportResultErrorCreatingSAFTFile"), ((Byte)DorneTia.SAFTExportLog.eResult.ErrorCreatingSAFTFile).ToString()));
                ddlSAFTExportLogExportResult.Items.Add(new ListItem(Resource.GetString("SAFTExportResultErrorValidatingAgainstSchema"), ((Byte)DorneTia.SAFTExportLog.eResult.ErrorValidatingAgainstSchema).ToString()));
                ddlSAFTExportLogExportResult.Items.Add(new ListItem(Resource.GetString("SAFTExportResultCanceledByUser"), ((Byte)DorneTia.SAFTExportLog.eResult.CanceledByUser).ToString()));
                ddlSAFTExportLogExportResult.Items.Add(new ListItem(Resource.GetString("SAFTExportResultException"), ((Byte)DorneTia.SAFTExportLog.eResult.Exception).ToString()));
                
                //SAFT export period
                ddlSAFTExportLogExportPeriod.Items.Add(new ListItem(Resource.GetString("SAFTExportRemoveExportPeriodAll"), ""));
                ddlSAFTExportLogExportPeriod.Items.Add(new ListItem(Resource.GetString("SAFTExportPeriodYearly"), ((Byte)DorneTia.SAFTExportLog.ePeriod.Yearly).ToString()));
                ddlSAFTExportLogExportPeriod.Items.Add(new ListItem(Resource.GetString("SAFTExportPeriodMonthly"), ((Byte)DorneTia.SAFTExportLog.ePeriod.Monthly).ToString()));
                ddlSAFTExportLogExportPeriod.Items.Add(new ListItem(Resource.GetString("SAFTExportPeriodDefined"), ((Byte)DorneTia.SAFTExportLog.ePeriod.Defined).ToString()));

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Only Confirm has a server handler; Cancel just gets the window close script.
                wucButtonCancel.OnClick = Window.GetCloseScript();
                txtSAFTExportLogFromApplicationDate.Focus();
            }

            // Outside the IsPostBack check, so Escape closes the window on every render, postbacks
            // included.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                try
                {
                    // An empty selected value, from the first 'all' item, becomes -1, which the
                    // query below treats as no filter on that column; any other value is the
                    // enum's byte value as text, e.g. "3" becomes 3.
                    int tmpRemoveExportResult = !String.IsNullOrEmpty(ddlSAFTExportLogExportResult.SelectedValue) ? Convert.ToInt16(ddlSAFTExportLogExportResult.SelectedValue) : -1;
                    int tmpRemoveExportPeriod = !String.IsNullOrEmpty(ddlSAFTExportLogExportPeriod.SelectedValue) ? Convert.ToInt16(ddlSAFTExportLogExportPeriod.SelectedValue) : -1;
                    // Empty date boxes become MinValue or MaxValue, which the query treats as an
                    // open end of the range; text that does not parse throws and lands in the
                    // catch below.
                    DateTime dtFrom = String.IsNullOrEmpty(txtSAFTExportLogFromApplicationDate.Text) ? DateTime.MinValue : Convert.ToDateTime(txtSAFTExportLogFromApplicationDate.Text);
                    DateTime dtTo = String.IsNullOrEmpty(txtSAFTExportLogToApplicationDate.Text) ? DateTime.MaxValue : Convert.ToDateTime(txtSAFTExportLogToApplicationDate.Text);

                    // The upper bound includes the whole To day because ApplicationDate minus one
                    // day must be earlier than dtTo. With To at midnight of day D, an entry at
                    // 15:00 on D gives 15:00 on D-1 and is kept, while one at midnight of D+1
                    // gives exactly midnight of D and is dropped. Only IDs are selected, and the
                    // query runs when the loop enumerates it.
                    var ids = CompanyDatabase.SAFTExportLogs.Where(el => (dtFrom == DateTime.MinValue || el.ApplicationDate >= dtFrom) &&
                                                                         (dtTo == DateTime.MaxValue || el.ApplicationDate.AddDays(-1) < dtTo) &&
                                                                         (tmpRemoveExportResult < 0 || el.ExportResult == tmpRemoveExportResult) &&
                                                                         (tmpRemoveExportPeriod < 0 || el.ExportPeriod == tmpRemoveExportPeriod))
                                                                   .Select(el => el.ID);

                    BusinessFunctions.BFDigitalArchive digitalArchive = new BusinessFunctions.BFDigitalArchive(CompanyDatabase);

                    // Logs are deleted one at a time; an exception on any ID stops the loop, skips
                    // the refresh below and shows the error message.
                    foreach (int id in ids)
                        digitalArchive.DeleteSAFTExport(CurrentSession.Company.Number, id, true);

                    // Reached only if every delete returned without throwing.
                    Window.RefreshParentListAndCloseCurrentWindow(false);
                }
                catch (Exception ex)
                {
                    // Full exception detail goes to the log, while the user only sees a generic
                    // localized message.
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("SAFTExportLogErrorRemoving"), false);
                }
            }
        }
    }
}
