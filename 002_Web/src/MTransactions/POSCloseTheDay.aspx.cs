/*
 * Runs an end-of-day or end-of-month closing for the POS terminal and reports its progress to the
 * browser. On first load it lists the operations BFEndOfDay will run, with a confirm text, and
 * clears any progress left in the session. The start click runs ProcessEndOfDayOrMonth on a new
 * thread; that method starts BFEndOfDay.Process on yet another thread and polls it, writing a
 * cPOSCloseTheDayProgress into the session. Each later render copies that progress into txtResult
 * and txtMessage, and hands over once any reports left for the browser. The session is the only
 * state the worker and the request threads share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Web.MTransactions
{
    public partial class POSCloseTheDay : WebUIBasePage
    {
        /// <summary>
        /// Built per request in OnInit; the worker threads started from the click handler keep
        /// using this same instance.
        /// </summary>
        BusinessFunctions.BFEndOfDay BFEndOfDay;
        /// <summary>
        /// Set only in the start click, so the worker can pass the request to
        /// Global.GetFormatedException; on other requests it stays null.
        /// </summary>
        System.Web.HttpRequest PageRequest;

        /// <summary>
        /// Session keys written by the worker thread and read by Page_PreRender, which links the
        /// two across requests.
        /// </summary>
        public const string SESSION_NAME_CLOSE_THE_DAY_PROGRESS = "POSCloseTheDayProgress";
        public const string SESSION_NAME_CLOSE_THE_DAY_CONTENT_TO_BE_PROCESSED_BY_CLIENT = "POSCloseTheDayContentToBeProcessedByClient";

        protected override void OnInit(EventArgs e)
        {
            // Receives the terminal, user and company from the session and the caller's IP
            // address, so Page_Load and the click handler can use it.
            this.BFEndOfDay = new BusinessFunctions.BFEndOfDay(this.Resource, this.CompanyDatabase, this.CurrentSession.CompanyCertificationCountry, this.CurrentSession.TerminalConfiguration, this.CurrentSession.UserAccount, this.CurrentSession.Company, this.CurrentSession.Path, this.CurrentSession.ApplicationInfo, Global.GetCurrentIPAddress(this.Request));
            this.BFEndOfDay.Page = this;

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.AddCSS(this.CurrentSession.Style.POS);
            this.AddCSS(this.CurrentSession.Style.POSNano);
            this.AddCSS(this.CurrentSession.Style.POSOverlay);

            this.AddJS(this.CurrentSession.Script.POSJQuery);
            this.AddJS(this.CurrentSession.Script.POSJQueryManoscroller);
            this.AddJS(this.CurrentSession.Script.POSOverthrow);
            this.AddJS(this.CurrentSession.Script.POSUtils);


            this.AddCSS(this.CurrentSession.Style.POSModal);
            this.AddJS(this.CurrentSession.Script.POSABModal);

            if (this.CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                // Opacity is a percentage turned into an alpha, e.g. 35 gives 0.35; Replace keeps
                // a dot in cultures that write "0,35", which CSS would not accept.
                this.Page.Header.Controls.Add(new LiteralControl(@"<style type='text/css'>
                            .nano > .pane {
                          background : rgba(0,0,0," + (((double)this.CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarOpacity) / 100d).ToString().Replace(',', '.') + @");
                          width      : " + this.CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarWidth.ToString() + @"px;
                        }
                        .nano > .pane > .slider {
                          background: rgba(0,0,0,.10);
                        }
                    </style>
                        "));
            }

            // On first load only, the operation list is built and both session entries are
            // dropped, so a previous run's progress or reports are not shown again.
            if (!this.IsPostBack)
            {
                System.Text.StringBuilder sbText = new System.Text.StringBuilder();
                string Confirm = "";

                // The same IsProcessingManual test also picks the log title in SaveLog.
                if (this.BFEndOfDay.IsProcessingManual())
                {
                    sbText.AppendFormat("{0}<br /><br />", this.Resource.GetString("UtilsEndOfDayListOperations"));
                    Confirm = this.Resource.GetString("UtilsEndOfDayConfirm");
                }
                else
                {
                    sbText.AppendFormat("{0}<br /><br />", this.Resource.GetString("UtilsEndOfMonthListOperations"));
                    Confirm = this.Resource.GetString("UtilsEndOfMonthConfirm");
                }

                foreach (BusinessFunctions.BFEndOfDay.cOperation Operation in this.BFEndOfDay.ListOperations)
                {
                    sbText.AppendFormat("- {0}<br />", Operation.Description);
                }

                sbText.AppendFormat("<br /><br />{0}<br /><br />", Confirm);
                this.lblInformation.Text = sbText.ToString();

                this.Session.Remove(SESSION_NAME_CLOSE_THE_DAY_PROGRESS);
                this.Session.Remove(SESSION_NAME_CLOSE_THE_DAY_CONTENT_TO_BE_PROCESSED_BY_CLIENT);
            }

            this.form1.Focus();
        }

        protected void lnkStartCloseTheDay_Click(object sender, EventArgs e)
        {
            this.PageRequest = this.Page.Request;

            // The request returns at once; later postbacks, such as lnkRefresh, show the progress
            // through Page_PreRender.
            Global.CallMethodInANewThread(ProcessEndOfDayOrMonth);
        }

        /// <summary>
        /// Written to txtResult as its integer value, e.g. Error becomes "2".
        /// </summary>
        public enum ePOSCloseTheDayStatus
        {
            Running = 0,
            Ended = 1,
            Error = 2,
            ProcessingClientContent = 3
        }
        public class cPOSCloseTheDayProgress
        {
            public Web.MTransactions.POSCloseTheDay.ePOSCloseTheDayStatus Status;
            public string Designation;

            public cPOSCloseTheDayProgress() { }
        }

        /// <summary>
        /// A new object replaces the old one each time, so a reader never sees a status from one
        /// step with the text of another.
        /// </summary>
        void SetProgress(POSCloseTheDay.ePOSCloseTheDayStatus status, string designation)
        {
            this.Session[SESSION_NAME_CLOSE_THE_DAY_PROGRESS] = new POSCloseTheDay.cPOSCloseTheDayProgress()
            {
                Status = status,
                Designation = designation
            };
        }

        void ProcessEndOfDayOrMonth()
        {
            // Process runs on its own thread while this loop copies its current designation into
            // the session every 100 ms until ProgressInfo reports it finished.
            Global.CallMethodInANewThread(BFEndOfDay.Process);

            // With do-while, at least one Running progress is written even when Process finishes
            // before the first check.
            do
            {
                this.SetProgress(POSCloseTheDay.ePOSCloseTheDayStatus.Running, this.BFEndOfDay.GetCurrentProgressDesignation());
                System.Threading.Thread.Sleep(100);
            } while (!this.BFEndOfDay.ProgressInfo.Finished());

            // The terminal configuration is reloaded from the database after processing; if no row
            // has that ID, the session keeps the old one.
            var q = from t in CompanyDatabase.TerminalConfigurations
                    where t.ID == this.CurrentSession.TerminalConfiguration.ID
                    select t;

            if (q.Any())
            {
                this.CurrentSession.TerminalConfiguration = q.First();
            }

            if (this.BFEndOfDay.ProgressInfo.GetType() == BusinessFunctions.BFEndOfDay.eEndOfDayProgressType.FinishedWithSuccess)
            {
                // Messages and refresh scripts are set on the content, and the content is stored
                // before the status becomes ProcessingClientContent, so Page_PreRender finds it as
                // soon as it sees that status.
                if (this.BFEndOfDay.ContentToBeProcessedByClient.HasContent())
                {
                    this.BFEndOfDay.ContentToBeProcessedByClient.SetMessagesAndScripts(this.Resource.GetFormatedString("UtilsEndOfDayOrMonthFinishedWithSuccess", this.BFEndOfDay.GetOperationName()),
                                                                                   this.Resource.GetString("UtilsEndOfDayOrMonthFinishedWithErrorPrintingReports"),
                                                                                   Window.GetRefreshMainScript(),
                                                                                   Window.GetRefreshMainScript());


                    this.Session[SESSION_NAME_CLOSE_THE_DAY_CONTENT_TO_BE_PROCESSED_BY_CLIENT] = this.BFEndOfDay.ContentToBeProcessedByClient;

                    this.SetProgress(POSCloseTheDay.ePOSCloseTheDayStatus.ProcessingClientContent, this.Resource.GetString("UtilsEndOfDayOrMonthPrintingReportsInClient"));


                }
                else
                {
                    // Without client content the run ends here, with the success text naming the
                    // operation.
                    this.SetProgress(POSCloseTheDay.ePOSCloseTheDayStatus.Ended, this.Resource.GetFormatedString("UtilsEndOfDayOrMonthFinishedWithSuccess", this.BFEndOfDay.GetOperationName()));
                }

                // The log is written after the progress, so the browser can see the result before
                // logging completes.
                this.SaveLog(this.BFEndOfDay.ProcessingLog, false);
            }
            else if (this.BFEndOfDay.ProgressInfo.GetType() == BusinessFunctions.BFEndOfDay.eEndOfDayProgressType.FinishedWithError)
            {
                // The flag makes SaveLog note that the log is incomplete; the exception itself is
                // then logged apart as a FatalError with the request details.
                this.SaveLog(this.BFEndOfDay.ProcessingLog, this.BFEndOfDay.LastException != null);

                if (this.BFEndOfDay.LastException != null)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, BFEndOfDay.LastException.Message, Global.GetFormatedException(BFEndOfDay.LastException, PageRequest));
                }

                this.SetProgress(POSCloseTheDay.ePOSCloseTheDayStatus.Error, this.Resource.GetFormatedString("UtilsEndOfDayOrMonthFinishedWithError", this.BFEndOfDay.GetOperationName()));

            }
        }

        void SaveLog(System.Text.StringBuilder sbOperationLog, bool RaisedException)
        {
            // Changes the given builder, BFEndOfDay.ProcessingLog, in place: an empty log gets a
            // nothing-processed line, then any exception note follows after a blank line.
            if (sbOperationLog.Length == 0)
            {
                sbOperationLog.AppendLine(this.Resource.GetString("UtilsEndOfMonthLogNothingProcessed"));
            }

            if (RaisedException)
            {
                sbOperationLog.AppendLine();
                sbOperationLog.AppendLine(this.Resource.GetString("UtilsEndOfMonthLogIncompleteBecauseException"));
            }

            // The entry title depends on IsProcessingManual, as the page text does.
            this.LogTools.Add(LogTools.eType.Information, this.BFEndOfDay.IsProcessingManual() ? this.Resource.GetString("UtilsEndOfDayLogTitle") : this.Resource.GetString("UtilsEndOfMonthLogTitle"), sbOperationLog.ToString());
        }

        /// <summary>
        /// The progress of the closing, as the worker leaves it in the session, goes to the page:
        /// its state and its text; the reports left for the browser to print are handed to it once.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            cPOSCloseTheDayProgress progress = this.Session[SESSION_NAME_CLOSE_THE_DAY_PROGRESS] as cPOSCloseTheDayProgress;
            // With no progress in the session both boxes stay empty; otherwise e.g.
            // ProcessingClientContent gives "3".
            this.txtResult.Text = progress == null ? "" : ((int)progress.Status).ToString();
            this.txtMessage.Text = progress == null ? "" : progress.Designation;

            InternalReports.cContentToBeProcessedByClient content = this.Session[SESSION_NAME_CLOSE_THE_DAY_CONTENT_TO_BE_PROCESSED_BY_CLIENT] as InternalReports.cContentToBeProcessedByClient;
            if (progress != null && progress.Status == ePOSCloseTheDayStatus.ProcessingClientContent && content != null)
            {
                // The entry is removed before processing, so the reports go to the page only once;
                // later renders still show status 3 but repeat nothing.
                this.Session.Remove(SESSION_NAME_CLOSE_THE_DAY_CONTENT_TO_BE_PROCESSED_BY_CLIENT);
                content.Process(this, this.CurrentSession.Path.HTTP.Scripts, "");
            }
        }

        /// <summary>
        /// Has no body: the postback it raises is enough for Page_PreRender to render the latest
        /// progress.
        /// </summary>
        protected void lnkRefresh_Click(object sender, EventArgs e)
        {
        }
    }
}
