/*
 * Runs the per-company background jobs on worker threads and writes rotating disk logs. Start
 * waits for content paths, then every 10 seconds tries a named mutex built from the ServerAddress
 * and DatabaseName settings, and only the holder runs TryToStartBackgroundWork. That loop
 * refreshes the company registry kept in Global.BackgroundWorkControl from the main database, asks
 * each registered company's own database whether any entry of the shared Processes list has work,
 * and starts one thread per company that has work and is not already running. A daily pass builds
 * an expiring-certificate report and may mail it. On host shutdown, ApplicationEnding ends the
 * loops, running company threads are joined, and SafeToShutdown releases Stop.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Web.Hosting;
using System.Net.Mail;
using System.Net;
using System.Threading;
using System.Data.Linq;
using System.IO;
using System.Reflection;

namespace Web
{
    public class BackgroundWork
    {
        /// <summary>
        /// Minutes between passes looking for pending company work. The first pass runs at once,
        /// because its due time starts this far in the past.
        /// </summary>
        public const int CheckBackgroundWorkIntervalInMinutes = 10;
        /// <summary>
        /// Delay before the next company list refresh after a successful refresh. The error
        /// interval below replaces it when the refresh returns false, so a failed refresh is
        /// retried after 10 minutes instead of 180.
        /// </summary>
        private const int RefreshListOfCompaniesIntervalInMinutes = 180;
        private const int RefreshListOfCompaniesAfterErrorIntervalInMinutes = 10;
        /// <summary>
        /// The first certificate check runs one minute after the work loop starts, and then every
        /// 1440 minutes, which is once a day.
        /// </summary>
        private const int CheckExpiringCertificatesFirstCheckInMinutes = 1;
        private const int CheckExpiringCertificatesIntervalInMinutes = 1440;

        /// <summary>
        /// Size in bytes above which DiskLog moves the current log file into the backup folder
        /// before appending.
        /// </summary>
        private const int MaxLogFileSize = 2097152;

        /// <summary>
        /// Optional listeners for each line written to the generic or debug log. They receive the
        /// formatted text without its timestamp; null means there is no listener.
        /// </summary>
        public static Action<String> LogCallBack = null;
        public static Action<String> DebugCallBack = null;

        /// <summary>
        /// Ordered job kinds asked about each company. HasWorkToBeProcessed and
        /// ProcessCompanyBackgroundWork both iterate this one static list, so every company thread
        /// shares these instances.
        /// </summary>
        private static List<BackgroundWorks.IBackgroundWorkProcess> Processes =
            new List<BackgroundWorks.IBackgroundWorkProcess>
            {
                new BackgroundWorks.TADocumentsCommunication(),
                new BackgroundWorks.AutomaticInventories(),
                new BackgroundWorks.PasswordsExpiring(),
                new BackgroundWorks.UserAccounts(),
                new BackgroundWorks.AccountingExport(),
                new BackgroundWorks.ElectronicDocuments(),
                new BackgroundWorks.ElectronicDocumentsBalanceCommunication(),
                new BackgroundWorks.ElectronicDocumentsBalanceInformation(),
                new BackgroundWorks.CapeVerdeDocuments(),
                new BackgroundWorks.ElectronicPayments()
            };

        /// <summary>
        /// Registry entry for one company: its ID and number, its company database connection
        /// string, whether it is marked for work, and the thread running its job. The three
        /// timestamps are set by Checking, StartWorking and EndWorking, and are never cleared.
        /// </summary>
        public class cCompanyBackgroundWork
        {
            public int CompanyID;
            public int CompanyNumber;
            public String ConnectionString = "";
            public bool HasBackgroundWork;
            /// <summary>
            /// This is the thread last started by TryToStartBackgroundWork. It stays set after the
            /// thread finishes, which is why IsProcessing also checks IsAlive.
            /// </summary>
            public Thread Thread;

            private DateTime? lastCheck = null;
            private DateTime? startWorking = null;
            private DateTime? endWorking = null;

            public cCompanyBackgroundWork(int companyID, int companyNumber)
            {
                this.CompanyID = companyID;
                this.CompanyNumber = companyNumber;
            }

            public bool HasWork()
            {
                return this.HasBackgroundWork;
            }
            public bool IsProcessing()
            {
                return this.Thread != null && this.Thread.IsAlive;
            }

            public void Checking()
            {
                this.lastCheck = DateTime.Now;
            }

            public void StartWorking()
            {
                this.startWorking = DateTime.Now;
            }

            public void EndWorking()
            {
                this.endWorking = DateTime.Now;
            }

            /// <summary>
            /// Returns the most advanced stage recorded, not the latest time. Once EndWorking has
            /// run, its time is returned even if a later Checking call set lastCheck. The result is
            /// null only before any of the three has been called.
            /// </summary>
            public DateTime? GetLastActivity()
            {
                if (this.endWorking != null) return this.endWorking;
                if (this.startWorking != null) return this.startWorking;
                if (this.lastCheck != null) return this.lastCheck;
                return null;
            }

            /// <summary>
            /// Unset times format as empty text, because String.Format writes null arguments as
            /// nothing.
            /// </summary>
            public override String ToString()
            {
                return String.Format("Company={0} - HasBackgroundWork={1} - LastCheck={2} - StartWorking={3} - EndWorking={4}  ",
                    this.CompanyNumber, this.HasBackgroundWork, this.lastCheck, this.startWorking, this.endWorking);
            }
        }

        /// <summary>
        /// Shared state between the hosting environment and the background loops. Registering with
        /// HostingEnvironment makes ASP.NET call Stop on shutdown. ApplicationEnding is set by Stop
        /// and read by the loops, while SafeToShutdown is set by the worker side.
        /// </summary>
        public class cWorkControl : IRegisteredObject
        {
            /// <summary>
            /// Keyed by company number, not company ID. No method here removes entries; a company
            /// that drops out is only marked as having no work, and it keeps its entry and its last
            /// thread.
            /// </summary>
            private ConcurrentDictionary<int, cCompanyBackgroundWork> CompaniesWithBackgroundWork
                = new ConcurrentDictionary<int, cCompanyBackgroundWork>();

            public bool Running = false;
            public bool ApplicationEnding = false;
            public bool SafeToShutdown = false;

            public cWorkControl()
            {
                HostingEnvironment.RegisterObject(this);
            }
            /// <summary>
            /// Blocks the hosting shutdown until SafeToShutdown is set, by TryToStartBackgroundWork
            /// once it has joined every company thread, or by Start when it ends without it.
            /// Shutdown therefore lasts as long as the longest running company job.
            /// </summary>
            public void Stop(bool immediate)
            {
                // Set before waiting, because the loops notice shutdown only through this flag;
                // without it, the wait below would not end.
                this.ApplicationEnding = true;

                while (!this.SafeToShutdown)
                {
                    Thread.Sleep(1000);
                }

                // Unregistering after the wait tells the host that this object has finished
                // stopping.
                HostingEnvironment.UnregisterObject(this);
            }

            /// <summary>
            /// Returns a snapshot list, so callers can iterate while SetCompanyBackgroundWork adds
            /// entries during a refresh.
            /// </summary>
            public List<cCompanyBackgroundWork> GetCompaniesWithBackgroundWork()
            {
                return CompaniesWithBackgroundWork.Values.ToList();
            }

            /// <summary>
            /// Creates or updates the entry keyed by CompanyNumber. An unknown company is added
            /// only when hasBackgroundWork is true, so clearing an unknown company does nothing. An
            /// empty ConnectionString keeps the stored one, and the companyID of an existing entry
            /// is not updated. Example: (5, 12, "", false) on an existing entry for 12 changes only
            /// HasBackgroundWork, to false.
            /// </summary>
            public void SetCompanyBackgroundWork(int companyID, int CompanyNumber, String ConnectionString, bool hasBackgroundWork)
            {
                cCompanyBackgroundWork companyBackgroundWork;
                // TryGetValue sets the out value to null when the number is absent, and the next
                // check relies on that.
                this.CompaniesWithBackgroundWork.TryGetValue(CompanyNumber, out companyBackgroundWork);
                if (companyBackgroundWork == null)
                {
                    if (!hasBackgroundWork) return;

                    companyBackgroundWork = new cCompanyBackgroundWork(companyID, CompanyNumber);
                    this.CompaniesWithBackgroundWork[CompanyNumber] = companyBackgroundWork;
                }
                if (!String.IsNullOrEmpty(ConnectionString)) companyBackgroundWork.ConnectionString = ConnectionString;
                companyBackgroundWork.HasBackgroundWork = hasBackgroundWork;
            }
        }

        /// <summary>
        /// Synchronises the registry with the main database. Returns true when the version check
        /// passes and the database exists, even if a shutdown cut the loops short. A version
        /// mismatch, a missing database or any exception returns false, which makes
        /// TryToStartBackgroundWork retry after the shorter error interval.
        /// </summary>
        public static bool RefreshListOfCompaniesWithBackgroundWork()
        {
            //Winmax4Tools.ExecutingAssembly is not available on background work thread
            var ApplicationVersion = Global.GetFormattedVersion(Assembly.GetExecutingAssembly().GetName().Version);

            try
            {
                if (Winmax4DatabaseIsValid(ApplicationVersion))
                {
                    using (ValleBex.ValleBexDataContext Database = new ValleBex.ValleBexDataContext(DatabaseTools.GetDatabaseConnectionString()))
                    {
                        if (Database.DatabaseExists())
                        {
                            // Selects only active companies on exactly this application version
                            // that need background work and are not set to skip it; number 0 is
                            // excluded. The query is deferred, so Count, the foreach and the
                            // Select below each run it against the database again.
                            var companies = Database.Companies.Where(c => c.Number != 0 && c.IsActive && c.ApplicationVersion == ApplicationVersion && c.RequiresBackgroundWork && !c.SkipBackgroundWork);
                            DiskLog(true, String.Format("Checking background work for {0} companies with version {1}", companies.Count(), ApplicationVersion));

                            // Re-registering a company that is already known refreshes its
                            // connection string, so a changed company database setting is picked
                            // up at the next refresh.
                            foreach (var CompanyWithBackgroundWork in companies)
                            {
                                if (Global.BackgroundWorkControl.ApplicationEnding) break;
                                Global.BackgroundWorkControl.SetCompanyBackgroundWork(
                                    CompanyWithBackgroundWork.ID, 
                                    CompanyWithBackgroundWork.Number, 
                                    DatabaseTools.GetCompanyDatabaseConnectionString(CompanyWithBackgroundWork, true, false, true), //includes certificate
                                    true);
                            }

                            // In this second pass, any registered company missing from the current
                            // result is marked as having no work. Example: the registry holds 3
                            // and 7 and the query returns 7 and 9. After both loops, 3 has no
                            // work, and 7 and 9 have work.
                            var companiesNumbers = companies.Select(c => c.Number).ToList();
                            foreach (var c in Global.BackgroundWorkControl.GetCompaniesWithBackgroundWork())
                            {
                                if (Global.BackgroundWorkControl.ApplicationEnding) break;
                                if (!companiesNumbers.Contains(c.CompanyNumber)) Global.BackgroundWorkControl.SetCompanyBackgroundWork(c.CompanyID, c.CompanyNumber, "", false);
                            }

                            return true;
                        }
                    }
                }
                else
                {
                    DiskLog(true, "Main database doesnt have a valid version");
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Shortcut for messages not tied to a company; they are logged under company number 0.
        /// </summary>
        public static void DiskLog(bool IsDebugInformation, String Information, params Object[] listParams)
        {
            DiskLog(0, IsDebugInformation, Information, listParams);
        }
        /// <summary>
        /// Non-debug information is written twice, first to the generic log and then to the debug
        /// log, so the debug log holds every message. Debug information goes only to the debug log.
        /// </summary>
        public static void DiskLog(int companyNumber, bool IsDebugInformation, String Information, params Object[] listParams)
        {
            if(!IsDebugInformation) DiskLog(eDiskLogType.Generic, companyNumber, Information, listParams);
            DiskLog(eDiskLogType.Debug, companyNumber, Information, listParams);
        }
        /// <summary>
        /// Appends one timestamped line to the chosen log kind for a company, and rotates the file
        /// first when it has grown too large. Generic and operations logs are written even when
        /// their file is absent, which creates it. The debug log is written only where its file
        /// already exists. An unlisted logType leaves the path empty and writes nothing.
        /// </summary>
        public static void DiskLog(eDiskLogType logType, int companyNumber, String Information, params Object[] listParams)
        {
            var logPath = "";
            var backupPath = "";
            var shouldRegister = false;
            Action<String> callback = null;

            switch (logType)
            {
                case eDiskLogType.Generic:
                    logPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.GenericLog, companyNumber);
                    backupPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.GenericLogBackup, companyNumber);
                    shouldRegister = true;
                    callback = LogCallBack;
                    break;
                case eDiskLogType.Debug:
                    logPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DebugLog, companyNumber);
                    backupPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.DebugLogBackup, companyNumber);
                    callback = DebugCallBack;
                    break;
                case eDiskLogType.Operations:
                    logPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.OperationsLog, companyNumber);
                    backupPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.OperationsLogBackup, companyNumber);
                    shouldRegister = true;
                    break;
            }

            if (shouldRegister || File.Exists(logPath))
            {
                // A named mutex derived from the log path serialises writers to the same file.
                // This keeps the size check, the move and the append together as one step.
                using (Mutex mutex = new Mutex(false, Global.GetMutexName(new object[]{ logPath })))
                {
                    mutex.WaitOne();
                    try
                    {
                        if (File.Exists(logPath))
                        {
                            // Rotation happens before appending. An oversized file is moved to a
                            // unique dated name in the backup folder, and the StreamWriter below
                            // then creates a fresh file at logPath.
                            if (new FileInfo(logPath).Length > MaxLogFileSize)
                            {
                                var newFilename = Global.GetUniqueDatedLogFilename(backupPath, Path.GetFileNameWithoutExtension(logPath), Path.GetExtension(logPath));
                                File.Move(logPath, newFilename);
                            }
                        }

                        using (TextWriter tw = new StreamWriter(logPath, true))
                        {
                            var info = Information;
                            // Format arguments are applied only when some are given, so a message
                            // with braces and no arguments is written unchanged.
                            if (listParams.Length > 0)
                            {
                                info = String.Format(Information, listParams);
                            }
                            // The company prefix is added only when PathTools reports no dynamic
                            // content path. Example: company 12 and text "x" give "Company 12 -
                            // x".
                            if (companyNumber > 0 && !PathTools.HasDynamicContentPathDefined())
                            {
                                info = String.Format("Company {0} - {1}", companyNumber, info);
                            }
                            tw.WriteLine(String.Format("[{0:yyyy-MM-dd HH:mm:ss}] {1}", DateTime.Now, info));

                            if (callback != null)
                            {
                                callback(info);
                            }
                        }
                    }
                    catch { }
                    finally
                    {
                        mutex.ReleaseMutex();
                    }
                }
            }
        }

        /// <summary>
        /// Entry point of the background thread. It first polls every 100 ms until PathTools has a
        /// path, and sets SafeToShutdown and returns if shutdown begins meanwhile. Then each round
        /// it waits up to one second for the named mutex. The holder runs TryToStartBackgroundWork,
        /// which loops until shutdown, so other callers using the same settings keep retrying and
        /// proceed only after the holder stops holding it.
        /// </summary>
        public static void Start()
        {
            while (!PathTools.HasPathDefined())
            {
                if (Global.BackgroundWorkControl.ApplicationEnding)
                {
                    Global.BackgroundWorkControl.SafeToShutdown = true;
                    return;
                }
                Thread.Sleep(100);
            }

            while (true)
            {
                try
                {
                    // The mutex is created and disposed on every round; only its name links the
                    // rounds together.
                    using (Mutex mutex = new Mutex(false, Global.GetMutexName(new object[]{ Global.GetConfigAppSettings("ServerAddress"), Global.GetConfigAppSettings("DatabaseName")})))
                    {
                        try
                        {
                            if (mutex.WaitOne(1000))
                            {
                                TryToStartBackgroundWork();
                            }
                        }
                        catch (Exception e)
                        {
                            // Exceptions from the work loop are logged in two forms: the message
                            // to the generic log, and the full formatted exception to the debug
                            // log.
                            DiskLog(eDiskLogType.Generic, 0, "Background work error: {0}", e.Message);
                            DiskLog(eDiskLogType.Debug, 0, "Background work error: {0}", Global.GetFormatedException(e));
                        }
                        finally
                        {
                            mutex.ReleaseMutex();
                        }
                    }
                }
                catch { }

                // A normal return from the work loop means shutdown has begun. An exception that
                // ends the loop without a shutdown leads to another attempt after the sleep.
                // Setting SafeToShutdown here releases Stop in either exit path.
                if (Global.BackgroundWorkControl.SafeToShutdown || Global.BackgroundWorkControl.ApplicationEnding)
                {
                    Global.BackgroundWorkControl.SafeToShutdown = true;
                    break;
                }

                Thread.Sleep(10000);//10s
            }
        }

        /// <summary>
        /// Main scheduling loop, run only by the mutex holder. It keeps three next-due times and
        /// checks them once a second. The list refresh and the work check are due immediately on
        /// entry, while the certificate check comes one minute later. Each section reschedules from
        /// the moment it finishes, so a long pass delays the others. When shutdown is requested, it
        /// joins the running company threads and then sets SafeToShutdown.
        /// </summary>
        public static void TryToStartBackgroundWork()
        {
            Global.BackgroundWorkControl.Running = true;
            DiskLog(false, "Starting background work");

            var robotRefreshListOfCompaniesAt = DateTime.Now.AddMinutes(-RefreshListOfCompaniesIntervalInMinutes);
            var robotBackgroundWorkCheckAt = DateTime.Now.AddMinutes(-CheckBackgroundWorkIntervalInMinutes);
            var robotExpiringCertificatesCheckAt = DateTime.Now.AddMinutes(CheckExpiringCertificatesFirstCheckInMinutes);

            while (!Global.BackgroundWorkControl.ApplicationEnding)
            {
                //Refresh el lista de empresas a falar com o backgroundwork
                if (robotRefreshListOfCompaniesAt < DateTime.Now)
                {
                    DiskLog(true, "Start refreshing companies with background work");

                    // Example: a refresh at 10:00 that succeeds sets the next one for 13:00, while
                    // a failed one retries at 10:10.
                    if (RefreshListOfCompaniesWithBackgroundWork())
                    {
                        robotRefreshListOfCompaniesAt = DateTime.Now.AddMinutes(RefreshListOfCompaniesIntervalInMinutes);
                    }
                    else
                    {
                        robotRefreshListOfCompaniesAt = DateTime.Now.AddMinutes(RefreshListOfCompaniesAfterErrorIntervalInMinutes);
                    }

                    DiskLog(true, "End refresh companies with background work. Next refresh at {0:dd/MM/yyyy HH:mm:ss}", robotRefreshListOfCompaniesAt);
                }

                //Verificar se existe alguma empresa com background work pendente
                if (robotBackgroundWorkCheckAt < DateTime.Now)
                {
                    var totalCompaniesWithWork = 0;
                    var totalCompaniesStarted = 0;
                    DiskLog(true, "Start checking for companies background work. Total companies registered: {0}", Global.BackgroundWorkControl.GetCompaniesWithBackgroundWork().Count);

                    try
                    {
                        // For each company marked with work whose thread is not alive, its
                        // database is opened with the stored connection string and
                        // HasWorkToBeProcessed is asked. A company whose previous thread is still
                        // alive counts as having work but is not started again, so jobs for one
                        // company never overlap.
                        foreach (var companyBackgroundWork in Global.BackgroundWorkControl.GetCompaniesWithBackgroundWork())
                        {
                            if (Global.BackgroundWorkControl.ApplicationEnding) break;

                            if (companyBackgroundWork.HasWork())
                            {
                                totalCompaniesWithWork++;

                                if (!companyBackgroundWork.IsProcessing())
                                {
                                    try
                                    {
                                        // This context serves only the check and is disposed
                                        // afterwards. The started thread opens its own databases
                                        // in DoBackgroundWork.
                                        using (DorneTia.DorneTiaDataContext database = new DorneTia.DorneTiaDataContext(companyBackgroundWork.ConnectionString))
                                        {
                                            companyBackgroundWork.Checking();

                                            if (HasWorkToBeProcessed(companyBackgroundWork.CompanyID, database))
                                            {
                                                totalCompaniesStarted++;
                                                // The lambda captures the foreach variable. Since C#
                                                // 5 each iteration has its own variable, so each
                                                // thread receives its own entry.
                                                companyBackgroundWork.Thread = new Thread(() => DoBackgroundWork(companyBackgroundWork));
                                                companyBackgroundWork.Thread.Start();
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // A failure for one company, including a company database
                                        // with several general configuration rows, is logged to
                                        // that company's debug log. The pass then continues with
                                        // the other companies.
                                        DiskLog(companyBackgroundWork.CompanyNumber, true, "Checking company work error: {0}", e.Message);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        DiskLog(true, "Checking companies work error: {0}", e.Message);
                    }

                    // The next check is measured from the end of this pass. The log line compares
                    // threads started against companies marked with work.
                    robotBackgroundWorkCheckAt = DateTime.Now.AddMinutes(CheckBackgroundWorkIntervalInMinutes);
                    DiskLog(true, "End checking for companies background work. " +
                        "Total companies with background work started/defined: {0}/{1}. Next check at {2:dd/MM/yyyy HH:mm:ss}",
                        totalCompaniesStarted, totalCompaniesWithWork, robotBackgroundWorkCheckAt);
                }

                //Verificar se existem certificados para expirar
                if (robotExpiringCertificatesCheckAt < DateTime.Now)
                {
                    // Without the email setting, the check is skipped, but the due time below
                    // still advances, so the next attempt waits a full day.
                    if (Global.GetConfigAppSettings("EmailSettingsToWarnExpiringCertificates") != null)
                    {
                        DiskLog(true, "Start checking for expiring certificates");
                        try
                        {
                            CheckExpiringCertificates();
                        }
                        catch (Exception e)
                        {
                            DiskLog(true, "Error checking for expiring certificates: " + Global.GetExceptionMessagesOnly(e));
                        }
                        DiskLog(true, "End checking for expiring certificates");
                    }

                    robotExpiringCertificatesCheckAt = DateTime.Now.AddMinutes(CheckExpiringCertificatesIntervalInMinutes);
                }

                //Verificar se foi pedido para parar
                if (Global.BackgroundWorkControl.ApplicationEnding)
                {
                    break;
                }

                // The one-second tick limits both how quickly shutdown is noticed and how late a
                // due section can start.
                Thread.Sleep(1000);//1 s
            }

            DiskLog(true, "Stopping all");

            var startStoppingAt = DateTime.Now;
            // Only threads alive at this moment are joined. A thread that finishes between
            // IsProcessing and Join makes Join return at once.
            foreach (var companyBackgroundWork in Global.BackgroundWorkControl.GetCompaniesWithBackgroundWork())
            {
                if (companyBackgroundWork.IsProcessing())
                {
                    companyBackgroundWork.Thread.Join();
                }
            }

            // The stopping time is written in whole milliseconds to both the generic and the debug
            // log.
            DiskLog(false, "End background work ({0}ms)", ((int)(DateTime.Now - startStoppingAt).TotalMilliseconds));
            Global.BackgroundWorkControl.Running = false;
            Global.BackgroundWorkControl.SafeToShutdown = true;
        }

        /// <summary>
        /// Asks each process in list order and stops at the first one that reports work. If the
        /// company database has no general configuration row, null is passed to the processes. If
        /// it has more than one row, SingleOrDefault throws to the caller.
        /// </summary>
        private static bool HasWorkToBeProcessed(int CompanyID, DorneTia.DorneTiaDataContext CompanyDatabase)
        {
            cApplicationInfo ApplicationInfo = new cApplicationInfo(CompanyID, false);
            DorneTia.GeneralConfiguration GeneralConfiguration = CompanyDatabase.GeneralConfigurations.SingleOrDefault();

            foreach (var process in Processes)
            {
                if (process.HasWork(CompanyDatabase, ApplicationInfo, GeneralConfiguration))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Body of a company thread. It reloads the company by number with the active and skip
        /// filters, but not the version filter, so a company deactivated since the refresh does
        /// nothing. It stores the Checking status and start time, runs the processes only for a
        /// fully registered application, then stores status Nothing with an end time. Any exception
        /// goes to the company's debug log, and EndWorking still runs.
        /// </summary>
        private static void DoBackgroundWork(cCompanyBackgroundWork companyBackgroundWork)
        {
            DiskLog(companyBackgroundWork.CompanyNumber, true, "Start work");
            companyBackgroundWork.StartWorking();

            try
            {
                ValleBex.Company Company = null;
                var Database = new ValleBex.ValleBexDataContext(DatabaseTools.GetDatabaseConnectionString());
                using (Database)
                {
                    Company = Database.Companies.Where(c => c.Number == companyBackgroundWork.CompanyNumber && c.IsActive && !c.SkipBackgroundWork).SingleOrDefault();
                    if (Company != null)
                    {
                        int CompanyID = Company.ID;
                        Company.BackgroundWorkStatus = eCompanyBackgroundWorkStatus.Checking.AsByte();
                        Company.BackgroundWorkStart = DateTime.Now;
                        Company.BackgroundWorkEnd = null;
                        // Checking is saved before any work begins, so the stored status shows
                        // the job has started even if it later fails.
                        Database.SubmitChanges();
                        cApplicationInfo ApplicationInfo = new cApplicationInfo(CompanyID, false);
                        if (ApplicationInfo.Registration.Status == cApplicationInfo.eStatus.FullRegistered)
                        {
                            // Each process reports its stage through this callback, which writes
                            // the status and status date through the same main database context
                            // that holds the start record.
                            ProcessCompanyBackgroundWork(ApplicationInfo, Company, (status) =>
                            {
                                SetCompanyStatus(Database, CompanyID, status, false);
                            });
                        }
                        // Reached whenever processing returns normally, whether or not any process
                        // ran, so a company that is not fully registered also ends with status
                        // Nothing.
                        SetCompanyStatus(Database, CompanyID, eCompanyBackgroundWorkStatus.Nothing, true);
                    }
                }
            }
            catch (Exception e)
            {
                DiskLog(companyBackgroundWork.CompanyNumber, true, "General error: {0}", Global.GetFormatedException(e));
            }

            DiskLog(companyBackgroundWork.CompanyNumber, true, "End work");
            companyBackgroundWork.EndWorking();
        }

        /// <summary>
        /// Reloads the company row by ID from the given context, where object tracking returns the
        /// entity already loaded by DoBackgroundWork. It then submits with conflict resolution.
        /// Every failure, including a missing row thrown by Single, is swallowed, so a status
        /// update does not interrupt the job.
        /// </summary>
        private static void SetCompanyStatus(ValleBex.ValleBexDataContext database, int companyID, eCompanyBackgroundWorkStatus status, bool ending)
        {
            try
            {
                ValleBex.Company Company = database.Companies.Single(c => c.ID == companyID);
                Company.BackgroundWorkStatus = status.AsByte();
                Company.BackgroundWorkStatusDate = DateTime.Now;
                if (ending) Company.BackgroundWorkEnd = DateTime.Now;
                database.SubmitChangesResolveConflict();
            }
            catch { }
        }

        /// <summary>
        /// HasWork is asked again here, so a process whose work disappeared after the check is
        /// skipped. Processes run in list order, one after another, on the company thread. Nothing
        /// runs when the company database has no general configuration row. Messages use the
        /// company culture, or the default culture when the company has none.
        /// </summary>
        private static void ProcessCompanyBackgroundWork(cApplicationInfo ApplicationInfo, ValleBex.Company Company, Action<eCompanyBackgroundWorkStatus> updateStatus)
        {
            DorneTia.DorneTiaDataContext Database = new DorneTia.DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(Company, true, false, true));//Inclui o certificado
            using (Database)
            {
                var GeneralConfiguration = Database.GeneralConfigurations.SingleOrDefault();
                if (GeneralConfiguration != null)
                {
                    String cultureLanguage = Global.GetDefaultCulture();
                    if (!String.IsNullOrEmpty(Company.Culture))
                    {
                        cultureLanguage = Company.Culture;
                    }

                    ResourceTools.cResource Resource = new ResourceTools.cResource(cultureLanguage);

                    foreach (var process in Processes)
                    {
                        if (process.HasWork(Database, ApplicationInfo, GeneralConfiguration))
                        {
                            process.Start(Resource, Database, ApplicationInfo, Company, GeneralConfiguration, updateStatus, (string info) =>
                            {
                                DiskLog(Company.Number, true, info);
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads certificates from the given root and lists each one in the debug log, ordered by
        /// expiry with the earliest first.
        /// </summary>
        public static void ReloadCertificates(String root)
        {
            DiskLog(true, "---");
            DiskLog(true, "Loading certificates");
            CertificationTools.Reload(root);
            var certificates = CertificationTools.GetCertificates();
            foreach (var c in certificates.OrderBy(c => c.NotAfter))
            {
                DiskLog(true, "Certificate: Not After: {0} - {1} - {2}", c.NotAfter, c.Type, (c.IsInternal) ? "Internal" : "File");
            }
        }

        /// <summary>
        /// The main database counts as valid when its stored version compares greater than or equal
        /// to the running version; Global.CompareVersions decides the ordering.
        /// </summary>
        private static bool Winmax4DatabaseIsValid(string ApplicationVersion)
        {
            var DatabaseVersion = DatabaseTools.SQLGetString(DatabaseTools.GetDatabaseConnectionString(), "GeneralConfiguration", "DatabaseVersion");
            return (Global.CompareVersions(DatabaseVersion, ApplicationVersion) >= 0);
        }

        /// <summary>
        /// Returns a context only when the version check passes and the database exists. Any
        /// failure, including an exception, gives null, and the caller owns the returned context.
        /// </summary>
        private static ValleBex.ValleBexDataContext GetDatabase(string ApplicationVersion)
        {
            try
            {
                if (Winmax4DatabaseIsValid(ApplicationVersion))
                {
                    ValleBex.ValleBexDataContext WINMAX4Database = new ValleBex.ValleBexDataContext(DatabaseTools.GetDatabaseConnectionString());
                    if (WINMAX4Database.DatabaseExists())
                    {
                        return WINMAX4Database;
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Builds an HTML report that lists every certificate by expiry, showing in red those
        /// inside the warning window, and mails it at most once per pause window. Only certificates
        /// flagged WarnWhenExpiring can trigger the mail, but all certificates are listed. The last
        /// warning time is stored in the main database configuration, and it is cleared when
        /// nothing needs a warning, so the next expiring certificate is reported at once.
        /// </summary>
        private static void CheckExpiringCertificates()
        {
            var ApplicationVersion = Global.GetFormattedVersion(Assembly.GetExecutingAssembly().GetName().Version);

            var needsToWarn = false;
            var warningMessage = "Winmax 4 v" + ApplicationVersion + "<br /><br />";

            int daysToWarnAboutExpiringCertificates;
            // A setting that is present but not numeric leaves 0 from TryParse, so only
            // certificates already past NotAfter are highlighted.
            if (Global.GetConfigAppSettings("DaysToWarnAboutExpiringCertificates") != null)
            {
                Int32.TryParse(Global.GetConfigAppSettings("DaysToWarnAboutExpiringCertificates"), out daysToWarnAboutExpiringCertificates);
            }
            else
            {
                daysToWarnAboutExpiringCertificates = 60;
            }

            int daysToPauseWarningAboutExpiringCertificates;
            // The same applies to the pause setting. A non-numeric value gives 0, so a warning can
            // repeat on any later day.
            if (Global.GetConfigAppSettings("DaysToPauseWarningAboutExpiringCertificates") != null)
            {
                Int32.TryParse(Global.GetConfigAppSettings("DaysToPauseWarningAboutExpiringCertificates"), out daysToPauseWarningAboutExpiringCertificates);
            }
            else
            {
                daysToPauseWarningAboutExpiringCertificates = 15;
            }

            var certificates = CertificationTools.GetCertificates();

            foreach (var c in certificates.OrderBy(c => c.NotAfter))
            {
                // Example with the default of 60 days: a certificate expiring in 45 days is shown
                // in red and, if flagged, sets needsToWarn. A certificate expiring in 90 days is
                // listed in plain font.
                if (DateTime.Now.AddDays(daysToWarnAboutExpiringCertificates) >= c.NotAfter)
                {
                    if (c.WarnWhenExpiring)
                    {
                        needsToWarn = true;
                    }

                    warningMessage += "<font color='red'>";
                }
                else
                {
                    warningMessage += "<font>";
                }

                warningMessage += String.Format("Certificate: Not After: {0} - {1} - {2}", c.NotAfter, c.Type, (c.IsInternal) ? "Internal" : "File");
                warningMessage += "</font><br />";
            }

            var database = GetDatabase(ApplicationVersion);
            if (database != null)
            {
                var CompanyGeneralConfiguration = database.GeneralConfigurations.FirstOrDefault();
                if (CompanyGeneralConfiguration != null)
                {
                    // Example with a 15-day pause: a last warning on day 1 at noon plus 15 days is
                    // day 16 at noon. Today on day 16 is midnight, which is not past that, so the
                    // next mail can go out from day 17.
                    if (CompanyGeneralConfiguration.LastWarnAboutExpiringCertificates == null || DateTime.Today > CompanyGeneralConfiguration.LastWarnAboutExpiringCertificates.Value.AddDays(daysToPauseWarningAboutExpiringCertificates))
                    {
                        if (needsToWarn)
                        {
                            WarnAboutExpiringCertificates(warningMessage);
                            // The time is saved only after the call returns. A sending exception
                            // propagates and is logged by TryToStartBackgroundWork, so the mail is
                            // retried at the next daily check. When no SMTP server is configured,
                            // the call returns normally, so the time is still stored.
                            CompanyGeneralConfiguration.LastWarnAboutExpiringCertificates = DateTime.Now;
                            database.SubmitChanges();
                        }
                        else
                        {
                            DiskLog(true, "No expiring certificates");
                            CompanyGeneralConfiguration.LastWarnAboutExpiringCertificates = null;
                            database.SubmitChanges();
                        }
                    }
                    else
                    {
                        if (needsToWarn)
                        {
                            DiskLog(true, "Skipping since warned recently ({0} {1})", CompanyGeneralConfiguration.LastWarnAboutExpiringCertificates.Value.ToShortDateString(), CompanyGeneralConfiguration.LastWarnAboutExpiringCertificates.Value.ToShortTimeString());
                        }
                    }
                }
            }
            else
            {
                DiskLog(true, "Database is not available/updated");
            }
        }

        /// <summary>
        /// Parses EmailSettingsToWarnExpiringCertificates as semicolon-separated name=value pairs
        /// with lowercased names. Example: "SMTPServer=h;SMTPPort=587" gives two options. A pair
        /// without exactly one '=' is ignored, so a value that itself contains '=' is dropped. A
        /// repeated name makes Dictionary.Add throw.
        /// </summary>
        private static void WarnAboutExpiringCertificates(string content)
        {
            var options = Global.GetConfigAppSettings("EmailSettingsToWarnExpiringCertificates", "").Split(';');
            var parameters = new Dictionary<String, String>();
            foreach (var option in options)
            {
                var tmp = option.Split('=');
                if (tmp.Length == 2)
                {
                    parameters.Add(tmp[0].ToLower(), tmp[1]);
                }
            }

            if (!string.IsNullOrEmpty(GetOptionString(parameters, "SMTPServer")))
            {
                DiskLog(true, "Warn about expiring certificates");

                // The port defaults to 25, the timeout to 30 seconds (converted to milliseconds
                // for SmtpClient), and SSL to off. Non-numeric or non-boolean values throw from
                // Convert.
                SmtpClient smtpClient = new SmtpClient(GetOptionString(parameters, "SMTPServer"), GetOptionInt32(parameters, "SMTPPort", 25));
                smtpClient.Timeout = GetOptionInt32(parameters, "ServerTimeout", 30) * 1000;
                smtpClient.EnableSsl = GetOptionBool(parameters, "SMTPEnableSSL", false);
                // Credentials are set only when a user name is given; otherwise the client keeps
                // its default credential settings.
                if (GetOptionString(parameters, "SMTPAuthenticationUserName") != "")
                {
                    var networkCredential = new NetworkCredential(GetOptionString(parameters, "SMTPAuthenticationUserName"), GetOptionString(parameters, "SMTPAuthenticationPassword"));
                    smtpClient.UseDefaultCredentials = false;
                    smtpClient.Credentials = networkCredential;
                }

                // A To option, when present, replaces this built-in receiver.
                var defaultReceivers = "certificates@mailhost.example";
                if (GetOptionString(parameters, "To") != "")
                {
                    defaultReceivers = GetOptionString(parameters, "To");
                }

                MailMessage mail = new MailMessage(
                    GetOptionString(parameters, "From", "noreply@mailhost.example"),
                    GetOptionString(parameters, "To", defaultReceivers),
                    "Winmax 4 - Expiring certificates",
                    content);
                // CC and BCC values go to MailAddressCollection.Add, which accepts several
                // comma-separated addresses.
                if (GetOptionString(parameters, "CC") != "")
                {
                    mail.CC.Add(GetOptionString(parameters, "CC"));
                }
                if (GetOptionString(parameters, "BCC") != "")
                {
                    mail.Bcc.Add(GetOptionString(parameters, "BCC"));
                }
                // The body is sent as HTML because the report uses font tags and line breaks.
                mail.IsBodyHtml = true;

                smtpClient.Send(mail);
            }
            else
            {
                DiskLog(true, "Has expiring certificates but no email configured to warn");
            }
        }

        /// <summary>
        /// Lookups lowercase the name to match the keys stored by WarnAboutExpiringCertificates. A
        /// missing name returns the default, and a present but empty value returns the empty
        /// string.
        /// </summary>
        private static String GetOptionString(Dictionary<String, String> options, String name, String _default = "")
        {
            return options.ContainsKey(name.ToLower()) ? options[name.ToLower()] : _default;
        }
        private static int GetOptionInt32(Dictionary<String, String> options, String name, int _default)
        {
            return options.ContainsKey(name.ToLower()) ? Convert.ToInt32(options[name.ToLower()]) : _default;
        }
        private static bool GetOptionBool(Dictionary<String, String> options, String name, bool _default)
        {
            return options.ContainsKey(name.ToLower()) ? Convert.ToBoolean(options[name.ToLower()]) : _default;
        }
    }
}
