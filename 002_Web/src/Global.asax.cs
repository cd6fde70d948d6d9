using System;
using System.Configuration;
using System.Data.SqlTypes;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Http;
using System.Web.Http.Routing;

namespace Web
{
    /// <summary>
    /// The application class of the site (Global.asax): starts what the site needs when the
    /// application starts and holds the helpers that the whole site shares.
    /// </summary>
    public partial class Global : System.Web.HttpApplication
    {
        /// <summary>
        /// Decimals of every percentage the application shows or accepts.
        /// </summary>
        private const byte PercentageDecimalCount = 2;

        /// <summary>
        /// Decimals of a unit conversion factor.
        /// </summary>
        private const byte UnitConversionFactorDecimalCount = 6;

        /// <summary>
        /// Hours after the last database backup from which the user is warned.
        /// </summary>
        private const int BackupVerificationIntervalHours = 24;

        /// <summary>
        /// Serial number written on documents that came from outside (see the XML import).
        /// </summary>
        private const string ExternalDocumentSerialNumber = "999999XXX-999999-9999";

        /// <summary>
        /// Date from which the digital archive is blocked when it has no licence: the build date of
        /// version 1.35.8801, the release that brought the archive limits (builds count days from
        /// 1 January 2000).
        /// </summary>
        public static readonly DateTime DigitalArchiveDateToBlockIfNotLicensed = new DateTime(2000, 1, 1).AddDays(8801);

        /// <summary>
        /// Control of the background work, created when the application starts.
        /// </summary>
        public static BackgroundWork.cWorkControl BackgroundWorkControl;

        #region Application events

        protected void Application_Start(object sender, EventArgs e)
        {
            string root = HttpRuntime.AppDomainAppPath;

            Path.Disk.Update(root);
            PathTools.Initialize(Path.Disk.Root);

            ResourceTools.DefaultCulture = GetConfigAppSettings("DefaultCulture", ResourceTools.EmbeddedCulture);
            ResourceTools.DefaultResource = new ResourceTools.cResource(ResourceTools.DefaultCulture);

            try
            {
                BackgroundWork.ReloadCertificates(Path.Disk.Root + System.IO.Path.DirectorySeparatorChar);
            }
            catch (Exception exception)
            {
                BackgroundWork.DiskLog(false, "Error loading certificates: {0}", exception.Message);
            }

            // The API's controllers are chosen by category and name (two are called CashFlow).
            GlobalConfiguration.Configure(config =>
            {
                config.Services.Replace(typeof(System.Web.Http.Dispatcher.IHttpControllerSelector), new Web.API.Helper.ControllerSelector(config));
                config.MapHttpAttributeRoutes();
                config.Routes.MapHttpRoute("API", "api/{category}/{controller}/{id}", new { id = RouteParameter.Optional });
            });

            // A company's address, its code and optionally a terminal's number (e.g. /ABC/2), opens
            // the program on that company: RoutingCheck hands them to the start page.
            System.Web.Routing.RouteTable.Routes.MapPageRoute("Company", "{CompanyCode}", "~/RoutingCheck.aspx", false, null, new System.Web.Routing.RouteValueDictionary { { "CompanyCode", @"[^.]+" } });
            System.Web.Routing.RouteTable.Routes.MapPageRoute("CompanyTerminal", "{CompanyCode}/{TerminalNumber}", "~/RoutingCheck.aspx", false, null, new System.Web.Routing.RouteValueDictionary { { "CompanyCode", @"[^.]+" }, { "TerminalNumber", @"\d+" } });

            BackgroundWorkControl = new BackgroundWork.cWorkControl();
            Thread backgroundWorkThread = new Thread(BackgroundWork.Start);
            backgroundWorkThread.IsBackground = true;
            backgroundWorkThread.Start();
        }

        /// <summary>
        /// Every answer names its encoding (web.config's globalization responseEncoding) in its
        /// Content-Type, as ASP.NET does; Mono names it only for a response whose charset was set.
        /// </summary>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            Response.Charset = Response.ContentEncoding.WebName;
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Value of an appSettings key of web.config, or null when the key is not there.
        /// </summary>
        public static string GetConfigAppSettings(string name)
        {
            return ConfigurationManager.AppSettings[name];
        }

        public static string GetConfigAppSettings(string name, string defaultValue)
        {
            return ConfigurationManager.AppSettings[name] ?? defaultValue;
        }

        /// <summary>
        /// Working model of this installation (appSetting "ApplicationWorkingModel"); License when
        /// the setting is missing or not a model.
        /// </summary>
        public static eApplicationWorkingModel ApplicationWorkingModel
        {
            get
            {
                eApplicationWorkingModel applicationWorkingModel;
                if (!Enum.TryParse(GetConfigAppSettings("ApplicationWorkingModel", ""), true, out applicationWorkingModel) || !Enum.IsDefined(typeof(eApplicationWorkingModel), applicationWorkingModel))
                {
                    applicationWorkingModel = eApplicationWorkingModel.License;
                }
                return applicationWorkingModel;
            }
        }

        /// <summary>
        /// Context this installation runs in (appSetting "EnvironmentContext"); Production when the
        /// setting is missing or not a context.
        /// </summary>
        private static eEnvironmentContext GetEnvironmentContext()
        {
            eEnvironmentContext environmentContext;
            if (!Enum.TryParse(GetConfigAppSettings("EnvironmentContext", ""), true, out environmentContext) || environmentContext == eEnvironmentContext.NotDefined || !Enum.IsDefined(typeof(eEnvironmentContext), environmentContext))
            {
                environmentContext = eEnvironmentContext.Production;
            }
            return environmentContext;
        }

        public static bool IsProduction()
        {
            return GetEnvironmentContext() == eEnvironmentContext.Production;
        }

        public static bool IsDevelopment()
        {
            return GetEnvironmentContext() == eEnvironmentContext.Development;
        }

        public static bool IsQA()
        {
            return GetEnvironmentContext() == eEnvironmentContext.QA;
        }

        /// <summary>
        /// True when this installation serves the retail chain whose documents come through the
        /// data warehouse (appSetting "NORVANIX" set to 1).
        /// </summary>
        public static bool IsNORVANIX()
        {
            return GetConfigAppSettings("NORVANIX", "0") == "1";
        }

        /// <summary>
        /// Culture of the application: the one set at start, else the appSetting "DefaultCulture",
        /// else the embedded one.
        /// </summary>
        public static string GetDefaultCulture()
        {
            if (!string.IsNullOrEmpty(ResourceTools.DefaultCulture))
            {
                return ResourceTools.DefaultCulture;
            }
            return GetConfigAppSettings("DefaultCulture", ResourceTools.EmbeddedCulture);
        }

        /// <summary>
        /// Records per page that an API list returns at most (appSetting "APIMaximumPerPage").
        /// </summary>
        public static int APIMaximumPerPage
        {
            get
            {
                int maximumPerPage;
                if (!int.TryParse(GetConfigAppSettings("APIMaximumPerPage", ""), out maximumPerPage) || maximumPerPage <= 0)
                {
                    maximumPerPage = 100;
                }
                return maximumPerPage;
            }
        }

        /// <summary>
        /// Address given to a new terminal's cash payment management system (appSetting
        /// "CashPaymentManagementSystemDefaultAddress"); the machine of the terminal when missing.
        /// </summary>
        public static string CashPaymentManagementSystemDefaultAddress
        {
            get { return GetConfigAppSettings("CashPaymentManagementSystemDefaultAddress", "127.0.0.1"); }
        }

        public static int GetBackupVerificationIntervalHours()
        {
            return BackupVerificationIntervalHours;
        }

        #endregion

        #region Versions

        /// <summary>
        /// Reads the numbers of a version written as "1.28 (7681)", "4.12.3" or "1.35": the first,
        /// second and third number found; a missing one is 0.
        /// </summary>
        public static void ParseVersion(string version, out int major, out int minor, out int build)
        {
            major = 0;
            minor = 0;
            build = 0;
            if (string.IsNullOrEmpty(version))
            {
                return;
            }
            MatchCollection numbers = Regex.Matches(version, @"\d+");
            if (numbers.Count > 0) int.TryParse(numbers[0].Value, out major);
            if (numbers.Count > 1) int.TryParse(numbers[1].Value, out minor);
            if (numbers.Count > 2) int.TryParse(numbers[2].Value, out build);
        }

        /// <summary>
        /// Less than 0 when version1 is older than version2, 0 when equal, more than 0 when newer.
        /// </summary>
        public static int CompareVersions(string version1, string version2)
        {
            int major1, minor1, build1, major2, minor2, build2;
            ParseVersion(version1, out major1, out minor1, out build1);
            ParseVersion(version2, out major2, out minor2, out build2);

            if (major1 != major2) return major1.CompareTo(major2);
            if (minor1 != minor2) return minor1.CompareTo(minor2);
            return build1.CompareTo(build2);
        }

        public static string GetFormattedVersion(int major, int minor, int build)
        {
            return string.Format("{0}.{1} ({2})", major, minor, build);
        }

        public static string GetFormattedVersion(Version version)
        {
            return GetFormattedVersion(version.Major, version.Minor, version.Build);
        }

        /// <summary>
        /// True when the serial number is one of a registration of this application, not empty and
        /// not the one given to documents that came from outside.
        /// </summary>
        public static bool IsApplicationSerialNumber(string serialNumber)
        {
            return !string.IsNullOrWhiteSpace(serialNumber) && serialNumber != ExternalDocumentSerialNumber;
        }

        /// <summary>
        /// True for a demonstration registration or for the demonstration company (number 0).
        /// </summary>
        public static bool IsDemo(ValleBex.Company company, cApplicationInfo.eStatus registrationStatus)
        {
            return registrationStatus == cApplicationInfo.eStatus.Demonstration || (company != null && company.Number == 0);
        }

        #endregion

        #region Working date

        /// <summary>
        /// Now, in the company's time zone (its hour offset added to the server's clock).
        /// </summary>
        public static DateTime GetCurrentWorkingDateTime(ValleBex.Company company)
        {
            return DateTime.Now.AddHours(company != null ? company.WorkingDateTimeZoneAddHour : 0);
        }

        public static DateTime GetCurrentWorkingDate(ValleBex.Company company)
        {
            return GetCurrentWorkingDateTime(company).Date;
        }

        /// <summary>
        /// The working date and time: with an automatic end of day, now in the company's time zone;
        /// with a manual one, the working date kept by the general configuration, the terminal or
        /// its service zone (as the end of day type says) at the current time of day.
        /// </summary>
        public static DateTime GetCurrentWorkingDateTime(DorneTia.GeneralConfiguration generalConfiguration, DorneTia.TerminalConfiguration terminalConfiguration, ValleBex.Company company)
        {
            DateTime now = GetCurrentWorkingDateTime(company);
            DateTime? workingDate = null;

            if (generalConfiguration != null)
            {
                DorneTia.ServiceZone serviceZone = terminalConfiguration != null ? terminalConfiguration.ServiceZone : null;
                switch ((eGeneralConfigurationEndOfDayType)generalConfiguration.EndOfDayType)
                {
                    case eGeneralConfigurationEndOfDayType.ManualGeneral:
                        workingDate = generalConfiguration.WorkingDate;
                        break;
                    case eGeneralConfigurationEndOfDayType.ManualByTerminal:
                        workingDate = (terminalConfiguration != null ? terminalConfiguration.WorkingDate : null) ?? generalConfiguration.WorkingDate;
                        break;
                    case eGeneralConfigurationEndOfDayType.DefinedByTerminal:
                        if (terminalConfiguration != null && terminalConfiguration.EndOfDayType == (byte)tEndOfDayType.EndOfDayManually)
                        {
                            workingDate = terminalConfiguration.WorkingDate ?? generalConfiguration.WorkingDate;
                        }
                        break;
                    case eGeneralConfigurationEndOfDayType.ManualByServiceZone:
                        workingDate = (serviceZone != null ? serviceZone.WorkingDate : null) ?? generalConfiguration.WorkingDate;
                        break;
                    case eGeneralConfigurationEndOfDayType.DefinedByServiceZone:
                        if (serviceZone != null && serviceZone.EndOfDayType == (byte)tEndOfDayType.EndOfDayManually)
                        {
                            workingDate = serviceZone.WorkingDate ?? generalConfiguration.WorkingDate;
                        }
                        break;
                }
            }

            return workingDate.HasValue ? JoinDateTime(workingDate.Value, now) : now;
        }

        public static DateTime GetCurrentWorkingDate(DorneTia.GeneralConfiguration generalConfiguration, DorneTia.TerminalConfiguration terminalConfiguration, ValleBex.Company company)
        {
            return GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company).Date;
        }

        /// <summary>
        /// The day of the first with the time of day of the second.
        /// </summary>
        public static DateTime JoinDateTime(DateTime date, DateTime time)
        {
            return date.Date.Add(time.TimeOfDay);
        }

        /// <summary>
        /// True when the time (HH:mm) falls in the period from begin to end, both included; a
        /// period that ends before it begins runs over midnight. No begin or end means no limit.
        /// </summary>
        public static bool IsBetweenTime(string time, string begin, string end)
        {
            TimeSpan timeOfDay, beginTime, endTime;
            if (!TimeSpan.TryParse(time, CultureInfo.InvariantCulture, out timeOfDay))
            {
                return false;
            }
            bool hasBegin = TimeSpan.TryParse(begin ?? "", CultureInfo.InvariantCulture, out beginTime);
            bool hasEnd = TimeSpan.TryParse(end ?? "", CultureInfo.InvariantCulture, out endTime);
            if (!hasBegin) beginTime = TimeSpan.Zero;
            if (!hasEnd) endTime = new TimeSpan(23, 59, 59);

            if (beginTime <= endTime)
            {
                return timeOfDay >= beginTime && timeOfDay <= endTime;
            }
            return timeOfDay >= beginTime || timeOfDay <= endTime;
        }

        public static bool IsValidDate(string date)
        {
            DateTime value;
            return !string.IsNullOrWhiteSpace(date) && DateTime.TryParse(date, CultureInfo.CurrentCulture, DateTimeStyles.None, out value);
        }

        /// <summary>
        /// True when the date fits a SQL Server datetime column.
        /// </summary>
        public static bool IsValidSQLDate(DateTime date)
        {
            return date >= SqlDateTime.MinValue.Value && date <= SqlDateTime.MaxValue.Value;
        }

        public static int GetNumberOfWeek(DateTime date)
        {
            DateTimeFormatInfo dateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat;
            return CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(date, dateTimeFormat.CalendarWeekRule, dateTimeFormat.FirstDayOfWeek);
        }

        public static string GetLongFormattedDate(DateTime date)
        {
            return date.ToString(CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Resource key of a month's name: 1 gives "MonthJanuary".
        /// </summary>
        public static string GetMonthResourceNameFromNumber(int month)
        {
            return "Month" + CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(month);
        }

        /// <summary>
        /// The current culture's short date pattern in the notation of the jQuery date picker
        /// (dd/MM/yyyy gives dd/mm/yy).
        /// </summary>
        public static string JQueryDatePickerShortDateFormat()
        {
            string pattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            StringBuilder result = new StringBuilder();
            int i = 0;
            while (i < pattern.Length)
            {
                char c = pattern[i];
                int count = 1;
                while (i + count < pattern.Length && pattern[i + count] == c) count++;
                switch (c)
                {
                    case 'd':
                        result.Append(count == 1 ? "d" : count == 2 ? "dd" : count == 3 ? "D" : "DD");
                        break;
                    case 'M':
                        result.Append(count == 1 ? "m" : count == 2 ? "mm" : count == 3 ? "M" : "MM");
                        break;
                    case 'y':
                        result.Append(count <= 2 ? "y" : "yy");
                        break;
                    case '\'':
                        result.Append('\'');
                        break;
                    default:
                        result.Append(c, count);
                        break;
                }
                i += count;
            }
            return result.ToString();
        }

        #endregion

        #region End of day types

        /// <summary>
        /// End of day types under the names some screens use. For the general configuration the
        /// values are those of eGeneralConfigurationEndOfDayType: 1 manual for all, 2 and 4 manual
        /// by terminal and by service zone, 3 and 5 as each terminal or service zone defines; a
        /// terminal or service zone has 1 for a manual end of day.
        /// </summary>
        public enum tEndOfDayType
        {
            EndOfDayManually = 1,
            EndOfDayBackup = 2,
            UseTerminalConfiguration = 3,
            BackupDateChangeAutomatic = 4,
            UseServiceZoneConfiguration = 5
        }

        #endregion
    }
}
