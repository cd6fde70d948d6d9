/*
 * Gives each page lazily built access to the user's session object, resource texts, system and
 * company databases, window helper and log, each created on first use and kept for the rest of the
 * request. cCurrentSession lives in ASP.NET session under one key and carries the company,
 * terminal, user, licence, and the site's paths, styles and scripts. Most other members read it,
 * so a company must be set before the company databases, company resources or licence flags give
 * company results. Menu option checks combine the licence with the user group's access rows, which
 * can be cached for a whole menu. Keyboard helpers register client scripts that map a key to a
 * button click; the rest covers fatal error redirects and culture-aware conversions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;
using Web.WebUserControls;
using static Web.ResourceTools;

namespace Web
{
    /// <summary>
    /// Base of every page: the session, the databases, the resources, the window the page runs in,
    /// and the access checks of the menu options.
    /// </summary>
    public class WebUIBaseDefinitions : System.Web.UI.Page
    {
        #region Constants

        /// <summary>
        /// The session key of the cCurrentSession; reading CurrentSession creates and stores one
        /// when the key is empty.
        /// </summary>
        public const string CURRENT_SESSION_NAME = "CurrentSession";
        public const string COOKIE_TEST_SESSION_NAME = "CookieTestSession";
        public const string SESSION_LOST_REASON = "SessionLostReason";
        public const string USER_PASSWORD_CALLED_FROM_LOGIN = "UserPasswordCalledFromLogin";
        public const string SESSION_NAME_SHOW_ERROR_ON_MAIN = "ShowErrorOnMain";
        public const string SESSION_NAME_SCRIPT_TO_EXECUTE_ON_MAIN_PAGE_LOAD = "ScriptToExecuteOnMainPageLoad";
        /// <summary>
        /// The session key under which RedirectToFatalErrorPage stores its cFatalErrorInfo.
        /// </summary>
        public const string FATAL_ERROR_SESSION_NAME = "FatalErrorInfo";

        #endregion

        #region Enums and classes

        public enum ePageOperation
        {
            Insert = 1,
            Edit = 2,
            Clone = 3,
            // The document type and serial screens read View for the existing row that id= opens.
            View = Edit,
            /// <summary>
            /// Update, Modify and Add share Edit's value 2, and Create, New and AddNew share
            /// Insert's value 1. Comparing with Edit is therefore true for any of its aliases, and
            /// ToString may return any name of a shared value.
            /// </summary>
            Update = Edit,
            Modify = Edit,
            /// <summary>
            /// Read has its own value 4, so it is not equal to Edit or View.
            /// </summary>
            Read = 4,
            Create = Insert,
            Add = Edit,
            New = Insert,
            AddNew = Insert
        }

        /// <summary>
        /// Stored in a byte.
        /// </summary>
        public enum eError : byte
        {
            None = 0,
            CookiesDisabled = 1
        }

        public enum ePageOptions
        {
            fileDimensions
        }

        public enum eFormNames
        {
            fileArticles
        }

        public enum enumEntityType
        {
            eClient,
            eSupplier,
            eSupplierClient
        }

        public enum ePOSFamilyPanelHeightValueType
        {
            Pixels,
            RemainingPct
        }

        public class cPageOptionAccess
        {
            public bool CanRead;
            public bool CanEdit;
            public bool CanInsert;
            public bool CanDelete;

            /// <summary>
            /// The two-argument form copies the edit right to insert and delete: (true, false)
            /// gives read only, and (true, true) gives all four rights.
            /// </summary>
            public cPageOptionAccess(bool CanRead, bool CanEdit) : this(CanRead, CanEdit, CanEdit, CanEdit)
            {
            }

            public cPageOptionAccess(bool CanRead, bool CanEdit, bool CanInsert, bool CanDelete)
            {
                this.CanRead = CanRead;
                this.CanEdit = CanEdit;
                this.CanInsert = CanInsert;
                this.CanDelete = CanDelete;
            }
        }

        /// <summary>
        /// Details of a fatal error, kept in session for the fatal error page.
        /// </summary>
        public class cFatalErrorInfo
        {
            public string ErrorField;
            public string ExceptionText;
            public string TryAgainURL;
        }

        #endregion

        #region Fields and properties

        /// <summary>
        /// Starts with all four rights, so a page acts as fully allowed until other code replaces
        /// this.
        /// </summary>
        public cPageOptionAccess PageOptionAccess = new cPageOptionAccess(true, true);
        /// <summary>
        /// The ID of the row the page works on; null when there is none, as on insert.
        /// </summary>
        public int? PageOperationID;
        /// <summary>
        /// Pages start as Insert.
        /// </summary>
        public ePageOperation PageOperation = ePageOperation.Insert;

        /// <summary>
        /// Backing fields of the lazy properties below. They live as long as the page object, which
        /// is one request, so each context or helper is built at most once per request unless
        /// replaced.
        /// </summary>
        private cResource resource;
        private cResource companyResource;
        private DorneTiaDataContext companyDatabase;
        private DorneTiaDataContext companyDatabaseExtraReference;
        private ValleBex.ValleBexDataContext database;
        private DorneTia.GeneralConfiguration _generalConfiguration;
        private cWindow window;
        private LogTools logTools;
        /// <summary>
        /// URLs already put in the head by AddCSS or AddJS, so each file is linked once per page.
        /// </summary>
        private readonly HashSet<string> includedFiles = new HashSet<string>();

        /// <summary>
        /// The menu option of the page; pages override it. Pages without one are not checked.
        /// </summary>
        public virtual string PageOptionID
        {
            get { return ""; }
        }

        public cCurrentSession CurrentSession
        {
            get
            {
                // Built on the first read in a session and stored, so later requests of that
                // session share one object. A new object has paths, styles and scripts, with no
                // company, terminal or user.
                cCurrentSession currentSession = Session[CURRENT_SESSION_NAME] as cCurrentSession;
                if (currentSession == null)
                {
                    currentSession = new cCurrentSession(Request);
                    Session[CURRENT_SESSION_NAME] = currentSession;
                }
                return currentSession;
            }
        }

        /// <summary>
        /// True when the session expired while a window page was in use: the session is new and
        /// the page is not one of the pages a new session starts from.
        /// </summary>
        public bool SessionLost
        {
            get
            {
                // IsNewSession is true on a session's first request, so any other page seen then
                // means the earlier session ended. MainPage, SplashScreen and FatalError are the
                // pages a session may begin on.
                return Session.IsNewSession && !(this is MainPage) && !(this is SplashScreen) && !(this is FatalError);
            }
        }

        public cResource Resource
        {
            get
            {
                // Built once in GetCulture's culture; the setter lets a page put in another
                // cResource.
                if (resource == null)
                {
                    resource = new cResource(GetCulture());
                }
                return resource;
            }
            set { resource = value; }
        }

        /// <summary>
        /// Resources in the culture of the company, whatever the user's culture.
        /// </summary>
        public cResource CompanyResource
        {
            get
            {
                // Built once per page from the company's culture, or from null without a company;
                // a company chosen later in the request doesn't change it.
                if (companyResource == null)
                {
                    companyResource = new cResource(CurrentSession.Company != null ? CurrentSession.Company.Culture : null);
                }
                return companyResource;
            }
        }

        public ValleBex.ValleBexDataContext Database
        {
            get
            {
                if (database == null)
                {
                    // A context on the system database from DatabaseTools' connection string,
                    // shared by all code of the page.
                    database = new ValleBex.ValleBexDataContext(DatabaseTools.GetDatabaseConnectionString());
                }
                return database;
            }
        }

        public DorneTiaDataContext CompanyDatabase
        {
            get
            {
                // Stays null while the session has no company, and is then built on the next read
                // after one is set; callers must allow for null, as generalConfiguration and
                // LogTools do.
                if (companyDatabase == null && CurrentSession.Company != null)
                {
                    companyDatabase = GetNewCompanyDatabaseContext();
                }
                return companyDatabase;
            }
            set
            {
                // Replacing the context also clears the cached general configuration, so it is
                // read again through the new context.
                companyDatabase = value;
                _generalConfiguration = null;
            }
        }

        /// <summary>
        /// A second context on the company database, for work that must not see (or submit) the
        /// page's pending changes, such as the log and the document numbering.
        /// </summary>
        public DorneTiaDataContext CompanyDatabaseExtraReference
        {
            get
            {
                // A separate context object with the same null rule as CompanyDatabase; changes
                // pending on one are not seen by the other until submitted.
                if (companyDatabaseExtraReference == null && CurrentSession.Company != null)
                {
                    companyDatabaseExtraReference = GetNewCompanyDatabaseContext();
                }
                return companyDatabaseExtraReference;
            }
        }

        public DorneTia.GeneralConfiguration generalConfiguration
        {
            get
            {
                if (_generalConfiguration == null && CompanyDatabase != null)
                {
                    // Reads the first row once per page; an empty table makes First throw
                    // InvalidOperationException. Later changes to the row aren't seen unless the
                    // setter or the CompanyDatabase setter clears the cache.
                    _generalConfiguration = CompanyDatabase.GeneralConfigurations.First();
                }
                return _generalConfiguration;
            }
            set { _generalConfiguration = value; }
        }

        public cWindow Window
        {
            get
            {
                if (window == null)
                {
                    // One window helper per page, built with this page.
                    window = new cWindow(this);
                }
                return window;
            }
        }

        public LogTools LogTools
        {
            get
            {
                // Stays null without a company database, and is built with this page once one
                // exists.
                if (logTools == null && CompanyDatabase != null)
                {
                    logTools = new LogTools(this);
                }
                return logTools;
            }
        }

        #endregion

        #region Page events

        /// <summary>
        /// Texts written as resource IDs ("|Key") in the page's controls are translated before the
        /// page renders.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Runs after the page's own PreRender handlers, so texts they set are translated too.
            ResourceTools.SetResource(Resource, this);
        }

        #endregion

        #region Databases

        public DorneTiaDataContext GetNewCompanyDatabaseContext()
        {
            // Gives a new context on each call, and the caller keeps it. The session must have a
            // company, since it is passed straight to the connection string.
            return new DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(CurrentSession.Company));
        }

        /// <summary>
        /// The company's read-only database, when it has one and it already holds the data of the
        /// given date (it is kept ReadOnlyServerDelayDays behind); else the company database.
        /// </summary>
        public DorneTiaDataContext GetReadOnlyDatabase(DateTime dataDate)
        {
            ValleBex.Company company = CurrentSession.Company;
            // Only the date part is compared. For example, with a delay of 2 days, data from two
            // or more days ago is read from the read-only server, while data from yesterday or
            // today comes from the company database. The session must have a company.
            if (!string.IsNullOrEmpty(company.ReadOnlyServerAddress) && dataDate.Date <= DateTime.Today.AddDays(-company.ReadOnlyServerDelayDays))
            {
                // Each read-only call builds a new context; IsReadOnlyDatabase tells it apart from
                // the page's own context.
                return new DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(company, true, true));
            }
            return CompanyDatabase;
        }

        public bool IsReadOnlyDatabase(DorneTiaDataContext database)
        {
            // Decided by reference: true for any non-null context other than this page's
            // CompanyDatabase object.
            return database != null && database != CompanyDatabase;
        }

        #endregion

        #region Culture, styles and scripts

        private string GetCulture()
        {
            // The user's culture comes first, then the company's, then the application default.
            // For example, a user with no culture in a company set to one culture gets that
            // company culture.
            if (CurrentSession.UserAccount != null && !string.IsNullOrEmpty(CurrentSession.UserAccount.Culture))
            {
                return CurrentSession.UserAccount.Culture;
            }
            if (CurrentSession.Company != null && !string.IsNullOrEmpty(CurrentSession.Company.Culture))
            {
                return CurrentSession.Company.Culture;
            }
            return Global.GetDefaultCulture();
        }

        public void AddCSS(string url)
        {
            // The URL is recorded before the Header test, so a file added while the page has no
            // server-side head is not added later either. A second call for the same URL adds
            // nothing.
            if (!string.IsNullOrEmpty(url) && includedFiles.Add(url) && Header != null)
            {
                HtmlLink link = new HtmlLink();
                link.Href = url;
                link.Attributes["rel"] = "stylesheet";
                link.Attributes["type"] = "text/css";
                Header.Controls.Add(link);
            }
        }

        public void AddJS(string url, string ID = null)
        {
            // Uses the same once-per-URL rule as AddCSS; the id attribute is written only when one
            // is given.
            if (!string.IsNullOrEmpty(url) && includedFiles.Add(url) && Header != null)
            {
                HtmlGenericControl script = new HtmlGenericControl("script");
                if (!string.IsNullOrEmpty(ID))
                {
                    script.Attributes["id"] = ID;
                }
                script.Attributes["type"] = "text/javascript";
                script.Attributes["src"] = url;
                Header.Controls.Add(script);
            }
        }

        #endregion

        #region Keyboard

        public void OverrideFormKeyEscape(wucButton Button)
        {
            // Escape clicks the button's inner link, which runs its postback.
            OverrideFormKeyEscape(GetButtonClickScript(Button.Linkbutton));
        }

        public void OverrideFormKeyEscape(string Script)
        {
            // Shift, Alt and Ctrl must all be up for the script to run.
            OverrideFormKey(this, 27, false, false, false, Script);
        }

        public void OverrideFormKeyEnter(wucButton Button, bool OnlyOutsideTextAreas = false)
        {
            // With OnlyOutsideTextAreas, Enter keeps its normal use in inputs, text areas and
            // selects, because the SKIP_IN_TEXT_FIELDS prefix breaks out first.
            OverrideFormKey(this, 13, false, false, false, (OnlyOutsideTextAreas ? SKIP_IN_TEXT_FIELDS : "") + GetButtonClickScript(Button.Linkbutton));
        }

        /// <summary>
        /// Enter in the text box clicks the button when the condition holds; else the other script
        /// runs (it may be "break", which leaves the key to the page).
        /// </summary>
        public void OverrideFormKeyEnter(TextBox TextBox, WebControl Button, string Condition, string ElseScript)
        {
            // Braces are doubled for string.Format. The script breaks out unless the key came from
            // this text box, then clicks the button when the condition is true or runs ElseScript
            // otherwise. For example, with condition "x > 0", Enter in the box clicks only while x
            // is positive.
            OverrideFormKey(this, 13, false, false, false, string.Format("if ((e.target || {{}}).id != '{0}') break; if ({1}) {{ {2} }} else {{ {3} }}",
                TextBox.ClientID, Condition, GetButtonClickScript(Button), ElseScript));
        }

        public void OverrideFormKeyInsert(wucButton Button)
        {
            // Insert has no text field skip, so it clicks the button even while typing in an
            // input.
            OverrideFormKey(this, 45, false, false, false, GetButtonClickScript(Button.Linkbutton));
        }

        public void OverrideFormKeySpace(wucButton Button)
        {
            // Space is left to inputs and selects, so typing a space in a box still works.
            OverrideFormKey(this, 32, false, false, false, SKIP_IN_TEXT_FIELDS + GetButtonClickScript(Button.Linkbutton));
        }

        public void OverrideFormKeyMinus(WebControl Button)
        {
            // The minus key still types in input boxes; elsewhere it clicks the control.
            OverrideFormKey(this, 109, false, false, false, SKIP_IN_TEXT_FIELDS + GetButtonClickScript(Button));
        }

        public void OverrideFormKeyPlus(WebControl Button)
        {
            // Same as the minus key: it types in input boxes and clicks elsewhere.
            OverrideFormKey(this, 107, false, false, false, SKIP_IN_TEXT_FIELDS + GetButtonClickScript(Button));
        }

        /// <summary>
        /// break works because OverrideFormKey wraps the script in switch (0) { default: ... }.
        /// Leaving the switch skips preventDefault, so the browser handles the key as usual.
        /// (e.target || {}) guards events without a target.
        /// </summary>
        private const string SKIP_IN_TEXT_FIELDS = "if (/^(INPUT|TEXTAREA|SELECT)$/.test((e.target || {}).tagName)) break; ";

        private static string GetButtonClickScript(WebControl Button)
        {
            // Clicks the element found by its client ID, which runs its client handler or
            // postback; nothing happens when the element isn't in the page.
            return string.Format("var b=document.getElementById('{0}'); if(b) b.click();", Button.ClientID);
        }

        /// <summary>
        /// Runs the script when the key (with shift, alt and control as given) is pressed anywhere
        /// in the page, instead of the key's own use; inside the script, "break" gives the key back
        /// to the page. Text areas keep their keys.
        /// </summary>
        public static void OverrideFormKey(Page Page, int KeyCode, bool Shift, bool Alt, bool Ctrl, string Script)
        {
            // The modifiers are compared exactly, so Shift plus the key does not run a handler
            // registered without Shift. A leading "javascript:" is removed so link-style scripts
            // run as statements.
            string script = string.Format(
                "document.addEventListener('keydown', function(e) {{ if (e.keyCode == {0} && e.shiftKey == {1} && e.altKey == {2} && e.ctrlKey == {3} && (e.target || {{}}).tagName != 'TEXTAREA') {{ switch (0) {{ default: {4}; e.preventDefault(); }} }} }});",
                KeyCode, Shift ? "true" : "false", Alt ? "true" : "false", Ctrl ? "true" : "false",
                Script.StartsWith("javascript:") ? Script.Substring("javascript:".Length) : Script);
            // The key includes the script's hash, so registering the same script twice in a
            // request emits it once, while different scripts for the same key are all emitted and
            // all run.
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "OverrideFormKey" + script.GetHashCode(), script, true);
        }

        public void SetFocusAndSelect(Control Control)
        {
            // The registration key is fixed, so when several controls ask in one request,
            // ScriptManager keeps only the first.
            ScriptManager.RegisterStartupScript(this, GetType(), "SetFocusAndSelect",
                string.Format("var c=document.getElementById('{0}'); if(c){{ c.focus(); if(c.select) c.select(); }}", Control.ClientID), true);
        }

        #endregion

        #region Menu options and licence

        public bool IsMenuOptionAvailable(string OptionID)
        {
            cPageOptionAccess access;
            // The rights are discarded; only availability is returned.
            return IsMenuOptionAvailable(OptionID, out access);
        }

        /// <summary>
        /// An option is available when the licence allows it and the user's group may read it; the
        /// group's edit, insert and delete rights are returned in Access.
        /// </summary>
        public bool IsMenuOptionAvailable(string OptionID, out cPageOptionAccess Access)
        {
            if (CurrentSession.UserAccount == null)
            {
                // Without a logged-in user, all rights are given and only the licence decides.
                Access = new cPageOptionAccess(true, true);
                return IsMenuOptionLicensed(OptionID);
            }
            return IsMenuOptionAvailable(OptionID, CurrentSession.UserAccount.UserGroupID, out Access);
        }

        public bool IsMenuOptionAvailable(string OptionID, int? UserGroupID, out cPageOptionAccess Access)
        {
            // Checks the option as a Menu type option.
            return IsMenuOptionAvailable(eUserGroupAccessOptionType.Menu, OptionID, UserGroupID, out Access);
        }

        /// <summary>
        /// An option of the type (menu, app, API ...) is available when the licence allows it and
        /// the group may read it; the group's rights are returned in Access.
        /// </summary>
        public bool IsMenuOptionAvailable(eUserGroupAccessOptionType OptionType, string OptionID, int? UserGroupID, out cPageOptionAccess Access)
        {
            // Starts with no rights, so an unlicensed option returns false with nothing allowed.
            Access = new cPageOptionAccess(false, false);
            if (!IsMenuOptionLicensed(OptionID))
            {
                return false;
            }
            // Each right is a separate HasAccess call; without the cache, each one asks the
            // database.
            Access = new cPageOptionAccess(HasAccess(OptionType, OptionID, UserGroupID, eOptionCheck.CanRead), HasAccess(OptionType, OptionID, UserGroupID, eOptionCheck.CanEdit),
                HasAccess(OptionType, OptionID, UserGroupID, eOptionCheck.CanInsert), HasAccess(OptionType, OptionID, UserGroupID, eOptionCheck.CanDelete));
            // Availability is the read right alone; edit, insert or delete may be true while this
            // returns false.
            return Access.CanRead;
        }

        /// <summary>
        /// True when the option is available with every one of the rights asked.
        /// </summary>
        public bool AreMenuOptionsAvailable(string OptionID, params eOptionCheck[] OptionChecks)
        {
            // All is true for an empty list, so calling with no checks gives true without testing
            // the licence. A null group means the logged-in user's group.
            return OptionChecks.All(OptionCheck => IsMenuOptionAvailable(OptionID, null, OptionCheck));
        }

        public bool IsMenuOptionAvailable(string OptionID, int? UserGroupID, eOptionCheck OptionCheck)
        {
            if (!IsMenuOptionLicensed(OptionID))
            {
                return false;
            }
            // Falls back to the logged-in user's group; with no user, the group stays null and the
            // licence alone decides.
            if (UserGroupID == null && CurrentSession.UserAccount != null)
            {
                UserGroupID = CurrentSession.UserAccount.UserGroupID;
            }
            return UserGroupID == null || HasAccess(eUserGroupAccessOptionType.Menu, OptionID, UserGroupID, OptionCheck);
        }

        private bool IsMenuOptionLicensed(string OptionID)
        {
            cApplicationInfo.cRegistration registration = CurrentSession.ApplicationInfo.Registration;
            // An empty option ID, or a session with no registration, always counts as licensed.
            if (string.IsNullOrEmpty(OptionID) || registration == null)
            {
                return true;
            }
            // Read once and used for the three configuration flags; without a configuration all
            // three are false.
            DorneTia.GeneralConfiguration configuration = generalConfiguration;
            return registration.IsMenuOptionAvailable(CurrentSession.BlockedByDigitalArchiveLicense, OptionID,
                CurrentSession.Company != null ? (int?)CurrentSession.Company.Number : null, CurrentSession.CompanyCertificationCountry,
                configuration != null && ApplicationDateChangeIsManual(configuration),
                configuration != null && configuration.ApplyGDPR,
                configuration != null && configuration.TAComercialv2SendDocuments);
        }

        /// <summary>
        /// True when the working date changes by hand (end of day made by the user), as the
        /// configuration, the terminal or the service zone say.
        /// </summary>
        private bool ApplicationDateChangeIsManual(DorneTia.GeneralConfiguration Configuration)
        {
            DorneTia.TerminalConfiguration terminal = CurrentSession.TerminalConfiguration;
            int manually = (int)Global.tEndOfDayType.EndOfDayManually;
            // Counts as manual when the configuration's end-of-day type is manual, end of day with
            // backup, or backup with automatic date change. It also counts when the type defers to
            // the terminal or the service zone and that one is manual; without a terminal in
            // session, the deferring cases are false.
            return Configuration.EndOfDayType == manually || Configuration.EndOfDayType == (int)Global.tEndOfDayType.EndOfDayBackup
                || Configuration.EndOfDayType == (int)Global.tEndOfDayType.BackupDateChangeAutomatic
                || (terminal != null && Configuration.EndOfDayType == (int)Global.tEndOfDayType.UseTerminalConfiguration && terminal.EndOfDayType == manually)
                || (terminal != null && Configuration.EndOfDayType == (int)Global.tEndOfDayType.UseServiceZoneConfiguration && terminal.ServiceZone.EndOfDayType == manually);
        }

        /// <summary>
        /// The groups' access rows, kept while a whole menu or map is checked (KeepUserGroupAccessInCache)
        /// so that each option does not query the database again; null otherwise.
        /// </summary>
        protected List<UserGroupAccess> cacheUserGroupAccess;

        /// <summary>
        /// As BFUser decides it: support and supervisor sessions may do everything; a group may do
        /// what its access row for the option says, and everything on an option without a row.
        /// </summary>
        private bool HasAccess(eUserGroupAccessOptionType OptionType, string OptionID, int? UserGroupID, eOptionCheck OptionCheck)
        {
            // Support and supervisor sessions skip both the cache and the database.
            if (CurrentSession.AccessType == eAccessType.Support || CurrentSession.AccessType == eAccessType.Supervisor)
            {
                return true;
            }
            // With the cache loaded, the row is found in memory by group, option type (as a byte)
            // and option. Otherwise BFUser runs one query, which needs UserGroupID to have a
            // value.
            UserGroupAccess access = cacheUserGroupAccess != null
                ? cacheUserGroupAccess.FirstOrDefault(uga => uga.UserGroupID == UserGroupID && uga.OptionType == (byte)OptionType && uga.OptionID == OptionID)
                : new BFUser(CompanyDatabase).GetUserGroupAccessInfo(OptionType, UserGroupID.Value, OptionID, null, null);
            // No row for the option means every right is allowed.
            return access == null || Allows(access, OptionCheck);
        }

        private static bool Allows(UserGroupAccess Access, eOptionCheck OptionCheck)
        {
            // && binds tighter than ||, so each pair reads as "this right was asked and the row
            // grants it"; a check other than the four gives false.
            return OptionCheck == eOptionCheck.CanRead && Access.CanRead || OptionCheck == eOptionCheck.CanEdit && Access.CanEdit
                || OptionCheck == eOptionCheck.CanInsert && Access.CanInsert || OptionCheck == eOptionCheck.CanDelete && Access.CanDelete;
        }

        public void KeepUserGroupAccessInCache()
        {
            // Loads every access row of every group. Rows changed after this are not seen until
            // RemoveUserGroupAccessInCache clears the list.
            cacheUserGroupAccess = CompanyDatabase.UserGroupAccesses.ToList();
        }

        public void RemoveUserGroupAccessInCache()
        {
            // Back to one query per HasAccess call.
            cacheUserGroupAccess = null;
        }

        /// <summary>
        /// False when the licence does not let the company run: the demo company (number 0) needs
        /// a licensed company linked to it, and a registered licence must hold a valid key.
        /// Not registered and demonstration licences run with the options their status allows.
        /// </summary>
        public bool ValidateApplicationlicenseStatus()
        {
            cApplicationInfo.cRegistration registration = CurrentSession.ApplicationInfo.Registration;
            // Without a company or a registration, the status is not checked.
            if (CurrentSession.Company == null || registration == null)
            {
                return true;
            }
            // The demo company, number 0, with no linked licensed company, fails without opening
            // any window.
            if (CurrentSession.Company.Number == 0 && CurrentSession.Company.LicenseCompanyID == null)
            {
                return false;
            }
            // A fully registered key is checked against the current time; an invalid one opens the
            // licence window before returning false.
            if (registration.Status == cApplicationInfo.eStatus.FullRegistered && !registration.IsValid(DateTime.Now))
            {
                OpenLicenseWindow();
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when the session runs a demonstration licence.
        /// </summary>
        public bool CheckDemoLicense()
        {
            // A session without a registration is not a demo.
            return CurrentSession.ApplicationInfo.Registration != null && CurrentSession.ApplicationInfo.Registration.Status == cApplicationInfo.eStatus.Demonstration;
        }

        public void OpenLicenseWindow()
        {
            // Opens the licence option in a window through its menu ID.
            Window.OpenFromMenuID("utilsApplicationLicense", "");
        }

        #endregion

        #region Fatal error

        public void RedirectToFatalErrorPage(eFatalError FatalError)
        {
            // No field, exception or retry URL; the stored details are empty apart from a null
            // TryAgainURL.
            RedirectToFatalErrorPage(FatalError, "", null, null);
        }

        public void RedirectToFatalErrorPage(eFatalError FatalError, string ErrorField, Exception Exception)
        {
            RedirectToFatalErrorPage(FatalError, ErrorField, Exception, null);
        }

        public void RedirectToFatalErrorPage(eFatalError FatalError, string ErrorField, Exception Exception, string TryAgainURL)
        {
            // Only the error number goes in the URL, so the field, the formatted exception (empty
            // without one) and the retry URL travel in session.
            Session[FATAL_ERROR_SESSION_NAME] = new cFatalErrorInfo()
            {
                ErrorField = ErrorField,
                ExceptionText = Exception == null ? "" : Global.GetFormatedException(Exception, Request),
                TryAgainURL = TryAgainURL
            };
            // Redirect with false doesn't abort the thread, and CompleteRequest skips the rest of
            // the pipeline. Code after the call in the caller still runs. For example, error value
            // 3 gives FatalError.aspx?Error=3.
            Response.Redirect(string.Format("{0}?Error={1}", CurrentSession.Path.HTTP.FatalErrorPage, (byte)FatalError), false);
            Context.ApplicationInstance.CompleteRequest();
        }

        public void RedirectToFatalErrorPage(eMaintenanceType MaintenanceType)
        {
            // Maintenance carries only its number in the URL and stores nothing in session.
            Response.Redirect(string.Format("{0}?Maintenance={1}", CurrentSession.Path.HTTP.FatalErrorPage, (byte)MaintenanceType), false);
            Context.ApplicationInstance.CompleteRequest();
        }

        #endregion

        #region Conversions

        public static decimal ConvertToDecimal(string Value)
        {
            decimal result;
            // Text that doesn't parse gives 0, so "" and "abc" look the same as "0".
            return ConvertToDecimal(Value, out result) ? result : 0;
        }

        public static bool ConvertToDecimal(string Value, out decimal Result)
        {
            // Number style in the current culture: sign, thousands and decimal separators, but no
            // exponent. For example, under a culture with a comma decimal, "1.234,5" gives 1234.5.
            return decimal.TryParse(Value, NumberStyles.Number, CultureInfo.CurrentCulture, out Result);
        }

        public static bool ConvertToDouble(string Value, out double Result)
        {
            // Float with thousands allows an exponent, so "1e3" gives 1000.
            return double.TryParse(Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out Result);
        }

        public static float ConvertToFloat(string Value)
        {
            float result;
            // Same rules as ConvertToDouble, with 0 for text that doesn't parse.
            return float.TryParse(Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out result) ? result : 0;
        }

        public static double ConvertToDouble(string Value)
        {
            double result;
            return ConvertToDouble(Value, out result) ? result : 0;
        }

        public static int ConvertToInt(string Value)
        {
            int result;
            // Uses the default integer style; "1.5", "" and values past the int range give 0.
            return int.TryParse(Value, out result) ? result : 0;
        }

        public static int? ConvertToIntNull(string Value)
        {
            int result;
            // Unlike ConvertToInt, text that doesn't parse gives null, so an empty box can be told
            // apart from "0".
            return int.TryParse(Value, out result) ? (int?)result : null;
        }

        public static byte ConvertToByte(string Value)
        {
            byte result;
            // Only 0 to 255 parse; "256" or "-1" give 0.
            return byte.TryParse(Value, out result) ? result : (byte)0;
        }

        public static DateTime? ConvertToDateTime(string Value)
        {
            DateTime result;
            // Parsed in the current culture's date format; text that doesn't parse gives null.
            return DateTime.TryParse(Value, CultureInfo.CurrentCulture, DateTimeStyles.None, out result) ? (DateTime?)result : null;
        }

        public static DateTime? ConvertToDateTime(string Value, DateTime DefaultValue)
        {
            // Never null despite the nullable type: text that doesn't parse gives DefaultValue.
            return ConvertToDateTime(Value) ?? DefaultValue;
        }

        public static bool IsValidDecimal(string Value)
        {
            decimal result;
            return decimal.TryParse(Value, NumberStyles.Number, CultureInfo.CurrentCulture, out result);
        }

        public static bool IsValidDecimal(string Value, bool AllowEmpty)
        {
            // With AllowEmpty, null or "" pass; otherwise they fail like any text that doesn't
            // parse.
            return (AllowEmpty && string.IsNullOrEmpty(Value)) || IsValidDecimal(Value);
        }

        public static bool IsValidDouble(string Value)
        {
            double result;
            return double.TryParse(Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out result);
        }

        public static bool IsValidInt64(string Value)
        {
            // Any whole number in the long range passes; decimals don't.
            long result;
            return long.TryParse(Value, out result);
        }

        public static float Limit(float Value, float Minimum, float Maximum)
        {
            // Max is applied before Min, so when Minimum is above Maximum the result is always
            // Maximum.
            return Math.Min(Math.Max(Value, Minimum), Maximum);
        }

        public static decimal Limit(decimal Value, decimal Minimum, decimal Maximum)
        {
            return Math.Min(Math.Max(Value, Minimum), Maximum);
        }

        public static T Limit<T>(T Value, T Minimum, T Maximum) where T : IComparable<T>
        {
            // The minimum is tested first, so when Minimum is above Maximum, a value below it
            // gives Minimum. For example, Limit(0, 5, 3) gives 5 here, while the float and decimal
            // versions give 3.
            return Value.CompareTo(Minimum) < 0 ? Minimum : (Value.CompareTo(Maximum) > 0 ? Maximum : Value);
        }

        #endregion

        #region class cCurrentSession

        /// <summary>
        /// What a user's session holds: the company, terminal and user chosen, the licence, the
        /// paths, styles and scripts, and the warnings already shown.
        /// </summary>
        public class cCurrentSession
        {
            /// <summary>
            /// Null until a company is chosen; the company database, company resources and several
            /// licence flags depend on it.
            /// </summary>
            public ValleBex.Company Company;
            public bool CompanyCanBeSelected = true;
            public CertificationTools.eCertificationCountry CompanyCertificationCountry;
            public DorneTia.TerminalConfiguration TerminalConfiguration;
            public DorneTia.UserAccount UserAccount;
            /// <summary>
            /// Support and Supervisor sessions pass every rights check in HasAccess.
            /// </summary>
            public eAccessType AccessType = eAccessType.Normal;
            public cApplicationInfo ApplicationInfo = new cApplicationInfo();
            public cPath Path;
            public cStyle Style;
            public cScript Script;
            public string ModuleID;
            public string MainPageDIVDesktopSessionInformation;
            public bool FirstLoadAfterLogin;
            public bool BlockedByDigitalArchiveLicense;
            public bool ShowedDemoLimitationsInformation;
            /// <summary>
            /// These flags are set once a warning or check has run for this session, and they last
            /// as long as the session object.
            /// </summary>
            public bool WarnedUserAboutWorkingDateDifferentFromSystemDate;
            public bool WarnedUserAboutSettlementsToProcess;
            public bool WarnedUserAboutDocumentsToExportToSAFT;
            public bool WarnedUserAboutLastDatabaseBackupDate;
            public bool WarnedUserAboutCertificatesExpiringSoon;
            public bool WarnedUserAboutUserAccountPasswordsExpiringSoon;
            public bool WarnedUserAboutCapeVerdeCheckContingencyMissingReason;
            public bool CheckedUserTaxAuthorityInfo;
            public bool CheckedTaxAuthoritySeriesCommunication;
            public bool ValidatedSeriesUniqueness;

            private readonly string root;

            public cCurrentSession(System.Web.HttpRequest Request)
            {
                // ApplicationPath is "/" at the site root and "/App" under a virtual directory;
                // trimming and then adding "/" gives "/" or "/App/".
                root = Request.ApplicationPath.TrimEnd('/') + "/";
                // With no URL, the paths are relative to the host: the application path only.
                Path = new cPath();
                Style = new cStyle(root);
                Script = new cScript(root);
            }

            /// <summary>
            /// The style sheets of the style named (the user's), kept in the folder of that name
            /// under Styles/; an empty name, or a style with no folder, gives the default ones.
            /// </summary>
            public void SetStyle(string Name)
            {
                // Replaces every style path at once; cStyle falls back to the default folder when
                // the name has no folder.
                Style = new cStyle(root, Name);
            }

            /// <summary>
            /// The HTML of the session information shown on the main page: company, terminal, user
            /// and working date.
            /// </summary>
            public string GetInformation(DorneTia.GeneralConfiguration GeneralConfiguration = null)
            {
                StringBuilder information = new StringBuilder();
                if (Company != null)
                {
                    // "#0000" pads the company number to four digits, so 7 shows as 0007 and 12345
                    // stays 12345. Designations and the user name are HTML-encoded.
                    information.AppendFormat("<span class=\"cSessionCompany\">{0:#0000} - {1}</span>", Company.Number, System.Web.HttpUtility.HtmlEncode(Company.ComercialDesignation));
                }
                if (TerminalConfiguration != null)
                {
                    information.AppendFormat(" | <span class=\"cSessionTerminal\">{0} - {1}</span>", TerminalConfiguration.Code, System.Web.HttpUtility.HtmlEncode(TerminalConfiguration.Designation));
                }
                if (UserAccount != null)
                {
                    information.AppendFormat(" | <span class=\"cSessionUser\">{0}</span>", System.Web.HttpUtility.HtmlEncode(UserAccount.UserName));
                }
                // The working date is shown only when the configuration, terminal and company are
                // all known; it is formatted as a short date in the current culture.
                if (GeneralConfiguration != null && TerminalConfiguration != null && Company != null)
                {
                    information.AppendFormat(" | <span class=\"cSessionDate\">{0}</span>", Global.GetCurrentWorkingDate(GeneralConfiguration, TerminalConfiguration, Company).ToShortDateString());
                }
                return information.ToString();
            }

            #region class cPath

            /// <summary>
            /// The site's URLs.
            /// </summary>
            public class cPath
            {
                public cHTTP HTTP;

                public cPath() : this("")
                {
                }

                /// <summary>
                /// The site's URLs, from any URL of the site: an absolute URL keeps its scheme and
                /// host; the path is the application's.
                /// </summary>
                public cPath(string URL)
                {
                    // Sets HTTP at once, so the paths are never null after construction.
                    Update(URL);
                }

                public void Update(string URL)
                {
                    string host = "";
                    Uri uri;
                    // Only an absolute http or https URL gives a host: its scheme, host and port.
                    // Any other text leaves the paths host-relative.
                    if (!string.IsNullOrEmpty(URL) && Uri.TryCreate(URL, UriKind.Absolute, out uri) && uri.Scheme.StartsWith("http"))
                    {
                        host = uri.GetLeftPart(UriPartial.Authority);
                    }
                    // The path part is always the application's virtual path, never the URL's own
                    // path, with exactly one trailing slash.
                    HTTP = new cHTTP(host + (System.Web.HttpRuntime.AppDomainAppVirtualPath ?? "/").TrimEnd('/') + "/");
                }

                public class cHTTP
                {
                    public string Root;
                    public string MainPage;
                    public string FatalErrorPage;
                    public string MessageBoxPage;
                    public string DownloadPage;
                    public string Exports;
                    public string Scripts;
                    public string MFiles;
                    public string MTransactions;
                    public string MAnalyticMaps;
                    public string LanriVik;
                    public string SYVIRIO;
                    public string WebUserControls;
                    public string WebServices;
                    public cUI UI;

                    public cHTTP(string Root)
                    {
                        // Root ends in "/", so each page below is Root followed by its name.
                        this.Root = Root;
                        MainPage = Root + "MainPage.aspx";
                        FatalErrorPage = Root + "FatalError.aspx";
                        MessageBoxPage = Root + "MessageBox.aspx";
                        DownloadPage = Root + "Download.aspx";
                        Exports = Root + "Exports/";
                        Scripts = Root + "Scripts/";
                        MFiles = Root + "MFiles/";
                        MTransactions = Root + "MTransactions/";
                        MAnalyticMaps = Root + "MAnalyticMaps/";
                        LanriVik = Root + "LanriVik/";
                        SYVIRIO = Root + "SYVIRIO/";
                        WebUserControls = Root + "WebUserControls/";
                        WebServices = Root + "WebServices/";
                        // The UI pages get their own folder, Root + "UI/".
                        UI = new cUI(Root + "UI/");
                    }

                    public class cUI
                    {
                        public string ToolboxFile;
                        public string TooltipFile;
                        public string ShowImageFile;
                        public string EmailPreviewFile;
                        public string ColorPickerFile;
                        public string CalendarFile;

                        public cUI(string UI)
                        {
                            ToolboxFile = UI + "Toolbox.aspx";
                            TooltipFile = UI + "Tooltip.aspx";
                            ShowImageFile = UI + "ShowImage.aspx";
                            EmailPreviewFile = UI + "EmailPreview.aspx";
                            ColorPickerFile = UI + "ColorPicker.aspx";
                            CalendarFile = UI + "Calendar.aspx";
                        }
                    }
                }
            }

            #endregion

            #region class cStyle

            /// <summary>
            /// The style sheets and images of the site.
            /// </summary>
            public class cStyle
            {
                public string ThemePath;
                public string ImagesPath;
                public string ImagesPathMenu;
                public string DiskImagesPath;
                public string Main;
                public string OS;
                public string Menu;
                public string MenuExtra;
                public string FileList;
                public string TabStrip;
                public string DocumentIssue;
                public string jQueryMultiSelect;
                public string POS;
                public string POSOverlay;
                public string POSNano;
                public string POSModal;
                public string POSjQueryUI;
                public string POSKeyboard;
                public string POSCalendar;

                public cStyle(string Root, string Name = "")
                {
                    // The style name is used only when a folder of that name exists under the
                    // site's Styles folder on disk; otherwise every sheet comes from Styles/
                    // itself. For example, "Dark" with Styles/Dark present gives
                    // Styles/Dark/Main.css.
                    ThemePath = Root + "Styles/" + (!string.IsNullOrEmpty(Name) && System.IO.Directory.Exists(System.IO.Path.Combine(System.Web.HttpRuntime.AppDomainAppPath, "Styles", Name)) ? Name + "/" : "");
                    // Images are not themed; they always come from Images/.
                    ImagesPath = Root + "Images/";
                    ImagesPathMenu = ImagesPath + "Menu/";
                    // A disk path for file access, ending in the system's directory separator.
                    DiskImagesPath = System.IO.Path.Combine(System.Web.HttpRuntime.AppDomainAppPath, "Images") + System.IO.Path.DirectorySeparatorChar;
                    Main = ThemePath + "Main.css";
                    OS = ThemePath + "OS.css";
                    Menu = ThemePath + "Menu.css";
                    MenuExtra = ThemePath + "MenuExtra.css";
                    FileList = ThemePath + "FileList.css";
                    TabStrip = ThemePath + "TabStrip.css";
                    DocumentIssue = ThemePath + "DocumentIssue.css";
                    jQueryMultiSelect = ThemePath + "jQueryMultiSelect.css";
                    POS = ThemePath + "POS.css";
                    POSOverlay = ThemePath + "POSOverlay.css";
                    POSNano = ThemePath + "POSNano.css";
                    POSModal = ThemePath + "POSModal.css";
                    POSjQueryUI = ThemePath + "POSjQueryUI.css";
                    POSKeyboard = ThemePath + "POSKeyboard.css";
                    POSCalendar = ThemePath + "POSCalendar.css";
                }
            }

            #endregion

            #region class cScript

            /// <summary>
            /// The scripts of the site.
            /// </summary>
            public class cScript
            {
                public string Generic;
                public string MainPage;
                public string Window;
                public string WindowEffects;
                public string Prototype;
                public string Effects;
                public string Debug;
                public string Tooltip;
                public string Dragdrop;
                public string PWCOS;
                public string Peripheral;
                public string NumericUpDown;
                public string Marquee;
                public string HighCharts;
                public string HighChartsMore;
                public string HighChartsExporting;
                public string JQueryUI;
                public string JQueryUITouch;
                public string JQueryMultiSelect;
                public string POSJQuery;
                public string POSUtils;
                public string POSOverthrow;
                public string POSJQueryManoscroller;
                public string POSABModal;
                public string POSJQueryKeyboard;
                public string POSKeyboardInit;
                public string POSKeyboardsPTPT;

                public cScript(string Root)
                {
                    // Every script comes from the site's Scripts/ folder, whatever the style.
                    string scripts = Root + "Scripts/";
                    Generic = scripts + "Generic.js";
                    MainPage = scripts + "MainPage.js";
                    Window = scripts + "Window.js";
                    WindowEffects = scripts + "WindowEffects.js";
                    Prototype = scripts + "Prototype.js";
                    Effects = scripts + "Effects.js";
                    Debug = scripts + "Debug.js";
                    Tooltip = scripts + "Tooltip.js";
                    Dragdrop = scripts + "Dragdrop.js";
                    PWCOS = scripts + "PWCOS.js";
                    Peripheral = scripts + "Peripheral.js";
                    NumericUpDown = scripts + "NumericUpDown.js";
                    Marquee = scripts + "Marquee.js";
                    HighCharts = scripts + "HighCharts.js";
                    HighChartsMore = scripts + "HighChartsMore.js";
                    HighChartsExporting = scripts + "HighChartsExporting.js";
                    JQueryUI = scripts + "JQueryUI.js";
                    JQueryUITouch = scripts + "JQueryUITouch.js";
                    JQueryMultiSelect = scripts + "JQueryMultiSelect.js";
                    POSJQuery = scripts + "POSJQuery.js";
                    POSUtils = scripts + "POSUtils.js";
                    POSOverthrow = scripts + "POSOverthrow.js";
                    POSJQueryManoscroller = scripts + "POSJQueryManoscroller.js";
                    POSABModal = scripts + "POSABModal.js";
                    POSJQueryKeyboard = scripts + "POSJQueryKeyboard.js";
                    POSKeyboardInit = scripts + "POSKeyboardInit.js";
                    POSKeyboardsPTPT = scripts + "POSKeyboardsPTPT.js";
                }
            }

            #endregion
        }

        #endregion
    }
}
