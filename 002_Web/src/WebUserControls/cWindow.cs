/*
 * Builds the JavaScript calls that open, close, resize, retitle, refresh and run scripts in the
 * main page's windows, and queues them to run in the browser. Each action either returns a script
 * string or passes it to Register, which picks how to emit it from RegisterScriptType. Returned
 * strings come in two forms: the Get...Script forms carry a "javascript:" prefix for links, and
 * the Clean forms do not. The constructor reads the window's own ID and its parent's ID from the
 * query string, and these become the default targets of the scripts. Menu options are read from
 * the menu XML into OpenWindowSettings and then turned into open scripts.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Xml;

namespace Web.WebUserControls
{
    /// <summary>
    /// The window a page runs in. Every screen runs in a window of the main page (a frame that the
    /// main page's script Window.js opens, stacks and closes); this class writes the calls to that
    /// script. A window knows its own ID and its parent's from the query string that the script
    /// gives its frame (jOS, jOSP).
    /// </summary>
    public class cWindow
    {
        /// <summary>
        /// Each flag is a separate bit, so flags combine with | and travel to WindowOpen as one
        /// integer. For example, DefaultProperties is 1|4|8|128 = 141.
        /// </summary>
        [Flags]
        public enum eWindowProperties
        {
            Default = 0,
            Draggable = 1,
            Resizable = 2,
            VisibleHeader = 4,
            ShowClose = 8,
            ShowResize = 16,
            ShowScrollBars = 32,
            Scrollable = 64,
            Center = 128,
            Modal = 256,
            Dialog = 512,
            TopMost = 1024,
            MustBeUnique = 2048,
            Minimized = 4096,
            Maximized = 8192,
            ButtonMinimize = 16384,
            ButtonMaximize = 32768,
            HideMaximizeButton = 65536,
            HideWindowSizeModes = 131072,
            LoadingPage = 262144,
            UnloadParent = 524288,
            CloseAll = 1048576,
            Persistent = 2097152
        }

        public enum eWindowNotification
        {
            Nothing = 0,
            RefreshParent = 1
        }

        /// <summary>
        /// Default is not a fixed way of emitting scripts: the RegisterScriptType getter treats it
        /// as "choose automatically".
        /// </summary>
        public enum eRegisterScriptType
        {
            Default = 0,
            PageResponseWrite = 1,
            ScriptManagerRegisterStartupScript = 2,
            PageClientScriptRegisterStartupScript = 3,
            PageClientScriptRegisterStartupScriptWithTimeout = 4
        }

        /// <summary>
        /// As numbers: DefaultProperties 141, DefaultPropertiesModal 397,
        /// DefaultPropertiesMaximized 57487 and DefaultPropertiesPersistent 2097293.
        /// </summary>
        public const eWindowProperties DefaultProperties = eWindowProperties.Draggable | eWindowProperties.VisibleHeader | eWindowProperties.ShowClose | eWindowProperties.Center;
        public const eWindowProperties DefaultPropertiesModal = DefaultProperties | eWindowProperties.Modal;
        public const eWindowProperties DefaultPropertiesMaximized = DefaultProperties | eWindowProperties.Maximized | eWindowProperties.ButtonMinimize | eWindowProperties.ButtonMaximize | eWindowProperties.Resizable;
        public const eWindowProperties DefaultPropertiesPersistent = DefaultProperties | eWindowProperties.Persistent;
        public const eWindowNotification DefaultNotification = eWindowNotification.Nothing;

        /// <summary>
        /// What opening a window takes, for callers that build it in steps.
        /// </summary>
        public class OpenWindowSettings
        {
            public string Name;
            public string TitleOrResourceID;
            public string URL;
            public int Width;
            public int Height;
            /// <summary>
            /// Properties and Notification start at the defaults, so a caller that sets only the
            /// name, URL and sizes gets the standard draggable, centred window.
            /// </summary>
            public eWindowProperties Properties = DefaultProperties;
            public eWindowNotification Notification = DefaultNotification;
            public string Icon = "";
            /// <summary>
            /// When true, GetOpenScript(OpenWindowSettings) strips the "javascript:" prefix, so the
            /// script can be embedded in other code.
            /// </summary>
            public bool GetCleanVersion;
        }

        private readonly WebUIBaseDefinitions Page;
        /// <summary>
        /// Null or Default means the registration channel is chosen from the page, in the
        /// RegisterScriptType getter.
        /// </summary>
        private eRegisterScriptType? registerScriptType;
        /// <summary>
        /// Gives each registration its own key. RegisterStartupScript ignores a second script with
        /// the same type and key, so without the counter a second call in one request would be
        /// dropped.
        /// </summary>
        private int scriptCount;

        public readonly string ID;
        public readonly string ParentID;
        public readonly string ParentUpdate;
        public readonly bool ParentUpdateFireOnChangeEvent;

        public cWindow(WebUIBaseDefinitions Page)
        {
            this.Page = Page;
            HttpRequest request = Page.Request;
            // A missing query value becomes "", so ID, ParentID and ParentUpdate are never null.
            ID = request.QueryString["jOS"] ?? "";
            ParentID = request.QueryString["jOSP"] ?? "";
            ParentUpdate = request.QueryString["ParentUpdate"] ?? "";
            // True unless the value is exactly "0", so a missing parameter also means true.
            // GetOpenHelpListScript writes 0 or 1 here for the help window it opens.
            ParentUpdateFireOnChangeEvent = request.QueryString["ParentUpdateFireOnChangeEvent"] != "0";
        }

        public eRegisterScriptType RegisterScriptType
        {
            get
            {
                // An explicit, non-Default choice wins.
                if (registerScriptType.HasValue && registerScriptType.Value != eRegisterScriptType.Default)
                {
                    return registerScriptType.Value;
                }
                // Otherwise, a page with a ScriptManager registers through it, so the script also
                // runs after partial postbacks; any other page uses ClientScript.
                return ScriptManager.GetCurrent(Page) != null ? eRegisterScriptType.ScriptManagerRegisterStartupScript : eRegisterScriptType.PageClientScriptRegisterStartupScript;
            }
        }

        /// <summary>
        /// Calling with no argument returns to the automatic choice.
        /// </summary>
        public void SetRegisterScriptType(eRegisterScriptType? RegisterScriptType = null)
        {
            registerScriptType = RegisterScriptType;
        }

        #region Scripts

        private static string JS(string Text)
        {
            // Escapes the text for use inside a single-quoted JavaScript literal, so quotes or
            // line breaks in titles, URLs or values cannot end the literal early. Null becomes "".
            return HttpUtility.JavaScriptStringEncode(Text ?? "");
        }

        public static string CleanOpenWindowScript(string Script)
        {
            // Trims the script and removes a leading "javascript:" in any case. For example, "
            // javascript: top.WindowClose('a');" becomes "top.WindowClose('a');". Register expects
            // plain code, but the Get...Script forms carry the prefix.
            Script = (Script ?? "").Trim();
            return Script.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase) ? Script.Substring("javascript:".Length).Trim() : Script;
        }

        /// <summary>
        /// Runs the script in the browser once the page is loaded, the way RegisterScriptType says.
        /// </summary>
        private void Register(string Script)
        {
            string key = "cWindow" + (scriptCount++);
            switch (RegisterScriptType)
            {
                case eRegisterScriptType.PageResponseWrite:
                    // Writes the script into the response at the point where this runs, not as a
                    // startup script at the end of the form.
                    Page.Response.Write("<script type=\"text/javascript\">" + Script + "</script>");
                    break;
                case eRegisterScriptType.ScriptManagerRegisterStartupScript:
                    ScriptManager.RegisterStartupScript(Page, Page.GetType(), key, Script, true);
                    break;
                case eRegisterScriptType.PageClientScriptRegisterStartupScriptWithTimeout:
                    // Wraps the script so it runs 100 ms after the page starts it.
                    Page.ClientScript.RegisterStartupScript(Page.GetType(), key, "setTimeout(function() { " + Script + " }, 100);", true);
                    break;
                default:
                    Page.ClientScript.RegisterStartupScript(Page.GetType(), key, Script, true);
                    break;
            }
        }

        #endregion

        #region Open

        /// <summary>
        /// A window opened with no parent named (null or empty, as the calendar and colour picker
        /// controls pass) is a child of the window that opens it.
        /// </summary>
        public string GetOpenScript(string Name, string TitleOrResourceID, string URL, int Width, int Height,
            eWindowProperties Properties = DefaultProperties, eWindowNotification Notification = DefaultNotification, string Icon = "", bool CloseMenu = false, string ParentWindowID = null)
        {
            // A null title gives an empty title; any other value is looked up as a resource.
            string title = TitleOrResourceID == null ? "" : Page.Resource.GetString(TitleOrResourceID, true);
            if ((Properties & eWindowProperties.Dialog) != 0)
            {
                // A dialog is always modal, centred, with a header and a close button. A menu
                // option marked dialog sets Dialog alone (512), which becomes 512|256|128|4|8 =
                // 908 here.
                Properties |= eWindowProperties.Modal | eWindowProperties.Center | eWindowProperties.VisibleHeader | eWindowProperties.ShowClose;
            }
            // An empty icon stays empty, and an icon containing "/" is taken as a path as it is. A
            // bare file name is prefixed with the current style's menu image path.
            string icon = string.IsNullOrEmpty(Icon) || Icon.Contains("/") ? (Icon ?? "") : Page.CurrentSession.Style.ImagesPathMenu + Icon;
            // Strings are escaped and numbers are written bare. The parent is ParentWindowID when
            // given, else this window.
            return string.Format("javascript: top.WindowOpen('{0}', '{1}', '{2}', {3}, {4}, {5}, {6}, '{7}', '{8}', {9});",
                JS(Name), JS(title), JS(URL), Width, Height, (int)Properties, (int)Notification, JS(icon), JS(string.IsNullOrEmpty(ParentWindowID) ? ID : ParentWindowID), CloseMenu ? "true" : "false");
        }

        public string GetOpenScript(OpenWindowSettings Settings)
        {
            // CloseMenu and ParentWindowID are not passed, so they take their defaults: false, and
            // this window as the parent.
            string script = GetOpenScript(Settings.Name, Settings.TitleOrResourceID, Settings.URL, Settings.Width, Settings.Height, Settings.Properties, Settings.Notification, Settings.Icon);
            return Settings.GetCleanVersion ? CleanOpenWindowScript(script) : script;
        }

        public void Open(string Name, string TitleOrResourceID, string URL, int Width = 0, int Height = 0,
            eWindowProperties Properties = DefaultProperties, eWindowNotification Notification = DefaultNotification, string Icon = "")
        {
            OpenUsingScript(Name, GetOpenScript(Name, TitleOrResourceID, URL, Width, Height, Properties, Notification, Icon));
        }

        public void OpenModal(string Name, string TitleOrResourceID, string URL, int Width = 0, int Height = 0)
        {
            Open(Name, TitleOrResourceID, URL, Width, Height, DefaultPropertiesModal);
        }

        public void OpenUsingScript(string Name, string Script)
        {
            // Accepts scripts with or without the "javascript:" prefix.
            Register(CleanOpenWindowScript(Script));
        }

        public void OpenExternal(string Name, string URL, string CallerWindowID)
        {
            // Opens a plain browser window through window.open, outside the main page's windows. A
            // later call with the same Name reuses the browser window of that name.
            Register(string.Format("window.open('{0}', '{1}');", JS(URL), JS(Name)));
        }

        /// <summary>
        /// The settings of a menu option's window, as the menu file gives them.
        /// </summary>
        public OpenWindowSettings GetOpenWindowFromMenuIDSettings(string MenuID, string Parameters = "")
        {
            XmlNode option = Global.GetMenuOptionFromID(MenuID);
            // Null when the menu has no option with this ID or the option has no url attribute.
            if (option == null || option.Attributes["url"] == null)
            {
                return null;
            }
            OpenWindowSettings settings = new OpenWindowSettings();
            settings.Name = MenuID;
            // The title is the windowtitle attribute, else designation, else "".
            settings.TitleOrResourceID = option.Attributes["windowtitle"] != null ? option.Attributes["windowtitle"].Value : (option.Attributes["designation"] != null ? option.Attributes["designation"].Value : "");
            // Parameters are appended with the right separator. For example, url "List.aspx?T=1"
            // with Parameters "?A=2" gives "List.aspx?T=1&A=2", because the leading '?' or '&' is
            // trimmed first.
            settings.URL = option.Attributes["url"].Value + (string.IsNullOrEmpty(Parameters) ? "" : (option.Attributes["url"].Value.Contains("?") ? "&" : "?") + Parameters.TrimStart('?', '&'));
            // A width or height that is not a number throws a FormatException; a missing one gives
            // 0.
            settings.Width = option.Attributes["width"] == null ? 0 : Convert.ToInt32(option.Attributes["width"].Value);
            settings.Height = option.Attributes["height"] == null ? 0 : Convert.ToInt32(option.Attributes["height"].Value);
            // dialog is checked before maximized, so an option marked both opens as a dialog.
            // Dialog replaces the defaults, and GetOpenScript expands it.
            if (option.Attributes["dialog"] != null && option.Attributes["dialog"].Value == "true")
            {
                settings.Properties = eWindowProperties.Dialog;
            }
            else if (option.Attributes["maximized"] != null && option.Attributes["maximized"].Value == "true")
            {
                settings.Properties = DefaultPropertiesMaximized;
            }
            // mustbeunique is added to whichever properties were chosen above.
            if (option.Attributes["mustbeunique"] != null && option.Attributes["mustbeunique"].Value == "true")
            {
                settings.Properties |= eWindowProperties.MustBeUnique;
            }
            settings.Icon = option.Attributes["image"] != null ? option.Attributes["image"].Value : "";
            return settings;
        }

        public string GetOpenFromMenuIDScript(string MenuID, string Parameters = "")
        {
            OpenWindowSettings settings = GetOpenWindowFromMenuIDSettings(MenuID, Parameters);
            // "" when the menu option is missing; OpenFromMenuID then registers nothing.
            return settings == null ? "" : GetOpenScript(settings);
        }

        public void OpenFromMenuID(string MenuID, string Parameters = "")
        {
            string script = GetOpenFromMenuIDScript(MenuID, Parameters);
            if (script.Length > 0)
            {
                OpenUsingScript(MenuID, script);
            }
        }

        /// <summary>
        /// Opens the list of the help's option as a help window: the value chosen there goes back
        /// to the help's text box in this window.
        /// </summary>
        public string GetOpenHelpListScript(wucHelpList HelpList, int? CompanyID, bool ShowOnlyFromServiceZone, bool ShowOnlyArticlesFromCategories)
        {
            // The help window's size, title and URL come from the menu option named by the help.
            OpenWindowSettings settings = GetOpenWindowFromMenuIDSettings(HelpList.HelpWindowID);
            if (settings == null)
            {
                return "";
            }
            StringBuilder parameters = new StringBuilder();
            // ParentUpdate carries "textbox|field", URL-encoded, and the flag as 1 or 0. The help
            // window's own cWindow reads these back in its constructor as ParentUpdate and
            // ParentUpdateFireOnChangeEvent.
            parameters.AppendFormat("HWProps={0}&ParentUpdate={1}&ParentUpdateFireOnChangeEvent={2}", (int)HelpList.HelpWindowProperties,
                HttpUtility.UrlEncode(HelpList.UpdateTextbox + "|" + HelpList.UpdateField), HelpList.FireOnChangeEvent ? 1 : 0);
            if (CompanyID != null)
            {
                parameters.AppendFormat("&CompanyID={0}", CompanyID);
            }
            if (!string.IsNullOrEmpty(HelpList.CustomQuery))
            {
                parameters.AppendFormat("&CustomQuery={0}", HttpUtility.UrlEncode(HelpList.CustomQuery));
            }
            // The menu URL may already hold a query, possibly with Parameters already appended, so
            // the separator is chosen again here.
            settings.URL += (settings.URL.Contains("?") ? "&" : "?") + parameters;
            // The window name is the menu ID with "Help" appended unless the help overrides it, so
            // the help window does not share the menu window's name.
            settings.Name = string.IsNullOrEmpty(HelpList.OverrideWindowID) ? settings.Name + "Help" : HelpList.OverrideWindowID;
            if (!string.IsNullOrEmpty(HelpList.TitleOrResourceID))
            {
                settings.TitleOrResourceID = HelpList.TitleOrResourceID;
            }
            settings.Properties |= eWindowProperties.Modal;
            // The script is returned without the "javascript:" prefix.
            settings.GetCleanVersion = true;
            return GetOpenScript(settings);
        }

        #endregion

        #region Close, resize, title

        public string GetCleanCloseScript(string WindowID = null)
        {
            // A null WindowID closes this window. "" is passed through as an empty ID.
            return string.Format("top.WindowClose('{0}');", JS(WindowID ?? ID));
        }

        public string GetCloseScript(string WindowID = null)
        {
            return "javascript: " + GetCleanCloseScript(WindowID);
        }

        public string GetCloseAllScript(bool IncludingMain)
        {
            return "javascript: top.WindowCloseAll();";
        }

        public void Close(string WindowID = null)
        {
            Register(GetCleanCloseScript(WindowID));
        }

        /// <summary>
        /// Always resizes this window.
        /// </summary>
        public string GetResizeScript(int Width, int Height, bool Center = false)
        {
            return string.Format("top.WindowResize('{0}', {1}, {2}, {3});", JS(ID), Width, Height, Center ? "true" : "false");
        }

        public void Resize(int Width, int Height, bool Center = false)
        {
            Register(GetResizeScript(Width, Height, Center));
        }

        public void SetTitle(string Title)
        {
            Register(string.Format("top.WindowSetTitle('{0}', '{1}');", JS(ID), JS(Title)));
        }

        public void ToFront(string WindowID)
        {
            Register(string.Format("top.WindowToFront('{0}');", JS(WindowID)));
        }

        #endregion

        #region Refresh

        public string GetCleanRefreshScript(string WindowID)
        {
            return string.Format("top.WindowRefresh('{0}');", JS(WindowID));
        }

        public string GetRefreshScript(string WindowID)
        {
            return "javascript: " + GetCleanRefreshScript(WindowID);
        }

        public void Refresh()
        {
            Register(GetCleanRefreshScript(ID));
        }

        public string GetRefreshMainScript(bool ShowProgress = true)
        {
            return GetRefreshMainScript("", ShowProgress);
        }

        /// <summary>
        /// Reloads the main page (and with it every window); the script given runs before.
        /// </summary>
        public string GetRefreshMainScript(string ScriptBefore, bool ShowProgress)
        {
            // ScriptBefore is inserted as code, not escaped, and only a space separates it from
            // the refresh call. It must therefore be a complete statement ending in ';'.
            return string.Format("{0} top.WindowRefreshMain({1});", ScriptBefore ?? "", ShowProgress ? "true" : "false");
        }

        public void RefreshMain(bool ShowProgress)
        {
            Register(GetRefreshMainScript("", ShowProgress));
        }

        public void RefreshMain(string ScriptBefore, bool ShowProgress)
        {
            Register(GetRefreshMainScript(ScriptBefore, ShowProgress));
        }

        public void RedirectMain(string URL, string ScriptBefore = "")
        {
            // Sets the main page's location, which replaces the main page and every window in it.
            Register(string.Format("{0} top.location.href = '{1}';", ScriptBefore ?? "", JS(URL)));
        }

        /// <summary>
        /// The parent window's list is refreshed; keeping the page shows the same page of the list.
        /// </summary>
        public void RefreshParentList(bool KeepPage)
        {
            // Runs RefreshListKeepPage() or ReloadList() in the parent window; that page must
            // define them. The caller ID is empty, so no window is closed by WindowExecute.
            Register(GetExecuteJavascript(ParentID, KeepPage ? "RefreshListKeepPage();" : "ReloadList();", ""));
        }

        public void RefreshParentListAndCloseCurrentWindow(bool KeepPage = false)
        {
            // The parent's refresh comes first in the one registered script, followed by the close
            // of this window.
            Register(GetExecuteJavascript(ParentID, KeepPage ? "RefreshListKeepPage();" : "ReloadList();", "") + GetCleanCloseScript());
        }

        public void ReloadParentListAndCloseCurrentWindow()
        {
            RefreshParentListAndCloseCurrentWindow(false);
        }

        #endregion

        #region Execute javascript

        /// <summary>
        /// Runs a script in another window ("" is the main page); the caller's window, when named,
        /// closes once the script has run.
        /// </summary>
        public string GetExecuteJavascript(string WindowID, string Script, string CallerWindowID, string CallerClass = null)
        {
            // All four arguments are escaped. Script arrives at WindowExecute as a string to run
            // in the target window.
            return string.Format("top.WindowExecute('{0}', '{1}', '{2}', '{3}');", JS(WindowID), JS(Script), JS(CallerWindowID), JS(CallerClass));
        }

        /// <summary>
        /// CallerClass names the page class that asks; the browser's console names it when the
        /// script fails.
        /// </summary>
        public void ExecuteJavascript(string WindowID, string Script, string CallerWindowID, string CallerClass = null)
        {
            Register(GetExecuteJavascript(WindowID, Script, CallerWindowID, CallerClass));
        }

        public void ExecuteJavascriptSetValue(string WindowID, string ControlID, string Value, bool FireOnChange, string CallerWindowID)
        {
            // The doubled braces are String.Format escapes. The control ID and value are escaped
            // once here, and the whole script again in GetExecuteJavascript, so they survive both
            // decodings. A missing control is skipped.
            ExecuteJavascript(WindowID, string.Format("var c=document.getElementById('{0}'); if(c){{ c.value='{1}'; {2} }}", JS(ControlID), JS(Value),
                FireOnChange ? "if(c.onchange) c.onchange();" : ""), CallerWindowID);
        }

        public void ExecuteJavascriptSetInnerHTML(string WindowID, string[][] ControlsAndContents, string CallerWindowID = "")
        {
            // Each pair holds the control ID at [0] and the HTML at [1], and a pair with fewer
            // than two items throws. The scripts of all pairs are joined into one and run in a
            // single call.
            ExecuteJavascript(WindowID, string.Concat(ControlsAndContents.Select(cc => string.Format("var c=document.getElementById('{0}'); if(c) c.innerHTML='{1}';", JS(cc[0]), JS(cc[1])))), CallerWindowID);
        }

        #endregion
    }
}
