/*
 * Runs the accounting export for a chosen date range, document type range and content, and reports
 * its progress in a progress box. Confirm asks for confirmation with a Yes/No box whose script is
 * built from lbConfirmExportAccounting's client ID, and that link button's Click handler starts
 * ExportAccountingThread on a new thread. That thread reads the form, builds the BFAccounting
 * options and runs BFAccounting.Export on a second thread. It then polls the shared ProcessingInfo
 * to update the progress box until Export ends, and finishes with a download link or a warning.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Web.BusinessFunctions;

using DorneTia;

namespace Web.LanriVik
{
    public partial class AccountingInterface : WebUIBasePage
    {
        public override string PageOptionID { get { return "utilsAccountingInterfaceExport"; } }

        protected override void OnInit(EventArgs e)
        {
            // The Confirm handler is attached before base.OnInit, so it is in place for every
            // request, postbacks included.
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            // The progress box script is tied to the link button's ID and the "ButtonYes" answer,
            // so it is the Yes answer that goes on to the export.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), this.lbConfirmExportAccounting.ID, "ButtonYes");

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);

                // Cancel only runs the client-side close script, and Escape is overridden to run
                // the same script.
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // deixar as ampulhetas consistentes com o tema    
                HtmlImage img = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (img != null)
                {
                    img.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Item values are the byte values of eAccountingInterfaceExport written as
                // strings, and ExportAccountingThread turns them back with Convert.ToByte.
                this.ddlExportContent.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceExportAll"), ((byte)eAccountingInterfaceExport.All).ToString()));
                this.ddlExportContent.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceExportStocks"), ((byte)eAccountingInterfaceExport.Stocks).ToString()));
                this.ddlExportContent.Items.Add(new ListItem(Resource.GetString("AccountingInterfaceExportSales"), ((byte)eAccountingInterfaceExport.Sales).ToString()));
                Global.SetSafeDropdownValue(ref this.ddlExportContent, ((byte)eAccountingInterfaceExport.All).ToString());

                BindForm();
            }

            // The help lists are registered on every request, not only on the first load.
            this.RegisterTextboxHelp(this.txtDocumentTypeFromCode, this.wucDocumentTypeHelpListFromCode);
            this.RegisterTextboxHelp(this.txtDocumentTypeToCode, this.wucDocumentTypeHelpListToCode);

            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }
        private void BindForm()
        {
            // The default range is the day before the working date; a working date on day N fills
            // both date boxes with day N-1.
            DateTime dtApplicationDate = Global.GetCurrentWorkingDateTime(this.CompanyDatabase.GeneralConfigurations.First(), this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company).AddDays(-1);

            this.txtFromDate.Text = dtApplicationDate.ToShortDateString();
            this.txtToDate.Text = dtApplicationDate.ToShortDateString();

            this.txtDocumentTypeFromCode.Text = "";
            this.txtDocumentTypeToCode.Text = "ZZZ";

            this.txtFromDate.Focus();
        }

        void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                MessageBox.Show(this, "UtilsAccountingInterfaceExport", "", Resource.GetString("UtilsAccountingInterfaceExportConfirmation"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false, ProgressBox.GetMessageBoxProgressScript(this.Page, this.lbConfirmExportAccounting.ClientID), false);
            }
        }

        protected void lbConfirmExportAccounting_Click(object sender, EventArgs e)
        {
            // The click returns as soon as the worker thread is started, and the worker alone
            // drives the progress box from then on.
            Global.CallMethodInANewThread(new ThreadStart(this.ExportAccountingThread));
        }
        private void ExportAccountingThread()
        {
            DateTime dtWorking = Global.GetCurrentWorkingDateTime(this.CompanyDatabase.GeneralConfigurations.First(), this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);

            DateTime dtFrom;
            // If the text is empty or does not parse, dtFrom falls back to the working date.
            if (string.IsNullOrEmpty(this.txtFromDate.Text) || !DateTime.TryParse(this.txtFromDate.Text, out dtFrom))
                dtFrom = dtWorking.Date;

            DateTime dtTo;
            // An empty or malformed text falls back to the working date here too.
            if (string.IsNullOrEmpty(this.txtToDate.Text) || !DateTime.TryParse(this.txtToDate.Text, out dtTo))
                dtTo = dtWorking.Date;

            // A reversed range is swapped rather than rejected, so From day 5 and To day 2 become
            // From day 2 and To day 5.
            if (dtFrom > dtTo)
            {
                DateTime dtTemp = dtFrom;
                dtFrom = dtTo;
                dtTo = dtTemp;
            }

            // The read-only database is chosen by the end date of the range, and Content is the
            // byte value of the selected dropdown item cast back to the enum.
            BFAccounting.cOptions options = new BFAccounting.cOptions()
            {
                CompanyNumber = this.CurrentSession.Company.Number,
                WorkingDateTime = dtWorking,
                UserAccountID = this.CurrentSession.UserAccount.ID,
                TerminalConfigurationID = this.CurrentSession.TerminalConfiguration.ID,
                ProcessingCompanyDatabase = this.GetReadOnlyDatabase(dtTo),

                ApplicationName = Resource.GetString("ApplicationName"),
                SpreadsheetName = Resource.GetString("AccountingInterfaceExportSpreadsheetName"),
                FamilyGroupTypeHandlingShipping = Resource.GetString("AccountingFamilyGroupTypeHandlingShipping"),

                StartDate = dtFrom,
                EndDate = dtTo,
                FromDocumentTypeCode = this.txtDocumentTypeFromCode.Text,
                ToDocumentTypeCode = this.txtDocumentTypeToCode.Text,
                Content = (eAccountingInterfaceExport)Convert.ToByte(this.ddlExportContent.SelectedValue)
            };

            BFAccounting BFAccounting = new BFAccounting(this.CompanyDatabase, options);

            // Export runs on its own thread so that this thread can keep reporting progress while
            // it works.
            Thread threadExportAccounting = Global.CallMethodInANewThread(new ThreadStart(BFAccounting.Export));

            // The loop has no pause and re-checks the status on each pass until the export thread
            // ends.
            while (threadExportAccounting.IsAlive)
            {
                if (BFAccounting.ProcessingInfo.Status == BFAccounting.eProcessingStatus.Processing)
                {
                    ProgressBox.cInfo info = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, BFAccounting.ProcessingInfo.TotalDays, BFAccounting.ProcessingInfo.CurrentDayNumber, Resource.GetFormatedString("AccountingInterfaceExportProgressBoxProcessingDay", BFAccounting.ProcessingInfo.Day), true);
                    // A cancel in the progress box is copied to the shared ProcessingInfo only
                    // once, and it is left to Export to see the flag and stop.
                    if (!BFAccounting.ProcessingInfo.Cancel && info.State == ProgressBox.eStates.Canceled)
                    {
                        BFAccounting.ProcessingInfo.Cancel = true;
                    }
                }
            }

            // Success needs both a created log and an AllOk result; the link points to the
            // download page with the Accounting type and the log ID.
            if (BFAccounting.AccountingExportLog != null && BFAccounting.AccountingExportLog.ExportResult == (byte)eAccountingInterfaceExportResult.AllOk)
            {
                string message = CurrentSession.Path.HTTP.DownloadPage + "?type=" + (byte)eDownloadType.Accounting + "&ID=" + BFAccounting.AccountingExportLog.ID;
                string linkDatagram = "<a href='" + message + "' target='_blank'><img src='" + this.CurrentSession.Style.ImagesPath + "download.png' border='0' />" + BFAccounting.AccountingExportLog.Filename + "</a>";

                ProgressBox.End(this.Page, Resource.GetString("AccountingInterfaceFileExportdSucessfully"), linkDatagram).ShowExtendedAutomatically = true;
            }
            else if (BFAccounting.ProcessingInfo.Status != BFAccounting.eProcessingStatus.Canceled)
            {
                string message = "";

                // A Canceled status gets no closing message at all. A status not listed in this
                // switch leaves the message empty, so the warning is shown with no text.
                switch (BFAccounting.ProcessingInfo.Status)
                {
                    case BFAccounting.eProcessingStatus.CheckDirectories:
                        message = Resource.GetString("AccountingInterfaceExportErrorCreatingDirectory");
                        break;
                    case BFAccounting.eProcessingStatus.WithoutInformationOnSelectedPeriod:
                        message = Resource.GetString("AccountingInterfaceFileExportdWithoutInformationOnSelectedPeriod");
                        break;
                    case BFAccounting.eProcessingStatus.Error:
                        message = BFAccounting.ErrorMessage;
                        break;
                }

                ProgressBox.EndWithWarning(this.Page, message, "", false);
            }
        }
    }
}
