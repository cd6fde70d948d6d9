/*
 * Deletes accounting export log entries whose application date falls in a chosen range and whose
 * export result matches a chosen value. It deletes them one ID at a time through BFDigitalArchive,
 * then refreshes the parent list and closes the window. On the first load both dates are preset to
 * the working date and the result filter is preset to NoContent.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DorneTia;

using Web.BusinessFunctions;

namespace Web.LanriVik
{
    public partial class AccountingInterfaceDelete : WebUIBasePage
    {
        public override string PageOptionID { get { return "utilsAccountingInterfaceLog"; } }

        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                DateTime dtApplicationDate = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);
                this.txtFromApplicationDate.Text = dtApplicationDate.ToShortDateString();
                this.txtToApplicationDate.Text = dtApplicationDate.ToShortDateString();

                // The first item carries no value, which the Confirm handler turns into -1, and -1
                // means results are not filtered.
                this.ddlExportResult.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceExportResultAll"), ""));
                this.ddlExportResult.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceExportResultAllOk"), ((byte)eAccountingInterfaceExportResult.AllOk).ToString()));
                this.ddlExportResult.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceExportResultNoContent"), ((byte)eAccountingInterfaceExportResult.NoContent).ToString()));
                this.ddlExportResult.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceExportResultException"), ((byte)eAccountingInterfaceExportResult.Exception).ToString()));
                this.ddlExportResult.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceExportResultCanceled"), ((byte)eAccountingInterfaceExportResult.Canceled).ToString()));

                Global.SetSafeDropdownValue(ref this.ddlExportResult, ((int)eAccountingInterfaceExportResult.NoContent));

                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);

                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                this.txtFromApplicationDate.Focus();
            }

            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                try
                {
                    // A selected value such as "2" is compared with ExportResult as a number.
                    int tmpRemoveExportResult = !string.IsNullOrEmpty(this.ddlExportResult.SelectedValue) ? Convert.ToInt16(this.ddlExportResult.SelectedValue) : -1;
                    // An empty date box becomes MinValue or MaxValue, which the query treats as an
                    // open bound. A date that does not parse throws and ends up in the catch
                    // block.
                    DateTime dtFrom = string.IsNullOrEmpty(this.txtFromApplicationDate.Text) ? DateTime.MinValue : Convert.ToDateTime(this.txtFromApplicationDate.Text);
                    DateTime dtTo = string.IsNullOrEmpty(this.txtToApplicationDate.Text) ? DateTime.MaxValue : Convert.ToDateTime(this.txtToApplicationDate.Text);
                    // The query compares with "before the next day", so entries at any time on the
                    // To day are kept in the range; a To of day 9 matches up to, but not
                    // including, day 10. MaxValue is kept as it is because adding a day to it
                    // would overflow.
                    DateTime dtToNextDay = dtTo == DateTime.MaxValue ? DateTime.MaxValue : dtTo.AddDays(1);

                    BFDigitalArchive BFDigitalArchive = new BFDigitalArchive(this.CompanyDatabase);

                    // Only the IDs are selected here, and each matching entry is then deleted
                    // separately.
                    foreach (int iID in this.CompanyDatabase.AccountingExportLogs
                                                        .Where(ail => (dtFrom == DateTime.MinValue || ail.ApplicationDate >= dtFrom) &&
                                                                      (dtTo == DateTime.MaxValue || ail.ApplicationDate < dtToNextDay) &&
                                                                      (tmpRemoveExportResult < 0 || ail.ExportResult == tmpRemoveExportResult))
                                                        .Select(ail => ail.ID))
                    {
                        BFDigitalArchive.DeleteAccountingExport(iID, true);
                    }

                    // This is reached only when every delete succeeded. Any exception skips the
                    // remaining IDs and leaves the window open with an error message.
                    Window.RefreshParentListAndCloseCurrentWindow(false);
                }
                catch (Exception ex)
                {
                    // The exception is logged as FatalError together with the request details, and
                    // the user sees only a generic removal error.
                    this.LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, this.Request));
                    this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ErrorRemoving"), false);
                }
            }
        }
    }
}
