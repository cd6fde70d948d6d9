using System;
using System.Linq;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Web
{
    public class DatabaseUpgrade : WebUIBasePage
    {
        /// <summary>Session's name of the company number that entered the page of database upgrade.</summary>
        public const string SESSION_NAME_DATABASE_UPGRADE_COMPANY_NUMBER = "DatabaseUpgradeCompanyNumber";

        /// <summary>It's running upgrading thread.</summary>
        private bool Running;
        /// <summary>Any error during the database upgrade or checkup defaults process.</summary>
        private bool ErrorProcessing;
        /// <summary>Last error during the database upgrade process.</summary>
        private Exception LastException;
        /// <summary>Database is empty.</summary>
        private bool IsEmptyDatabase;
        /// <summary>Current step of the upgrading thread.</summary>
        private int CurrentStep, MaximumSteps;
        /// <summary>Current operation of the upgrading thread.</summary>
        private string CurrentOperation;
        /// <summary>Company Designation.</summary>
        private string CompanyDesignation = "";

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ScriptManager ScriptManager1;

        /// <summary>Checks whether the company database is empty and initializes the progress box javascript function.</summary>
        /// <param name="e">An <see cref="EventArgs"/> which contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            // The empty-database check runs before the upgrade, since the upgrade may itself add
            // configuration rows.
            IsEmptyDatabase = !CompanyDatabase.GeneralConfigurations.Any();
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
            base.OnInit(e);
        }

        /// <summary>The Page_Load server event handler on this page registers the progress box script and starts the database upgrade.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An  <see cref="EventArgs"/> which contains the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), "Confirm"), true);
                // Called to save the company designation before the upgrade occurs so that we can use it for any error message!
                CompanyDesignation = CurrentSession.Company.ComercialDesignation;
                // The upgrade runs on its own thread so that the request can return while
                // ShowDatabaseUpgradeProgress pushes progress to the page.
                Global.CallMethodInANewThread(new ThreadStart(ProcessDatabaseUpgrade));
            }
        }

        /// <summary>Process the upgrade defaults of the selection tables.</summary>
        private void ProcessDatabaseUpgrade()
        {
            // Running is set before the progress thread starts, so that thread's loop does not
            // exit at once.
            Running = true;
            ErrorProcessing = false;
            Global.CallMethodInANewThread(new ThreadStart(ShowDatabaseUpgradeProgress));
            DatabaseTools DatabaseTools = new DatabaseTools(CompanyResource, LogTools, CurrentSession.Company, CompanyDatabase);
            DatabaseTools.SetUpgradeProgressionCallBack(new DatabaseTools.UpgradeProgressionDelegate(UpgradeProgressionCallBack));
            DatabaseTools.eCheckVersionAndUpgradeResult Result = DatabaseTools.CheckVersionAndUpgrade(this);
            if (Result == DatabaseTools.eCheckVersionAndUpgradeResult.CouldntDoUpgrade)
            {
                LastException = DatabaseTools.LastException;
                ErrorProcessing = true;
            }
            // Defaults are checked only after an upgrade that actually ran; the UpgradeNotRequired
            // and NotDefined results skip this step.
            if (Result == DatabaseTools.eCheckVersionAndUpgradeResult.UpgradeDoneSucessfully)
            {
                if (!DatabaseTools.CheckDefaults())
                {
                    LastException = DatabaseTools.LastException;
                    ErrorProcessing = true;
                }
            }
            // Update the background work whether done successfully or not!
            new BusinessFunctions.BFCompany(this, Database).UpdateBackgroundWork(CurrentSession.Company.ID, CompanyDatabase);
            // Running is cleared last, so the progress loop reads the final values of
            // ErrorProcessing and LastException.
            Running = false;
        }

        /// <summary>Callback for database's upgrade progression events.
        /// 
        /// This callback is called during the execution of this page. No ASP.Net is available in this method's thread.
        /// </summary>
        /// <param name="CurrentStep">Current step.</param>
        /// <param name="MaximumSteps">Maximum steps of the operation.</param>
        /// <param name="CurrentOperation">Current operation being executed.</param>
        private void UpgradeProgressionCallBack(int CurrentStep, int MaximumSteps, string CurrentOperation)
        {
            // These fields are written here and read by the progress thread with no locking, so
            // the values shown may lag by one poll.
            this.CurrentStep = CurrentStep;
            this.MaximumSteps = MaximumSteps;
            this.CurrentOperation = CurrentOperation;
        }

        /// <summary>Shows the current database upgrade's progress.
        /// 
        /// This method waits for this operation to finish on the separate inicialized thread and waits for each step operation to end.
        /// </summary>
        private void ShowDatabaseUpgradeProgress()
        {
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, MaximumSteps, CurrentStep, Resource.GetString("DatabaseUpgradePreparing"), false, false);
            while (Running)
            {
                // The progress box is refreshed every 100 ms while the upgrade runs.
                Thread.Sleep(100);
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, MaximumSteps, CurrentStep, CurrentOperation, true, false);
            }
            if (ErrorProcessing)
            {
                if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
                {
                    // In SaaS the OK button becomes a retry, which reloads the main window and
                    // starts the upgrade again.
                    ProgressBox.OverrideOKButtonText(Page, Resource.GetString("ButtonRetry"), new Unit(10, UnitType.Pixel));
                }
                ProgressBox.SetInfo(Page, ProgressBox.eStates.EndedWithWarning, -1, -1, Resource.GetFormatedString("DatabaseUpgradeError", CompanyDesignation), (LastException != null ? LastException.Message : ""), false, true, Window.GetRefreshMainScript(false));
            }
            else
            {
                Session[SESSION_NAME_DATABASE_UPGRADE_COMPANY_NUMBER] = CurrentSession.Company.Number; // Set empty database when page ends!
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScript, -1, -1, "", false, true, Window.GetRefreshMainScript(false));
            }
        }
    }
}
