/*
 * Runs versioned SQL upgrade scripts against either the main database or a company database, and
 * builds the SQL Server connection strings used to reach them. CheckVersionAndUpgrade reads the
 * stored DatabaseVersion and collects every upgrade script file with a newer version. It runs
 * those files in version order through ExecuteUpgradeScript, then calls each non-skipped script's
 * follow-up method and Upgrade_RunAlwaysInLast, and finally writes the version it reached back to
 * GeneralConfiguration. Scripts are split on GO lines, and marker comments inside them can ignore
 * errors, drop blocking constraints, report progress steps or skip the rest of a file. The
 * constructor used decides the target: it sets either Database or CompanyDatabase and leaves the
 * other null, errors end up in LastException, and progress goes to an optional callback.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Text;
using System.Web;
using Web.WebUserControls;

namespace Web
{
    public partial class DatabaseTools
    {
        /// <summary>
        /// Optional logger; every log call in this class first checks it for null.
        /// </summary>
        private LogTools LogTools = null;
        /// <summary>
        /// Set only by the first constructor. When not null, GetCurrentVersion,
        /// CheckVersionAndUpgrade and the version write all target the main database and its
        /// "Database " scripts.
        /// </summary>
        private ValleBex.ValleBexDataContext Database = null;
        /// <summary>
        /// Set only by the company constructor. It is used as the upgrade target whenever Database
        /// is null.
        /// </summary>
        private DorneTia.DorneTiaDataContext CompanyDatabase = null;

        // Última Exceção validada no metodo: ExecuteUpgradeScript
        public Exception LastException = null;

        /// <summary>
        /// Optional progress callback, set through SetUpgradeProgressionCallBack; each use checks
        /// it for null before calling it.
        /// </summary>
        private DatabaseTools.UpgradeProgressionDelegate UpgradeProgression = null;

        /// <summary>
        /// Texts for log entries and script step descriptions in ExecuteUpgradeScript and
        /// CheckDefaults; CheckVersionAndUpgrade takes its own texts from Page.CompanyResource.
        /// </summary>
        private ResourceTools.cResource Resource = null;
        private ValleBex.Company Company = null;
        private CertificationTools.eCertificationCountry CompanyCertificationCountry;

        #region CONSTRUTORES
        /// <summary>
        /// Main-database instance: CompanyDatabase stays null, so upgrades read and write the main
        /// database's GeneralConfiguration and run scripts named with the "Database " prefix.
        /// </summary>
        public DatabaseTools(ResourceTools.cResource Resource, LogTools LogTools, ValleBex.ValleBexDataContext Database)
        {
            this.Resource = Resource;
            this.LogTools = LogTools;
            this.Database = Database;
        }

        /// <summary>
        /// Company instance: Database stays null, so upgrades use the company connection string and
        /// scripts named with the "CompanyDatabase " prefix.
        /// </summary>
        public DatabaseTools(ResourceTools.cResource Resource, LogTools LogTools, ValleBex.Company Company, DorneTia.DorneTiaDataContext CompanyDatabase)
        {
            this.Resource = Resource;
            this.LogTools = LogTools;
            this.CompanyDatabase = CompanyDatabase;
            this.Company = Company;
        }
        #endregion

        #region CALLBACKS
        /// <summary>
        /// Must be called before CheckVersionAndUpgrade or CheckDefaults for their progress to be
        /// reported; passing null turns reporting off.
        /// </summary>
        public void SetUpgradeProgressionCallBack(DatabaseTools.UpgradeProgressionDelegate upgradeProgression)
        {
            UpgradeProgression = upgradeProgression;
        }
        #endregion

        #region PUBLIC
        /// <summary>
        /// Upgrade file names are prefix plus version, so "Database 2.5.1.sql" yields the version
        /// "2.5.1" once the prefix is cut and the rest trimmed.
        /// </summary>
        private const string DATABASE_UPGRADE_SCRIPT_FILENAME_PREFIX = "Database ";
        private const string COMPANYDATABASE_UPGRADE_SCRIPT_FILENAME_PREFIX = "CompanyDatabase ";
        /// <summary>
        /// Markers must equal a whole trimmed line, with matching case. IGNORE ERROR lasts only
        /// until the next GO, where it is reset.
        /// </summary>
        private const string SCRIPT_COMMAND_IGNORE_ERROR = "-- [IGNORE ERROR]";
        /// <summary>
        /// The enable and disable markers last across GO batches until the other one is met.
        /// </summary>
        private const string SCRIPT_COMMAND_ENABLE_CATCH_CONSTRAINT_ERROR = "-- [ENABLE CATCH CONSTRAINT ERROR]";
        private const string SCRIPT_COMMAND_DISABLE_CATCH_CONSTRAINT_ERROR = "-- [DISABLE CATCH CONSTRAINT ERROR]";
        /// <summary>
        /// Step lines look like "-- [STEP ResourceName]" or "-- [STEP ResourceName|arg1|arg2]", and
        /// each one moves the script's progress forward by one.
        /// </summary>
        private const string SCRIPT_COMMAND_STEP_START = "-- [STEP";
        /// <summary>
        /// Compared after trimming and upper-casing, so "go" and " Go " also end a batch.
        /// </summary>
        private const string SCRIPT_COMMAND_GO = "GO";
        /// <summary>
        /// Any other line that starts with "-- " after trimming is dropped and never sent to SQL.
        /// Every marker above also starts this way, so markers never reach a batch.
        /// </summary>
        private const string SCRIPT_COMMAND_REMARK = "-- ";
        /// <summary>
        /// Form: "-- [SKIPIFEXISTS(Table)]" or "-- [SKIPIFEXISTS(Table,Field)]"; the parentheses
        /// and the closing bracket are removed before the arguments are split on commas.
        /// </summary>
        private const string SCRIPT_COMMAND_SKIPIFEXISTS_START = "-- [SKIPIFEXISTS";
        /// <summary>
        /// The constraint name is taken from between the quote after this prefix and the next quote
        /// in the SQL error message.
        /// </summary>
        private const string CONSTRAINT_ERROR_MESSAGE_PREFIX = "The object '";
        private const string CONSTRAINT_ERROR_MESSAGE_NAME_SUFFIX = "'";
        private const string CONSTRAINT_ERROR_ALTER_TABLE = "ALTER TABLE";
        private const string CONSTRAINT_ERROR_ALTER_COLUMN = "ALTER COLUMN";
        private const string CONSTRAINT_ERROR_DROP_COLUMN = "DROP COLUMN";
        /// <summary>
        /// {0} receives the table name and {1} the constraint name.
        /// </summary>
        private const string CONSTRAINT_ERROR_DROP_COMMAND = "ALTER TABLE {0} DROP CONSTRAINT {1}";


        /// <summary>
        /// True when the stored version compares lower than ApplicationVersion.
        /// </summary>
        public bool RequiresUpgrade(ValleBex.Company Company, string ApplicationVersion)
        {
            return Global.CompareVersions(GetCurrentVersion(Company), ApplicationVersion) < 0;
        }

        /// <summary>
        /// Reads DatabaseVersion from the first row of GeneralConfiguration. The Company argument
        /// is used only when Database is null. SQLGetString itself returns "" on a failed read or a
        /// NULL value, so "0.0" remains only when building the connection string throws.
        /// </summary>
        private string GetCurrentVersion(ValleBex.Company Company)
        {
            string CurrentVersion = "0.0";

            try
            {
                if (Database != null)
                    CurrentVersion = SQLGetString(GetDatabaseConnectionString(), "GeneralConfiguration", "DatabaseVersion");
                else
                    CurrentVersion = SQLGetString(GetCompanyDatabaseConnectionString(Company), "GeneralConfiguration", "DatabaseVersion");
            }
            catch { }

            return CurrentVersion;
        }

        /// <summary>
        /// Upgrades only when the stored version is lower than the application's formatted version,
        /// and returns UpgradeNotRequired, UpgradeDoneSucessfully or CouldntDoUpgrade. Example:
        /// stored 2.3, application 2.5, files for 2.4 and 2.5: both scripts run, their follow-ups
        /// run, VersionReached becomes 2.5, the stored version is written as 2.5 and the result is
        /// success.
        /// </summary>
        public eCheckVersionAndUpgradeResult CheckVersionAndUpgrade(WebUIBaseDefinitions Page)
        {
            eCheckVersionAndUpgradeResult Result = eCheckVersionAndUpgradeResult.NotDefined;
            int CurrentStep = 0;
            int StepsCount = 1;

            // First report is step 0 of 1, before the number of scripts is known.
            if (UpgradeProgression != null) UpgradeProgression(CurrentStep, StepsCount, Page.CompanyResource.GetString("DatabaseUpgradeStepCheckingVersions"));

            string DatabaseUpgradeScriptFilenamePrefix;
            DataContext DataContext;
            // Starts as the stored version and changes only when a newer version is written, or
            // when the configuration table is empty.
            string FinalVersion = GetCurrentVersion(Page.CurrentSession.Company);
            // Stays "0.0" if any script fails, because it is set only in the follow-up pass.
            string VersionReached = "0.0";

            // The chosen context and file prefix must match, since scripts for one database are
            // run through that database's context.
            if (Database != null)
            {
                DataContext = Database;
                DatabaseUpgradeScriptFilenamePrefix = DATABASE_UPGRADE_SCRIPT_FILENAME_PREFIX;
            }
            else
            {
                DataContext = CompanyDatabase;
                DatabaseUpgradeScriptFilenamePrefix = COMPANYDATABASE_UPGRADE_SCRIPT_FILENAME_PREFIX;
            }

            if (Global.CompareVersions(FinalVersion, Page.CurrentSession.ApplicationInfo.FormattedVersion) < 0)
            {
                try
                {
                    // Preparar os Scripts de actualização necessários.
                    if (UpgradeProgression != null) UpgradeProgression(CurrentStep, StepsCount, Page.CompanyResource.GetString("DatabaseUpgradeStepCheckingAvailableScripts"));

                    List<cUpgradeMethod> Methods = new List<cUpgradeMethod>();

                    // Only .sql files in the upgrade folder that carry the matching prefix are
                    // considered. A file is kept when its version is newer than the stored one;
                    // there is no upper bound against the application version.
                    foreach (FileInfo ScriptFile in new DirectoryInfo(Global.Path.Disk.DatabaseScripts.Upgrade).GetFiles(string.Format("{0}*.sql", DatabaseUpgradeScriptFilenamePrefix)))
                    {
                        // For example "CompanyDatabase 3.1.2.sql" gives "3.1.2".
                        string FileVersion = Path.GetFileNameWithoutExtension(ScriptFile.FullName).Substring(DatabaseUpgradeScriptFilenamePrefix.Length).Trim();

                        if (Global.CompareVersions(FinalVersion, FileVersion) < 0)
                            Methods.Add(new cUpgradeMethod(FileVersion, Path.GetFileName(ScriptFile.FullName)));
                    }

                    //verificar se existe alguma actualizacão a realizar
                    if (Methods.Any())
                    {
                        StringBuilder LogBody = new StringBuilder();

                        // Sorts by each entry's VersionMajor, VersionMinor and VersionBuild parts.
                        // The query is deferred and runs again for Count and for each loop, but
                        // over the same objects. Because um.Skip is passed by out from a foreach
                        // variable, cUpgradeMethod is a reference type, so the Skip flags set in
                        // the first loop are seen in the second.
                        var UpgradeMethodsOrdened = from um in Methods orderby um.VersionMajor, um.VersionMinor, um.VersionBuild select um;

                        CurrentStep = 0;
                        StepsCount = UpgradeMethodsOrdened.Count();

                        // First pass: every script runs in version order. The first failure throws
                        // LastException into the catch below, so later scripts, all follow-up
                        // methods and Upgrade_RunAlwaysInLast are not run.
                        foreach (var um in UpgradeMethodsOrdened)
                        {
                            if (UpgradeProgression != null) UpgradeProgression(CurrentStep++, StepsCount, Page.CompanyResource.GetFormatedString("DatabaseUpgradeStepUpdatingToVersion", um.Version));

                            LogBody.AppendFormat("{0}<br>", Page.CompanyResource.GetFormatedString("UpgradeVersionInfo", um.Version));

                            if (ExecuteUpgradeScript(DataContext, um.ScriptFilename, Page.CompanyResource.GetFormatedString("DatabaseUpgradeStepUpdatingToVersion", um.Version), out um.Skip) == false)
                                throw LastException;
                        }


                        // Second pass runs only after all scripts have succeeded. Skipped scripts
                        // get neither a progress step nor their follow-up method, but
                        // VersionReached still moves past them.
                        CurrentStep = 0;
                        StepsCount = UpgradeMethodsOrdened.Count();

                        foreach (var um in UpgradeMethodsOrdened)
                        {
                            if (!um.Skip)
                            {
                                if (UpgradeProgression != null) UpgradeProgression(CurrentStep++, StepsCount, Page.CompanyResource.GetString("DatabaseUpgradeStepFinalizing"));

                                // Nothing is invoked when MethodInfo is null. The method is called
                                // on this instance with the entry and the company resource as
                                // arguments. If it throws, the catch below records the error, and
                                // VersionReached keeps the last version whose follow-up finished.
                                um.MethodInfo?.Invoke(this, new object[] { um, Page.CompanyResource });
                            }

                            VersionReached = um.Version;
                        }

                        // The log entry lists every applied version and is written only after all
                        // follow-up methods have run.
                        if (LogTools != null)
                            LogTools.Add(LogTools.eType.UpgradeInformation, Page.CompanyResource.GetString("ApplicationUpgraded"), LogBody.ToString());
                    }

                    //Por defeito irá correr sempre a a última alteração
                    Upgrade_RunAlwaysInLast(Page.CompanyResource);

                    // Reached only when everything, including Upgrade_RunAlwaysInLast, succeeded.
                    // This happens even with no script files: stored 2.3 and application 2.4 with
                    // no scripts still record 2.4.
                    VersionReached = Page.CurrentSession.ApplicationInfo.FormattedVersion;
                }
                catch (Exception e)
                {
                    // The error is kept for the caller, and the code goes on to record whatever
                    // version was reached.
                    LastException = e;
                }

                // Progress is shown as full before the stored version is written.
                if (UpgradeProgression != null)
                    UpgradeProgression(StepsCount, StepsCount, Page.CompanyResource.GetString("DatabaseUpgradeStepUpdatingDatabaseVersion"));

                // Actualizar versão da base de dados.
                if (Database != null)
                {
                    // With configuration rows present, the version is written only when it moves
                    // forward. With an empty table nothing is written, but FinalVersion still
                    // takes VersionReached.
                    if (Database.GeneralConfigurations.Any())
                    {
                        // Reads the stored value again rather than reusing FinalVersion.
                        if (Global.CompareVersions(SQLGetString(GetDatabaseConnectionString(), "GeneralConfiguration", "DatabaseVersion"), VersionReached) < 0)
                        {
                            // SQLUpdateString sets the column on every row of
                            // GeneralConfiguration.
                            SQLUpdateString(GetDatabaseConnectionString(), "GeneralConfiguration", "DatabaseVersion", VersionReached);
                            FinalVersion = VersionReached;
                        }
                    }
                    else
                        FinalVersion = VersionReached;
                }
                else if (CompanyDatabase != null)
                {
                    if (CompanyDatabase.GeneralConfigurations.Any())
                    {
                        if (Global.CompareVersions(SQLGetString(GetCompanyDatabaseConnectionString(Page.CurrentSession.Company), "GeneralConfiguration", "DatabaseVersion"), VersionReached) < 0)
                        {
                            SQLUpdateString(GetCompanyDatabaseConnectionString(Page.CurrentSession.Company), "GeneralConfiguration", "DatabaseVersion", VersionReached);
                            FinalVersion = VersionReached;
                        }
                    }
                    else
                        FinalVersion = VersionReached;
                }

                // An exact string match against the application version decides success, so a
                // partial upgrade such as reaching 2.4 of 2.5 reports CouldntDoUpgrade.
                if (FinalVersion != Page.CurrentSession.ApplicationInfo.FormattedVersion)
                    Result = eCheckVersionAndUpgradeResult.CouldntDoUpgrade;
                else
                    Result = eCheckVersionAndUpgradeResult.UpgradeDoneSucessfully;
            }
            else
                Result = eCheckVersionAndUpgradeResult.UpgradeNotRequired;

            // Sent on every path, including when no upgrade was needed.
            if (UpgradeProgression != null) UpgradeProgression(StepsCount, StepsCount, Page.CompanyResource.GetString("DatabaseUpgradeStepFinished"));

            return Result;
        }


        /// <summary>
        /// Executa o script de actualização e valida a execução.
        /// </summary>
        /// <param name="DatabaseContext">Contexto da Base de Dados onde vamos executar o Script.</param>
        /// <param name="ScriptName">Nome do script apenas.</param>
        /// <param name="ProgressDefaultMessage">Mensagem por defeito para a progresso (opcional).</param>
        /// <param name="skipped">Indica se o script foi ignorado por já existirem as tabelas ou campos indicados.</param>
        /// <returns>Verdadeiro ou Falso caso tenha decorrido tudo bem ou mal.</returns>
        private bool ExecuteUpgradeScript(DataContext DatabaseContext, string ScriptName, string ProgressDefaultMessage, out bool skipped)
        {
            // Set to true only when a SKIPIFEXISTS marker finds its table, or its table and field.
            skipped = false;
            bool Result = true;
            // IGNORE ERROR state for the current batch.
            bool SkipErrors = false;
            // Constraint-catch state, which lasts across batches until it is disabled.
            bool EnableErrorConstraintCatch = false;

            // Turns the message into a format whose {0} later receives each step description. The
            // doubled braces keep a literal "{0}" after this Format, so "Updating to 2.5" becomes
            // "Updating to 2.5<br />{0}".
            if (!string.IsNullOrEmpty(ProgressDefaultMessage))
                ProgressDefaultMessage = string.Format("{0}<br />{{0}}", ProgressDefaultMessage);
            else
                ProgressDefaultMessage = "{0}";

            // Plain concatenation, so the configured upgrade folder must end with a path
            // separator.
            string FullScriptFilename = string.Format("{0}{1}", Global.Path.Disk.DatabaseScripts.Upgrade, ScriptName);

            // A missing file is logged and false is returned before any SQL runs.
            if (File.Exists(FullScriptFilename) == false)
            {
                if (this.LogTools != null)
                    LogTools.Add(LogTools.eType.UpgradeError, Resource.GetString("UpgradeErrorScriptNotFoundSubject"), Resource.GetFormatedString("UpgradeErrorScriptNotFoundBody", ScriptName));

                return false;
            }
            else
            {
                if (this.LogTools != null)
                    LogTools.Add(LogTools.eType.UpgradeInformation, Resource.GetString("UpgradeExecutingScriptFileSubject"), Resource.GetFormatedString("UpgradeExecutingScriptFileBody", ScriptName));
            }

            StringBuilder TempScriptBuilder = new StringBuilder();

            string ScriptLine;

            StreamReader ReadFile;

            // Vamos ler parte do script para contar os comentarios dos passos.
            ReadFile = new StreamReader(FullScriptFilename);
            // The whole file is read once only to count the STEP markers, so progress can show a
            // total.
            string ScriptContent = ReadFile.ReadToEnd();
            ReadFile.Close();

            int CurrentStep = 0;
            int StepsCount = 0;
            int StepIndex = 0;

            // Counts every occurrence anywhere in the text, not only at line starts. Moving the
            // index past each match stops the same match from being counted again.
            while ((StepIndex = ScriptContent.IndexOf(SCRIPT_COMMAND_STEP_START, StepIndex, StringComparison.InvariantCulture)) != -1)
            {
                StepIndex += SCRIPT_COMMAND_STEP_START.Length;
                StepsCount++;
            }

            // Script progress starts at step 0 of the counted total.
            if (UpgradeProgression != null) UpgradeProgression(CurrentStep, StepsCount, string.Format(ProgressDefaultMessage, Resource.GetString("DatabaseUpgradeStepCheckingAvailableScripts")));

            // Vamos executar o script.
            ReadFile = new StreamReader(FullScriptFilename);
            // Second read: the file is processed line by line, building a batch until GO.
            while ((ScriptLine = ReadFile.ReadLine()) != null)
            {
                if (ScriptLine.Trim() == SCRIPT_COMMAND_IGNORE_ERROR)
                    SkipErrors = true;

                if (ScriptLine.Trim() == SCRIPT_COMMAND_ENABLE_CATCH_CONSTRAINT_ERROR)
                    EnableErrorConstraintCatch = true;

                if (ScriptLine.Trim() == SCRIPT_COMMAND_DISABLE_CATCH_CONSTRAINT_ERROR)
                    EnableErrorConstraintCatch = false;

                // On GO, the lines collected since the previous GO are sent as one command through
                // the DataContext.
                if (ScriptLine.Trim().ToUpper() == SCRIPT_COMMAND_GO)
                {
                    // Despite its name, this counts attempts made: it is 1 on the first try, so
                    // the constraint repair is tried only after the first failure, and a failed
                    // retry is then logged normally.
                    int AttemptsRemaining = 0;

                    while (true)
                    {
                        try
                        {
                            AttemptsRemaining++;
                            DatabaseContext.ExecuteCommand(TempScriptBuilder.ToString());

                            break;
                        }
                        catch (Exception e)
                        {
                            // With IGNORE ERROR set, the error is swallowed and the batch is
                            // discarded.
                            if (SkipErrors == false)
                            {
                                string ErrorMessage = e.Message;

                                if (EnableErrorConstraintCatch == true)
                                {
                                    // Example: the message "The object 'DF_Item_Price' is
                                    // dependent on column 'Price'." with the batch "ALTER TABLE
                                    // Item ALTER COLUMN Price money" gives table Item and
                                    // constraint DF_Item_Price. The code runs "ALTER TABLE Item
                                    // DROP CONSTRAINT DF_Item_Price" and then retries the batch.
                                    if (AttemptsRemaining == 1 && ErrorMessage.StartsWith(CONSTRAINT_ERROR_MESSAGE_PREFIX))
                                    {
                                        // Newlines are replaced with spaces so that the table
                                        // name, the first word after ALTER TABLE, can be cut out
                                        // on one line.
                                        string CurrentScript = TempScriptBuilder.ToString().Replace(Environment.NewLine, " ").Trim();
                                        int CurrentScriptAlterIndex = CurrentScript.ToUpper().IndexOf(CONSTRAINT_ERROR_ALTER_TABLE);

                                        if (CurrentScriptAlterIndex >= 0 && (CurrentScript.ToUpper().IndexOf(CONSTRAINT_ERROR_ALTER_COLUMN) >= 0 || CurrentScript.ToUpper().IndexOf(CONSTRAINT_ERROR_DROP_COLUMN) >= 0))
                                        {
                                            // Tentar obter o nome da tabela e o nome da constraint para efectuar uma remoção da mesma.
                                            string TableName = CurrentScript.Substring(CurrentScriptAlterIndex + CONSTRAINT_ERROR_ALTER_TABLE.Length).Trim();
                                            TableName = TableName.Substring(0, TableName.IndexOf(" ")).Trim();

                                            string ConstraintName = ErrorMessage.Substring(CONSTRAINT_ERROR_MESSAGE_PREFIX.Length);
                                            ConstraintName = ConstraintName.Substring(0, ConstraintName.IndexOf(CONSTRAINT_ERROR_MESSAGE_NAME_SUFFIX)).Trim();

                                            try
                                            {
                                                // If the drop itself fails, the original batch
                                                // error, not the drop error, is logged and kept in
                                                // LastException.
                                                DatabaseContext.ExecuteCommand(string.Format(CONSTRAINT_ERROR_DROP_COMMAND, TableName, ConstraintName));
                                            }
                                            catch
                                            {
                                                if (this.LogTools != null)
                                                    LogTools.Add(LogTools.eType.UpgradeError, Resource.GetFormatedString("UpgradeErrorScriptExecute", ScriptName), e.Message);

                                                LastException = e;
                                                Result = false;
                                                // Leaves the retry loop; the batch is treated as
                                                // failed.
                                                break;
                                            }

                                            // Restarts the retry loop, so the same batch runs
                                            // again with the constraint gone.
                                            continue;
                                        }
                                    }
                                }

                                // A failed batch sets Result to false, but reading continues, so
                                // later batches in the file still run. Only the trailing batch
                                // after the last GO depends on Result.
                                if (this.LogTools != null)
                                    LogTools.Add(LogTools.eType.UpgradeError, Resource.GetFormatedString("UpgradeErrorScriptExecute", ScriptName), e.Message);

                                LastException = e;
                                Result = false;
                            }

                            break;
                        }
                    }

                    // The buffer is cleared and IGNORE ERROR reset after every GO, whether the
                    // batch succeeded, failed or was ignored.
                    TempScriptBuilder.Length = 0;
                    SkipErrors = false;
                }
                else if (ScriptLine.Trim().StartsWith(SCRIPT_COMMAND_STEP_START))
                {
                    if (UpgradeProgression != null)
                    {
                        string StepDescription;
                        {
                            // The text after "-- [STEP" with every "]" removed. "-- [STEP
                            // UpgradeStepTables|Item|3]" calls
                            // GetFormatedString("UpgradeStepTables", ["Item","3"]), while "--
                            // [STEP UpgradeStepTables]" calls GetString("UpgradeStepTables").
                            string StepDescriptionTemp = ScriptLine.Trim().Substring(SCRIPT_COMMAND_STEP_START.Length).Replace("]", "").Trim();

                            int MarkSepIndex = StepDescriptionTemp.IndexOf('|');

                            // A separator at position 0 does not count, so such a text is looked
                            // up whole as a plain resource name.
                            if (MarkSepIndex > 0)
                            {
                                string ResourceName = StepDescriptionTemp.Substring(0, MarkSepIndex);
                                string[] ResourceValues = StepDescriptionTemp.Substring(MarkSepIndex + 1).Split('|');

                                StepDescription = Resource.GetFormatedString(ResourceName, ResourceValues);
                            }
                            else
                                StepDescription = Resource.GetString(StepDescriptionTemp);
                        }

                        UpgradeProgression(CurrentStep, StepsCount, string.Format(ProgressDefaultMessage, StepDescription));
                    }

                    // Counts even without a callback, keeping the step number in line with the
                    // markers.
                    CurrentStep++;
                }
                else if (ScriptLine.Trim().StartsWith(SCRIPT_COMMAND_SKIPIFEXISTS_START))
                {
                    // O script não é executado se a tabela indicada já existir.
                    // Caso seja indicado também o nome de um campo, o script só não é executado se o campo já existir nessa tabela.

                    bool Skip = false;
                    // For example "-- [SKIPIFEXISTS(Item,Price)]" gives ["Item","Price"].
                    string[] VerificationParameters = ScriptLine.Trim().Substring(SCRIPT_COMMAND_SKIPIFEXISTS_START.Length).Replace("]", "").Replace("(", "").Replace(")", "").Trim().Split(',');

                    if (VerificationParameters.Length >= 1)
                    {
                        string TableName = VerificationParameters[0].Trim();

                        if (!string.IsNullOrEmpty(TableName))
                        {
                            // Records that this method opened the connection, so it closes only a
                            // connection it opened itself.
                            bool UnexectedByLogic = false;

                            // abrir a ligação para garantir que a mesma não foi memorizada antes, ou outras condições não poderão ser verificadas no grupo de IF abaixo
                            if (DatabaseContext.Connection.State == ConnectionState.Closed)
                            {
                                DatabaseContext.Connection.Open();
                                UnexectedByLogic = true;
                            }

                            // The cast requires the DataContext to run on a SqlConnection.
                            if (SQLTableExists((SqlConnection)DatabaseContext.Connection, TableName))
                            {
                                string FieldName = VerificationParameters.Length > 1 ? VerificationParameters[1].Trim() : "";

                                if (!string.IsNullOrEmpty(FieldName))
                                {
                                    if (SQLFieldExists((SqlConnection)DatabaseContext.Connection, TableName, FieldName))
                                    {
                                        Skip = true;
                                    }
                                }
                                else
                                {
                                    Skip = true;
                                }
                            }

                            // fechar se ainda não estava aberta
                            if (UnexectedByLogic)
                            {
                                DatabaseContext.Connection.Close();
                            }
                        }
                    }

                    // Skipping discards the lines buffered since the last GO and stops reading.
                    // Batches that ran before the marker stay applied, and the empty trailing
                    // buffer leaves Result true.
                    if (Skip)
                    {
                        TempScriptBuilder.Clear();
                        skipped = true;
                        break;
                    }
                }
                else if (!ScriptLine.Trim().StartsWith(SCRIPT_COMMAND_REMARK))
                {
                    // Any line that is not GO, a step, a skip marker or a "-- " remark goes into
                    // the batch unchanged.
                    TempScriptBuilder.AppendLine(ScriptLine);
                }
            }

            ReadFile.Close();

            // Caso o ficheiro de script não acabar com GO.
            if (Result == true && !string.IsNullOrWhiteSpace(TempScriptBuilder.ToString()))
            {
                try
                {
                    DatabaseContext.ExecuteCommand(TempScriptBuilder.ToString());
                    TempScriptBuilder.Length = 0;
                }
                catch (Exception e)
                {
                    if (LogTools != null)
                        LogTools.Add(LogTools.eType.UpgradeError, Resource.GetFormatedString("UpgradeErrorScriptExecute", ScriptName), e.Message);

                    LastException = e;
                    Result = false;
                }
            }

            return Result;
        }
        #endregion

        #region PRIVATE
        /// <summary>
        /// Includes the database part by default.
        /// </summary>
        private static string GetConnectionStringFormat(eServerAuthenticationType ServerAuthentication)
        {
            return GetConnectionStringFormat(ServerAuthentication, true);
        }

        /// <summary>
        /// The format's placeholders are {0} server, {1} database, {2} user and {3} password. The
        /// Windows form leaves out {2} and {3}, which string.Format then ignores. Example with
        /// Windows authentication, a database and MaxPoolSize "200":
        /// "Server={0};Trusted_Connection=Yes;Database={1};Max Pool Size=200;".
        /// </summary>
        private static string GetConnectionStringFormat(eServerAuthenticationType ServerAuthentication, bool IncludeDatabase)
        {
            string ConnectionStringFormat;

            if (ServerAuthentication == eServerAuthenticationType.Windows)
            {
                ConnectionStringFormat = "Server={0};Trusted_Connection=Yes;";

                if (IncludeDatabase)
                    ConnectionStringFormat += "Database={1};";
            }
            else
            {
                ConnectionStringFormat = "Data Source={0};Persist Security Info=True;User ID={2};Password={3};";

                if (IncludeDatabase)
                    ConnectionStringFormat += "Initial Catalog={1};";
            }

            int MaxPoolSize;

            // Max Pool Size is added only when the app setting exists and parses as an integer.
            if (Global.GetConfigAppSettings("MaxPoolSize") != null && int.TryParse(Global.GetConfigAppSettings("MaxPoolSize"), out MaxPoolSize))
                ConnectionStringFormat += string.Format("Max Pool Size={0};", MaxPoolSize);

            return ConnectionStringFormat;
        }

        public static string GetDatabaseConnectionString()
        {
            // Uses the DatabaseName app setting as the database.
            return GetDatabaseConnectionString(Global.GetConfigAppSettings("DatabaseName"));
        }

        public static string GetDatabaseConnectionString(string DatabaseName)
        {
            // Server address, authentication type and credentials come from app settings. The
            // authentication type is read as a byte number, so a non-numeric setting throws from
            // Convert.ToByte.
            return GetDatabaseConnectionString(Global.GetConfigAppSettings("ServerAddress"),
                                               DatabaseName,
                                               (eServerAuthenticationType)Convert.ToByte(Global.GetConfigAppSettings("ServerAuthenticationType")),
                                               Global.GetConfigAppSettings("ServerUsername"),
                                               Global.GetConfigAppSettings("ServerPassword"));
        }

        public static string GetDatabaseConnectionString(string ServerAddress, string DatabaseName, eServerAuthenticationType ServerAuthenticationType, string ServerUsername, string ServerPassword)
        {
            // A null or empty DatabaseName leaves the database part out, giving a server-level
            // connection.
            return string.Format(GetConnectionStringFormat(ServerAuthenticationType, !string.IsNullOrEmpty(DatabaseName)), ServerAddress, DatabaseName, ServerUsername, ServerPassword);
        }

        public static string GetCompanyDatabaseConnectionString(ValleBex.Company company)
        {
            // Read-write connection with the company's database selected.
            return GetCompanyDatabaseConnectionString(company, true, false);
        }

        /// <summary>
        /// ReadOnly uses only the company's read-only server fields. Otherwise the server comes
        /// from the app settings or from the company's own fields, chosen by
        /// UseDefaultServerConnection. UseExternalAccess replaces only the address, and only when
        /// ExternalServerAddress is not empty. With SelectDatabase false, no database is named.
        /// Without default server use, ServerAuthenticationType must have a value, as .Value throws
        /// on null.
        /// </summary>
        public static string GetCompanyDatabaseConnectionString(ValleBex.Company company, bool SelectDatabase, bool ReadOnly, bool UseExternalAccess = false)
        {
            string ConnectionString = "";

            if (!ReadOnly)
            {
                if (company.UseDefaultServerConnection)
                    ConnectionString = GetDatabaseConnectionString((UseExternalAccess && !string.IsNullOrEmpty(company.ExternalServerAddress)) ? company.ExternalServerAddress : Global.GetConfigAppSettings("ServerAddress"), SelectDatabase ? company.DatabaseName : "", (eServerAuthenticationType)Convert.ToByte(Global.GetConfigAppSettings("ServerAuthenticationType")), Global.GetConfigAppSettings("ServerUsername"), Global.GetConfigAppSettings("ServerPassword"));
                else
                    ConnectionString = GetDatabaseConnectionString((UseExternalAccess && !string.IsNullOrEmpty(company.ExternalServerAddress)) ? company.ExternalServerAddress : company.ServerAddress, SelectDatabase ? company.DatabaseName : "", (eServerAuthenticationType)company.ServerAuthenticationType.Value, company.ServerUsername, company.ServerPassword);
            }
            else
                ConnectionString = GetDatabaseConnectionString(company.ReadOnlyServerAddress, SelectDatabase ? company.ReadOnlyDatabaseName : "", (eServerAuthenticationType)company.ReadOnlyServerAuthenticationType, company.ReadOnlyServerUsername, company.ReadOnlyServerPassword);

            return ConnectionString;
        }

        /// <summary>
        /// Runs the script and keeps only the success flag.
        /// </summary>
        public static bool ExecuteScript(DataContext CompanyDatabase, string FullScriptFilename)
        {
            List<Exception> ResultExceptions;

            return ExecuteScript(CompanyDatabase, FullScriptFilename, out ResultExceptions);
        }

        /// <summary>
        /// A simpler runner that honours only IGNORE ERROR, GO and "-- " remarks, with no steps,
        /// skips or constraint repair. The first failure not ignored stops reading, so
        /// ResultExceptions holds at most one exception, and true means none.
        /// </summary>
        public static bool ExecuteScript(DataContext CompanyDatabase, string FullScriptFilename, out List<Exception> ResultExceptions)
        {
            bool SkipErrors = false;

            ResultExceptions = new List<Exception>();

            StringBuilder TempScriptBuilder = new StringBuilder();

            string ScriptLine;

            StreamReader ReadFile = new StreamReader(FullScriptFilename);
            while ((ScriptLine = ReadFile.ReadLine()) != null)
            {
                if (ScriptLine.Trim() == SCRIPT_COMMAND_IGNORE_ERROR)
                {
                    SkipErrors = true;
                }

                if (ScriptLine.Trim().ToUpper() == SCRIPT_COMMAND_GO)
                {
                    try
                    {
                        CompanyDatabase.ExecuteCommand(TempScriptBuilder.ToString());
                        TempScriptBuilder.Length = 0;
                        // A successful batch also clears IGNORE ERROR, so it covers just the batch
                        // it precedes.
                        SkipErrors = false;
                    }
                    catch (Exception e)
                    {
                        if (SkipErrors == false)
                        {
                            ResultExceptions.Add(e);
                            break;
                        }

                        // An ignored failure discards the batch and clears IGNORE ERROR before
                        // reading goes on.
                        TempScriptBuilder.Length = 0;
                        SkipErrors = false;
                    }
                }
                else if (!ScriptLine.Trim().StartsWith(SCRIPT_COMMAND_REMARK))
                {
                    TempScriptBuilder.AppendLine(ScriptLine);
                }
            }
            ReadFile.Close();

            // Caso o ficheiro de script não acabar com GO.
            if (ResultExceptions.Any() == false && !string.IsNullOrWhiteSpace(TempScriptBuilder.ToString()))
            {
                try
                {
                    CompanyDatabase.ExecuteCommand(TempScriptBuilder.ToString());
                    TempScriptBuilder.Length = 0;
                }
                catch (Exception e)
                {
                    // Unlike the upgrade runner, an IGNORE ERROR left active after the last GO
                    // also covers the trailing text.
                    if (SkipErrors == false)
                    {
                        ResultExceptions.Add(e);
                    }
                }
            }

            return ResultExceptions.Any() == false;
        }

        /// <summary>
        /// Runs the submits given in one transaction on the data context's connection: all of
        /// them are committed, or, when one throws, all are rolled back and the exception is
        /// passed on. The connection is opened for it when closed, and closed again after.
        /// </summary>
        public static void SubmitInOneTransaction(DataContext Database, Action Submits)
        {
            bool OpenedConnection = Database.Connection.State != ConnectionState.Open;
            if (OpenedConnection)
                Database.Connection.Open();
            try
            {
                // Setting DataContext.Transaction makes SubmitChanges calls on this context inside
                // Submits join this transaction.
                Database.Transaction = Database.Connection.BeginTransaction();
                try
                {
                    Submits();
                    Database.Transaction.Commit();
                }
                catch
                {
                    Database.Transaction.Rollback();
                    throw;
                }
            }
            finally
            {
                Database.Transaction?.Dispose();
                // Cleared so that later submits on the same context do not reuse the finished
                // transaction.
                Database.Transaction = null;
                if (OpenedConnection)
                    Database.Connection.Close();
            }
        }

        public static void OpenUpgradeWindow(WebUIBaseDefinitions Page)
        {
            // Opens DatabaseUpgrade.aspx from the site root in a 320 by 180 dialog window, built
            // from the current page's parameters.
            Page.Window.Open("DatabaseUpgrade",
                             Page.Resource.GetString("DatabaseUpgradeTitle"),
                             Global.GetNewPageWithCurrentParameters(Page, string.Format("{0}DatabaseUpgrade.aspx", Page.CurrentSession.Path.HTTP.Root), new string[] { "jOS" }),
                             320,
                             180,
                             cWindow.eWindowProperties.Dialog,
                             cWindow.DefaultNotification);
        }
        #endregion

        #region SQL
        /// <summary>
        /// Any failure to open propagates, so callers get the reason the connection failed.
        /// </summary>
        public static void SQLTestConnection(string SQLConnectionString)
        {
            SqlConnection Connection = new SqlConnection(SQLConnectionString);

            Connection.Open();
            Connection.Close();
        }

        /// <summary>
        /// Returns the named column from the first row of the table. Table and field names go into
        /// the query text as given. The value is read with GetString, and "" is returned for no
        /// row, a NULL value or any failure.
        /// </summary>
        public static string SQLGetString(string SQLConnectionString, string TableName, string FieldName)
        {
            string GetString = "";

            try
            {
                SqlConnection Connection = new SqlConnection(SQLConnectionString);

                Connection.Open();

                SqlCommand Command = new SqlCommand(string.Format("SELECT {1} FROM {0}", TableName, FieldName), Connection);

                SqlDataReader GetData = Command.ExecuteReader();

                if (GetData.Read())
                    GetString = GetData.IsDBNull(0) == false ? GetData.GetString(0) : "";

                GetData.Close();

                Connection.Close();
            }
            catch { }

            return GetString;
        }

        /// <summary>
        /// Apostrophes are removed from Value, which is then written as a parameter to the column
        /// on every row of the table; any failure returns false.
        /// </summary>
        public static bool SQLUpdateString(string SQLConnectionString, string TableName, string FieldName, string Value)
        {
            try
            {
                Value = Value.Replace("'", "");

                SqlConnection Connection = new SqlConnection(SQLConnectionString);

                Connection.Open();

                SqlCommand Command = new SqlCommand(string.Format("UPDATE {0} SET {1}=@Value", TableName, FieldName), Connection);
                Command.Parameters.AddWithValue("@Value", Value);
                Command.ExecuteNonQuery();

                Connection.Close();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when the first GeneralConfiguration row has both DataConvertionStartDate and
        /// DataConvertionStatus set and the status byte is below 67; any error gives false.
        /// </summary>
        public static bool SQLIsDatabaseBeingConvertedAndOnCritialPhase(string SQLConnectionString)
        {
            bool InUse = false;

            try
            {
                SqlConnection Connection = new SqlConnection(SQLConnectionString);

                Connection.Open();

                SqlCommand Command = new SqlCommand("SELECT DataConvertionStartDate, DataConvertionStatus FROM GeneralConfiguration", Connection);

                SqlDataReader GetData = Command.ExecuteReader();

                if (GetData.Read() && GetData.IsDBNull(0) == false && GetData.IsDBNull(1) == false && GetData.GetByte(1) < 67)
                    InUse = true;

                GetData.Close();

                Connection.Close();
            }
            catch { }

            return InUse;
        }

        /// <summary>
        /// Checks for read-only mode by writing DatabaseVersion back with its own value; a failed
        /// write is taken as read-only. An empty table gives false, and errors from opening or
        /// reading are not caught.
        /// </summary>
        public static bool SQLIsDatabaseInReadOnlyMode(string SQLConnectionString)
        {
            bool Result = false;

            using (SqlConnection Connection = new SqlConnection(SQLConnectionString))
            {
                Connection.Open();

                string FieldValue = "";
                bool HasData = false;

                // Write test - Check if we can write on configuration table.
                using (SqlDataReader GetData = new SqlCommand("SELECT DatabaseVersion FROM GeneralConfiguration", Connection).ExecuteReader())
                {
                    if (GetData.Read())
                    {
                        FieldValue = GetData.GetString(0).Replace("'", "");
                        HasData = true;
                    }

                    GetData.Close();
                }

                if (HasData == true)
                {
                    try
                    {
                        var Query = new SqlCommand("UPDATE GeneralConfiguration SET DatabaseVersion=@DatabaseVersion", Connection);
                        Query.Parameters.AddWithValue("@DatabaseVersion", FieldValue);
                        Query.ExecuteNonQuery();
                    }
                    catch // A exception was thrown, probably because the database is on read-only mode.
                    {
                        Result = true;
                    }
                }

                Connection.Close();
            }

            return Result;
        }

        /// <summary>
        /// False for a missing table and also for any failure, including a failed connection.
        /// </summary>
        public static bool SQLTableExists(string SQLConnectionString, string TableName)
        {
            using (SqlConnection Connection = new SqlConnection(SQLConnectionString))
            {
                try
                {
                    Connection.Open();

                    return SQLTableExists(Connection, TableName);
                }
                catch { }
            }

            return false;
        }

        /// <summary>
        /// Matches the name in any schema through information_schema.tables, which also lists
        /// views. Errors are written to the console and give false.
        /// </summary>
        public static bool SQLTableExists(SqlConnection connection, string tableName)
        {
            try
            {

                var ExistsCmd = new SqlCommand(@"SELECT CASE WHEN EXISTS((SELECT * FROM information_schema.tables WHERE table_name = @TableName)) THEN 1 ELSE 0 END", connection);
                ExistsCmd.Parameters.AddWithValue("@TableName", tableName);

                return (int)ExistsCmd.ExecuteScalar() == 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }


        /// <summary>
        /// COL_LENGTH also returns NULL when the table itself is missing, so a missing table reads
        /// as a missing field.
        /// </summary>
        public static bool SQLFieldExists(SqlConnection connection, string tableName, string fieldName)
        {
            try
            {
                // o objetivo e que o COL_LENGTH devolva null, consoante se existir coluna devolve 1 else 0
                var ExistsCmd = new SqlCommand(@"SELECT CASE WHEN COL_LENGTH(@TableName, @FieldName) IS NULL THEN 0 ELSE 1 END", connection);
                ExistsCmd.Parameters.AddWithValue("@TableName", tableName);
                ExistsCmd.Parameters.AddWithValue("@FieldName", fieldName);

                return (int)ExistsCmd.ExecuteScalar() == 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        #endregion

        #region CHECKS

        /// <summary>
        /// Filled by CheckDefaults; entries run in the order they were added.
        /// </summary>
        private List<Action> ListCheckDefaults = new List<Action>();

        /// <summary>
        /// The main database gets only its configuration defaults, while a company database gets
        /// the list below in that order. The first action that throws stops the run, its exception
        /// goes to LastException and the result is false.
        /// </summary>
        public bool CheckDefaults()
        {
            LastException = null;

            try
            {
                if (Database != null)
                {
                    ListCheckDefaults.Add(DatabaseGeneralConfigurationDefaults);
                }

                if (CompanyDatabase != null)
                {
                    ListCheckDefaults.Add(CountryDefaults);
                    ListCheckDefaults.Add(UserGroupDefaults);
                    ListCheckDefaults.Add(UserAccountDefaults);
                    ListCheckDefaults.Add(ReportTemplateDefaults);
                    ListCheckDefaults.Add(CurrencyDefaults);
                    ListCheckDefaults.Add(DocumentTypeDefaults);
                    ListCheckDefaults.Add(PaymentTypeDefaults);
                    ListCheckDefaults.Add(WarehouseDefaults);
                    ListCheckDefaults.Add(PaymentConditionDefaults);
                    ListCheckDefaults.Add(UnitDefaults);
                    ListCheckDefaults.Add(CompanyDatabaseGeneralConfigurationDefaults);
                    ListCheckDefaults.Add(DocumentSerialDefaults);
                    ListCheckDefaults.Add(TaxExemptionReasonDefaults);
                    ListCheckDefaults.Add(TaxFeeDefaults);
                    ListCheckDefaults.Add(CashDrawerDefaults);
                    ListCheckDefaults.Add(PoleDisplayDefaults);
                    ListCheckDefaults.Add(ScaleDefaults);
                    ListCheckDefaults.Add(ServiceZoneDefaults);
                    ListCheckDefaults.Add(TerminalConfigurationDefaults);
                    ListCheckDefaults.Add(VisualInterfaceDefaults);
                    ListCheckDefaults.Add(FamilyDefaults);
                    ListCheckDefaults.Add(ArticleDefaults);
                    ListCheckDefaults.Add(AccountingInterface);
                    ListCheckDefaults.Add(LabelTemplateDefaults);
                    ListCheckDefaults.Add(DashboardDefaults);
                    ListCheckDefaults.Add(RequestTemplatesDefaults);
                    ListCheckDefaults.Add(PrinterDriversDefaults);
                    ListCheckDefaults.Add(RequestCancelReasonsDefaults);
                    ListCheckDefaults.Add(MenuTemplatesDefaults);
                    ListCheckDefaults.Add(AllergenicDefaults);
                }

                if (ListCheckDefaults.Any())
                {
                    int currentStep = 0;
                    int stepsCount = ListCheckDefaults.Count();

                    foreach (Action checkDefault in ListCheckDefaults)
                    {
                        // Reported before each action, all with the same message and only the step
                        // number changing.
                        if (UpgradeProgression != null) UpgradeProgression(currentStep, stepsCount, Resource.GetString("DatabaseCheckingDefaults"));
                        checkDefault();
                        currentStep++;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LastException = ex;
            }

            return false;
        }
        #endregion
    }
}
