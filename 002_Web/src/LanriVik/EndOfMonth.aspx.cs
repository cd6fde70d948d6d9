/*
 * Confirms and runs end-of-day or end-of-month processing, which BFEndOfDay carries out. OnInit
 * builds BFEndOfDay and BFServiceZone for every request. On the first load, Page_Load either lists
 * the operations and asks Yes/No, or blocks with an Ok message when manual processing finds open
 * tables. Yes registers the progress box script, keeps the request and starts
 * ProcessEndOfDayOrMonth on a new thread. That method runs BFEndOfDay.Process on yet another
 * thread and polls its progress every 100 ms. When the process finishes, it reloads the session's
 * terminal configuration, reports the outcome in the progress box and writes the processing log.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;

using Web.BusinessFunctions;

using System.Threading;

using DorneTia;

namespace Web.LanriVik
{
    public class EndOfMonth : WebUIBasePage
    {
        /// <summary>
        /// Rebuilt in every OnInit from the current session. The background threads then use this
        /// instance.
        /// </summary>
        private BFEndOfDay BFEndOfDay;
        private BFServiceZone BFServiceZone;

        private System.Web.HttpRequest PageRequest; // Windows in threads are not able to get this.Request, so it becames necessary to send it to the function here

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected System.Web.UI.WebControls.Image imgMessage;
        protected System.Web.UI.WebControls.Label lblInformation;
        protected System.Web.UI.WebControls.Label lblConfirm;
        protected WebUserControls.wucButton wucButtonYes;
        protected WebUserControls.wucButton wucButtonNo;
        protected WebUserControls.wucButton wucButtonOk;

        #region Properties

        public override string PageOptionID
        { get { return "utilsEndOfMonth"; } }

        #endregion

        #region Page Functions

        protected override void OnInit(EventArgs e)
        {
            this.wucButtonYes.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            this.wucButtonNo.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            this.wucButtonOk.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Set up on every init, tied to the "ButtonYes" command used again in the Yes handler.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "ButtonYes");

            BFEndOfDay = new BFEndOfDay(Resource, CompanyDatabase, CurrentSession.CompanyCertificationCountry, CurrentSession.TerminalConfiguration, CurrentSession.UserAccount, CurrentSession.Company, CurrentSession.Path, CurrentSession.ApplicationInfo, Global.GetCurrentIPAddress(Request));
            // Gives the business object this page.
            BFEndOfDay.Page = this;

            BFServiceZone = new BFServiceZone(CompanyDatabase);

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Stays true unless manual processing finds open tables. It alone decides which
                // branch below runs.
                bool processEndOfDayOrMonth = true;
                List<TableRelation> tableRelations = new List<TableRelation>();

                if (BFEndOfDay.IsProcessingManual())
                {
                    int? terminalConfigurationID = null;
                    // Only the manual types other than ManualGeneral pass the current terminal's
                    // ID. ManualGeneral passes null.
                    if (generalConfiguration.EndOfDayType != (byte)eGeneralConfigurationEndOfDayType.ManualGeneral)
                    {
                        terminalConfigurationID = CurrentSession.TerminalConfiguration.ID;
                    }

                    tableRelations = BFEndOfDay.GetOpenTableList(terminalConfigurationID);
                    if (tableRelations.Any())
                    {
                        processEndOfDayOrMonth = false; // Do not allow to process end of day when it is necessary to close tables
                    }
                }

                imgMessage.ImageUrl = string.Format("{0}warning.png", CurrentSession.Style.ImagesPath);

                if (processEndOfDayOrMonth)
                {
                    wucButtonYes.InitButton("ButtonYes");
                    wucButtonNo.InitButton("ButtonNo");
                    wucButtonOk.Visible = false;

                    StringBuilder sbMessage = new StringBuilder();

                    // The same check chooses between end-of-day and end-of-month wording for the
                    // title, header and confirm text.
                    if (BFEndOfDay.IsProcessingManual())
                    {
                        Window.SetTitle(Resource.GetString("MenuUtilsEndOfDay"));
                        sbMessage.AppendFormat("{0}<br /><br />", Resource.GetString("UtilsEndOfDayListOperations"));
                        lblConfirm.Text = Resource.GetString("UtilsEndOfDayConfirm");
                    }
                    else
                    {
                        Window.SetTitle(Resource.GetString("MenuUtilsEndOfMonth"));
                        sbMessage.AppendFormat("{0}<br /><br />", Resource.GetString("UtilsEndOfMonthListOperations"));
                        lblConfirm.Text = Resource.GetString("UtilsEndOfMonthConfirm");
                    }

                    // Each operation BFEndOfDay will run is listed as an HTML bullet line under
                    // the header.
                    foreach (BFEndOfDay.cOperation operation in BFEndOfDay.ListOperations)
                    {
                        sbMessage.AppendFormat("- {0}<br />", operation.Description);
                    }

                    lblInformation.Text = sbMessage.ToString();
                }
                else // Not allowed to process!
                {
                    // Blocked state: a smaller window with only Ok, explaining that tables must be
                    // closed first.
                    Window.Resize(450, 200, false);

                    wucButtonYes.Visible = false;
                    wucButtonNo.Visible = false;
                    wucButtonOk.InitButton("ButtonOk");

                    Window.SetTitle(Resource.GetString("MenuUtilsEndOfDay"));

                    // First cannot fail here. This branch is reached only when GetOpenTableList
                    // returned at least one table.
                    TableRelation tableRelation = tableRelations.First();
                    StringBuilder sbMessage = new StringBuilder();
                    sbMessage.Append(Resource.GetString("EndOfDayOrMonthCanNotBeProcessedWithOpenTablesMessage"));
                    // When table numbers are shared by all service zones, the example names only
                    // the table. Otherwise it also names the table's service zone designation.
                    if (generalConfiguration.TableNumbersSharedInAllServiceZones)
                    {
                        sbMessage.AppendFormat(" ({0}).<br />", string.Format(Resource.GetString("EndOfDayOrMonthCanNotBeProcessedWithOpenTablesMessageTableExample"), tableRelation.TableNumber));
                    }
                    else
                    {
                        sbMessage.AppendFormat(" ({0}).<br />", string.Format(Resource.GetString("EndOfDayOrMonthCanNotBeProcessedWithOpenTablesMessageServiceZoneAndTableExample"), BFServiceZone.GetServiceZoneInfo(tableRelation.ServiceZoneID).Designation, tableRelation.TableNumber));
                    }
                    sbMessage.Append(Resource.GetString("EndOfDayOrMonthCanNotBeProcessedWithOpenTablesCloseTablesMessage"));

                    lblInformation.Text = sbMessage.ToString();
                }
            }

            // Runs on every request. Key bindings follow button visibility: Enter and Space go to
            // Yes and Escape to No, while in the blocked state Ok takes all three keys.
            this.form1.Focus();
            if (wucButtonYes.Visible)
            {
                OverrideFormKeyEnter(wucButtonYes, false);
                OverrideFormKeySpace(wucButtonYes);
            }
            if (wucButtonNo.Visible)
            {
                OverrideFormKeyEscape(wucButtonNo);
            }
            if (wucButtonOk.Visible)
            {
                OverrideFormKeyEnter(wucButtonOk, false);
                OverrideFormKeySpace(wucButtonOk);
                OverrideFormKeyEscape(wucButtonOk);
            }
        }

        #endregion

        #region Events

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "ButtonYes":
                    
                    // Opens the progress box on the client before the work starts. The command is
                    // formatted into the script returned by GetMessageBoxProgressScript.
                    ClientScript.RegisterStartupScript(this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    // Must be captured here, before the thread starts, because the error path
                    // later formats exceptions with it.
                    PageRequest = this.Page.Request;

                    // Processing runs on a new thread, so this postback returns while progress is
                    // pushed to the box.
                    Global.CallMethodInANewThread(new ThreadStart(ProcessEndOfDayOrMonth));
                    break;

                case "ButtonNo":
                    Window.Close();
                    break;

                case "ButtonOk":
                    Window.Close();
                    break;
            }
        }

        private void ProcessEndOfDayOrMonth()
        {
            // Process runs on its own thread while this thread keeps updating the progress box.
            Global.CallMethodInANewThread(new ThreadStart(BFEndOfDay.Process));

            // do-while sends at least one progress update, then repeats every 100 ms with the
            // maximum, current value and step designation until ProgressInfo reports finished.
            do
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, BFEndOfDay.ProgressInfo.GetMaximumValue(), BFEndOfDay.ProgressInfo.GetCurrentValue(), BFEndOfDay.GetCurrentProgressDesignation(), false, false);
                Thread.Sleep(100);
            }
            while (!BFEndOfDay.ProgressInfo.Finished());

            // The terminal configuration is reread through CompanyDatabaseExtraReference. The
            // session copy is replaced only if the row is still found.
            IQueryable<DorneTia.TerminalConfiguration> terminalConfigurations = from t in CompanyDatabaseExtraReference.TerminalConfigurations where t.ID == CurrentSession.TerminalConfiguration.ID select t;
            if (terminalConfigurations.Any())
            {
                // When 'Global', reload needs to be done to update lastMonthArchive in terminal configuration, otherwise the system can not create new documents until restart
                CurrentSession.TerminalConfiguration = terminalConfigurations.First();
            }

            // This GetType is ProgressInfo's own method returning the end-of-day progress type,
            // not object.GetType. If the type is neither success nor error, nothing is reported or
            // logged.
            if (BFEndOfDay.ProgressInfo.GetType() == BFEndOfDay.eEndOfDayProgressType.FinishedWithSuccess)
            {
                // Reset so both tax authority checks run again for this session.
                CurrentSession.CheckedTaxAuthoritySeriesCommunication = false;
                CurrentSession.CheckedUserTaxAuthorityInfo = false;

                // With content left for the client, the progress box hands it over. The success
                // and report-printing-error messages go with it, and both outcomes refresh the
                // main window. Without such content, the box simply ends with the success message.
                if (BFEndOfDay.ContentToBeProcessedByClient.HasContent())
                {
                    BFEndOfDay.ContentToBeProcessedByClient.SetMessagesAndScripts(Resource.GetFormatedString("UtilsEndOfDayOrMonthFinishedWithSuccess", BFEndOfDay.GetOperationName()), Resource.GetString("UtilsEndOfDayOrMonthFinishedWithErrorPrintingReports"), Window.GetRefreshMainScript(), Window.GetRefreshMainScript());
                    ProgressBox.ProcessContentInClient(this.Page, BFEndOfDay.ContentToBeProcessedByClient, Resource.GetString("UtilsEndOfDayOrMonthPrintingReportsInClient"));
                }
                else
                {
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, -1, -1, Resource.GetFormatedString("UtilsEndOfDayOrMonthFinishedWithSuccess", BFEndOfDay.GetOperationName()), false, true, Window.GetRefreshMainScript());
                }

                SaveLog(BFEndOfDay.ProcessingLog, false);
            }
            else if (BFEndOfDay.ProgressInfo.GetType() == BFEndOfDay.eEndOfDayProgressType.FinishedWithError)
            {
                // The log is marked incomplete only when an exception was recorded. The exception
                // itself is then logged as a fatal error, using the request captured at Yes time.
                SaveLog(BFEndOfDay.ProcessingLog, (BFEndOfDay.LastException != null));

                if (BFEndOfDay.LastException != null)
                {
                    LogTools.Add(Web.LogTools.eType.FatalError, BFEndOfDay.LastException.Message, Global.GetFormatedException(BFEndOfDay.LastException, PageRequest));
                }

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetFormatedString("UtilsEndOfDayOrMonthFinishedWithError", BFEndOfDay.GetOperationName()), false, true, Window.GetRefreshMainScript());
            }
        }

        /// <summary>
        /// Changes the builder passed in, here BFEndOfDay.ProcessingLog, before writing it as an
        /// information log entry.
        /// </summary>
        private void SaveLog(StringBuilder sbOperationLog, bool RaisedException)
        {
            // An empty log gets a "nothing processed" line, so the saved entry is never blank.
            if (sbOperationLog.Length == 0)
            {
                sbOperationLog.AppendLine(Resource.GetString("UtilsEndOfMonthLogNothingProcessed"));
            }

            if (RaisedException)
            {
                // A blank line separates the operation lines from the note that processing was cut
                // short.
                sbOperationLog.AppendLine();
                sbOperationLog.AppendLine(Resource.GetString("UtilsEndOfMonthLogIncompleteBecauseException"));
            }

            // The title follows the same manual check used for the window wording: end-of-day when
            // manual, end-of-month otherwise.
            LogTools.Add(Web.LogTools.eType.Information, (BFEndOfDay.IsProcessingManual() ? Resource.GetString("UtilsEndOfDayLogTitle") : Resource.GetString("UtilsEndOfMonthLogTitle")), sbOperationLog.ToString());
        }

        #endregion
    }
}
