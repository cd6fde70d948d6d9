/*
 * Drives a polled progress popup for long server-side work in a windowed web UI. A caller page
 * registers a client function with ProgressMessageBoxJavascriptFunction that opens
 * ProgressBox.aspx in a child window. The caller then reports progress through SetInfo, End,
 * EndWithWarning, EndWithError or ProcessContentInClient, each of which updates one cInfo object
 * kept in session under the caller window's ID plus "ProgressWindowID". The progress page reads
 * the entry under its own window ID and schedules a one-second client timer. lnkRefresh_Click then
 * redraws the bar, icon and text from the stored state, and it stops rescheduling once the work
 * reaches a final, failed or script state.
 */
using static Web.InternalReports;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Data.Linq;
using System.Xml.Linq;
using Web.WebUserControls;

namespace Web
{
    public class ProgressBox : Web.WebUIBasePage
    {
        /// <summary>
        /// Prefix of every session key used here; the rest of the key is a window ID, so each
        /// progress window has its own entry.
        /// </summary>
        private const string PROGRESS_INFO_SESSION_NAME = "Progress.Info";
        private const int WINDOW_NORMAL_WIDTH = 430;
        private const int WINDOW_NORMAL_HEIGHT = 200;
        /// <summary>
        /// Full bar width in pixels; the bar width is this value scaled by ActualValue /
        /// MaximumValue.
        /// </summary>
        private const int PROGRESSBAR_MAX_WIDTH = 400;
        private const int WINDOW_EXTENDED_OPENED_WIDTH = 430;
        private const int WINDOW_EXTENDED_CLOSED_HEIGHT = 200;
        private const int WINDOW_EXTENDED_OPENED_HEIGHT = 325;
        /// <summary>
        /// Seconds a DelayExecuteScriptAndClose state stays on screen before lnkRefresh_Click
        /// switches it to ExecuteScriptAndClose.
        /// </summary>
        private const int DelayTimeoutInSeconds = 3;

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Image imgMessage;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl showbar;
        protected System.Web.UI.HtmlControls.HtmlGenericControl progress1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DIVButtons;
        protected Web.WebUserControls.wucButton wucButtonOk;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected System.Web.UI.WebControls.LinkButton lnkRefresh;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRExtendedText;
        protected Web.WebUserControls.wucButton wucButtonShowHideExtendedText;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DIVExtendedTextContent;
        protected System.Web.UI.WebControls.Panel panelExtendedText;
        protected System.Web.UI.WebControls.HiddenField hfProcessInClientResult;
        protected System.Web.UI.WebControls.LinkButton lbSuccessProcessingInClient;
        protected System.Web.UI.WebControls.LinkButton lbErrorProcessingInClient;

        /// <summary>
        /// States the caller writes into the shared cInfo; lnkRefresh_Click picks what to draw and
        /// whether to keep polling from the current value.
        /// </summary>
        public enum eStates
        {
            NotInited,
            Running,
            Ended,
            Canceled,
            Error,
            Close,
            ExecuteScriptAndClose,
            EndedWithWarning,
            ExecuteScript,
            EndedWithProgressWarning,
            DelayExecuteScriptAndClose,
            ProcessContentInClient
        }

        /// <summary>
        /// Progress state shared through session between the caller page, which writes it via
        /// SetInfo, and the progress page, which reads it on every load and refresh.
        /// </summary>
        public class cInfo
        {
            public eStates State;
            /// <summary>
            /// Null means the total is unknown, and a Running state then updates neither the bar
            /// nor the counter. The End helpers store -1 here, which shows the plain text without a
            /// counter.
            /// </summary>
            public int? MaximumValue;
            public int ActualValue;
            public string Text;
            public string ExtendedText;
            public string Title;
            public bool HaveCancelButton;
            public string ButtonOKText = "";
            public System.Web.UI.WebControls.Unit ButtonOKWidth = Unit.Empty;
            public bool CloseOnOK = true;
            /// <summary>
            /// Window ID of the page that last called SetInfo; OK, Cancel and Close use it to
            /// return to or close that window.
            /// </summary>
            public string CallerWindow;
            public bool CloseCaller = false;
            public bool ShowExtendedAutomatically;
            public int? EventLogID;
            public string JSFunctionToExecute;
            /// <summary>
            /// Target window for scripts; when null, every ExecuteJavascript call here falls back
            /// to Window.ParentID.
            /// </summary>
            public string WindowIDToExecuteJavascript;
            public Page Page;
            /// <summary>
            /// Start time of the delay countdown; SetInfo clears it whenever
            /// DelayExecuteScriptAndClose is set, so each such request restarts the full delay.
            /// </summary>
            public DateTime? DelayStatusStartDateTime;
            public InternalReports.cContentToBeProcessedByClient ContentToBeProcessedByClient;

            /// <summary>
            /// Fills the main fields and sets CallerWindow to empty; the remaining fields keep
            /// their initialisers until SetInfo or the helpers set them.
            /// </summary>
            public cInfo(eStates state, string Title, string Text, string JSFunctionToExecute, int? MaximumValue, int ActualValue, bool HaveCancelButton, int? EventLogID, string message,
                bool CloseCaller)
            {
                this.State = state;
                this.Title = Title;
                this.Text = Text;
                this.JSFunctionToExecute = JSFunctionToExecute;
                this.MaximumValue = MaximumValue;
                this.ActualValue = ActualValue;
                this.HaveCancelButton = HaveCancelButton;
                this.EventLogID = EventLogID;
                this.CallerWindow = string.Empty;
            }
        }

        private cInfo Info;

        /// <summary>
        /// The button handlers are wired before base.OnInit. The session entry is then created in a
        /// NotInited state if missing, so Page_Load's cast never starts from an absent entry. This
        /// also applies after the OK command or an Error refresh has cleared it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonOk.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonShowHideExtendedText.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonCancel.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            if (Session[PROGRESS_INFO_SESSION_NAME + Window.ID] == null)
                Session[PROGRESS_INFO_SESSION_NAME + Window.ID] = new cInfo(ProgressBox.eStates.NotInited, Resource.GetString("ProgressBoxTitle"), Resource.GetString("ProgressBoxInitializingMessage"), "", 0, 0, false, null, "", false);
        }

        #region "ProgressMessageBoxJavascriptFunction"
        /// <summary>
        /// Emits a client function named after the caller window ID plus "Progress". It opens the
        /// progress window only when called with the expected Argument, and otherwise closes the
        /// caller window. When a PostbackLinkID is given, it also posts back through that link if
        /// the progress window was created, so the server can start the work.
        /// </summary>
        public static void ProgressMessageBoxJavascriptFunction(Web.WebUIBasePage page, string window_title, string PostbackLinkID, string Argument)
        {
            if (page.SessionLost)
                return;

            // Drops any progress entry left from a previous run under the key SetInfo writes, so
            // the next SetInfo builds a fresh NotInited cInfo rather than inheriting, for example,
            // a sticky Canceled state.
            page.Session.Remove(PROGRESS_INFO_SESSION_NAME + page.Window.ID + "ProgressWindowID");

            string function_name = page.Window.ID + "Progress";
            string progress_window_id = page.Window.ID + "ProgressWindowID";

            // The jOS query value carries the progress window ID and jOSP the caller window ID.
            // window_title and Argument are inserted directly inside single-quoted JavaScript
            // literals.
            string script = @"function " + function_name + @"( PostBackClientID, PostBackArgument ) 
                    {
                        if ( PostBackArgument  == '" + Argument + @"')
                        {
                            parent.OpenWindow('" + progress_window_id + @"', '" + window_title + @"', 'ProgressBox.aspx?jOS=" + progress_window_id + @"&jOSP=" + page.Window.ID + @"', '" + WINDOW_NORMAL_WIDTH.ToString() + @"', '" + WINDOW_NORMAL_HEIGHT.ToString() + @"', true, false, false, false, true, false, false, false, false, false, '');" +
                (!String.IsNullOrEmpty(PostbackLinkID) ?
                            @"         if(parent.Windows.getWindow('" + progress_window_id + @"'))
                               WebForm_DoPostBackWithOptions(new WebForm_PostBackOptions('" + PostbackLinkID + @"', '', true, '', '', false, true));
                             else 
                               parent.Windows.close('" + page.Window.ID + @"');"
                    : "")
                + @"     }
                         else 
                        {
                            parent.Windows.close('" + page.Window.ID + @"');
                        }
                     }";

            page.ClientScript.RegisterClientScriptBlock(page.GetType(), function_name, script, true);
        }

        /// <summary>
        /// Returns a call to the function registered above, with an underscore prefixed to the link
        /// ID and a {0} placeholder left for string.Format. For example, window "W1" and link "lnk"
        /// give W1Progress('_lnk','{0}');. Formatting that with "ButtonCancel" yields
        /// W1Progress('_lnk','ButtonCancel');.
        /// </summary>
        public static string GetMessageBoxProgressScript(System.Web.UI.Page page, string return_linkbuttonid = "")
        {
            return ((Web.WebUIBasePage)page).Window.ID + @"Progress('_" + return_linkbuttonid + @"','{0}');";
        }
        #endregion

        #region "Set Info"
        /// <summary>
        /// The short overloads all funnel into the full SetInfo. Where not given, they pass no
        /// maximum, an empty message, no cancel button, CloseCaller true and a null script, and a
        /// null script keeps any script already stored.
        /// </summary>
        public static cInfo SetInfo(System.Web.UI.Page page, eStates state, int ActualValue)
        {
            return SetInfo(page, state, null, ActualValue, string.Empty, false, true);
        }

        public static cInfo SetInfo(System.Web.UI.Page page, eStates state, int ActualValue, string message)
        {
            return SetInfo(page, state, null, ActualValue, message, false, true);
        }

        public static cInfo SetInfo(System.Web.UI.Page page, eStates state, int? MaximumValue, int ActualValue, string message = "", bool HaveCancelButton = false)
        {
            return SetInfo(page, state, MaximumValue, ActualValue, message, HaveCancelButton, true);
        }

        public static cInfo SetInfo(System.Web.UI.Page page, eStates state, int? MaximumValue, int ActualValue, string message, bool HaveCancelButton, bool CloseCaller)
        {
            return SetInfo(page, state, MaximumValue, ActualValue, message, "", HaveCancelButton, CloseCaller, null);
        }

        public static cInfo SetInfo(System.Web.UI.Page page, eStates state, int? MaximumValue, int ActualValue, string message, bool HaveCancelButton, bool CloseCaller, string JSFunctionToExecute)
        {
            return SetInfo(page, state, MaximumValue, ActualValue, message, "", HaveCancelButton, CloseCaller, JSFunctionToExecute);
        }

        public static cInfo SetInfo(System.Web.UI.Page page, eStates state, int? MaximumValue, int ActualValue, string message, string ExtendedMessage, bool HaveCancelButton, bool CloseCaller)
        {
            return SetInfo(page, state, MaximumValue, ActualValue, message, ExtendedMessage, HaveCancelButton, CloseCaller, null);
        }

        /// <summary>
        /// Creates the entry on first use, then overwrites it field by field. A Canceled state is
        /// never replaced, so a cancel from the progress window stays visible to later callers. An
        /// empty message keeps the previous text, a null maximum or script keeps the stored one,
        /// and ExtendedText, ActualValue, CallerWindow and CloseCaller are always replaced.
        /// </summary>
        public static cInfo SetInfo(System.Web.UI.Page page, eStates state, int? MaximumValue, int ActualValue, string message, string ExtendedMessage, bool HaveCancelButton, bool CloseCaller, string JSFunctionToExecute)
        {
            // The key is built from the caller's window ID, matching the entry cleared in
            // ProgressMessageBoxJavascriptFunction and the ID under which that function opens the
            // progress window.
            string progress_window_id = ((Web.WebUIBasePage)page).Window.ID + "ProgressWindowID";

            if (page.Session[PROGRESS_INFO_SESSION_NAME + progress_window_id] == null)
                ((Web.WebUIBasePage)page).Session[PROGRESS_INFO_SESSION_NAME + progress_window_id] =
                          new cInfo(eStates.NotInited, ((Web.WebUIBasePage)page).Resource.GetString("ProgressBoxTitle"), message, "", MaximumValue, ActualValue, HaveCancelButton, null, "", CloseCaller);

            cInfo info = (cInfo)page.Session[PROGRESS_INFO_SESSION_NAME + progress_window_id];
            info.Page = page;

            if (MaximumValue.HasValue)
                info.MaximumValue = MaximumValue.Value;

            info.ActualValue = ActualValue;

            if (info.State != eStates.Canceled)
                info.State = state;

            if (message != string.Empty)
                info.Text = message;
            info.ExtendedText = ExtendedMessage;
            info.CallerWindow = ((Web.WebUIBasePage)page).Window.ID;

            info.CloseCaller = CloseCaller;
            if (JSFunctionToExecute != null)
                info.JSFunctionToExecute = JSFunctionToExecute;

            if (state == eStates.DelayExecuteScriptAndClose)
                info.DelayStatusStartDateTime = null;

            // The entry is written back so a changed session value is stored under the same key.
            page.Session[PROGRESS_INFO_SESSION_NAME + progress_window_id] = info;

            return info;
        }
        #endregion

        /// <summary>
        /// Changes the OK button caption and width read by the next Page_Load. It must run after
        /// SetInfo has created the entry; otherwise info is null and the first assignment throws.
        /// </summary>
        public static void OverrideOKButtonText(System.Web.UI.Page page, string Text, Unit Width)
        {
            string progress_window_id = ((Web.WebUIBasePage)page).Window.ID + "ProgressWindowID";
            cInfo info = (cInfo)page.Session[PROGRESS_INFO_SESSION_NAME + progress_window_id];

            info.ButtonOKText = Text;
            info.ButtonOKWidth = Width;

            page.Session[PROGRESS_INFO_SESSION_NAME + progress_window_id] = info;
        }

        #region "End"
        /// <summary>
        /// The End helpers pass -1 for both counter values. lnkRefresh_Click then sees a
        /// non-positive maximum and shows the full bar with just the message, unless a
        /// progress-warning state needs the counter.
        /// </summary>
        public static cInfo End(Page Page, string Message, string ExtendedMessage = "", bool HaveCancelButton = false, bool CloseCaller = true)
        {
            return SetInfo(Page, ProgressBox.eStates.Ended, -1, -1, Message, ExtendedMessage, HaveCancelButton, CloseCaller);
        }

        public static cInfo EndWithWarning(Page Page, string Message, string ExtendedMessage = "", bool HaveCancelButton = false, bool CloseCaller = true)
        {
            return SetInfo(Page, ProgressBox.eStates.EndedWithWarning, -1, -1, Message, ExtendedMessage, HaveCancelButton, CloseCaller);
        }

        public static cInfo EndWithError(Page Page, string Message, string ExtendedMessage = "", bool HaveCancelButton = false, bool CloseCaller = true)
        {
            return SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Message, ExtendedMessage, HaveCancelButton, CloseCaller);
        }

        /// <summary>
        /// Keeps the caller window open (CloseCaller false) and attaches the client-side content
        /// after SetInfo. A refresh seeing this state hands that content to the browser.
        /// </summary>
        public static cInfo ProcessContentInClient(Page Page, cContentToBeProcessedByClient ContentToBeProcessedByClient, string Message)
        {
            cInfo pi = SetInfo(Page, ProgressBox.eStates.ProcessContentInClient, -1, -1, Message, "", false, false);
            pi.ContentToBeProcessedByClient = ContentToBeProcessedByClient;
            return pi;
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Load runs before postback event handlers, so every click handler below relies on
            // Info having been read here.
            Info = (cInfo)Session[PROGRESS_INFO_SESSION_NAME + Window.ID];

            // The first request sets up the buttons with OK hidden and starts polling. Postbacks
            // copy the latest text and extended text, turning line breaks into <br /> tags.
            if (!IsPostBack)
            {
                imgMessage.ImageUrl = CurrentSession.Style.ImagesPath + "ajaxload2.gif";
                wucButtonOk.InitButton("ButtonOk", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonOk.Visible = false;
                wucButtonCancel.InitButton("ButtonCancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonShowHideExtendedText.InitButton("ButtonShowHideExtendedText", "", wucButton.eType.Normal, wucButton.eState.Enable);

                Refresh();
                lblMessage.Text = Resource.GetString("ProgressBoxInitializingMessage");
            }
            else
            {
                lblMessage.Text = Info.Text;

                if (!String.IsNullOrEmpty(Info.ExtendedText))
                {
                    panelExtendedText.Controls.Clear();
                    panelExtendedText.Controls.Add(new System.Web.UI.LiteralControl(Info.ExtendedText.Replace(Environment.NewLine, "<br />")));
                }
            }

            if (!String.IsNullOrEmpty(Info.ButtonOKText))
                wucButtonOk.Text = Info.ButtonOKText;

            if (Info.ButtonOKWidth != Unit.Empty)
                wucButtonOk.Width = Info.ButtonOKWidth;

            RefreshButtonOkSettings();

            // Cancel is only offered while the work can still be stopped; any ended state hides
            // it.
            if (Info.HaveCancelButton && Info.State != eStates.EndedWithWarning && Info.State != eStates.Ended && Info.State != eStates.EndedWithProgressWarning)
                wucButtonCancel.Visible = true;
            else
                wucButtonCancel.Visible = false;

            // The error branch here shows the OK button and warning icon on every load,
            // independent of the refresh path.
            if (Info.State == eStates.Error)
            {
                lnkRefresh.Visible = false;

                if (Info.HaveCancelButton)
                    wucButtonCancel.Visible = false;

                wucButtonOk.Visible = true;
                lblMessage.Text = Info.Text;

                imgMessage.ImageUrl = CurrentSession.Style.ImagesPath + "warning.png";
                UpdatePanel1.Update();
            }
        }

        /// <summary>
        /// The OK click runs the stored script first, then GetBackToWindow. It passes the caller ID
        /// only when CloseCaller is set, and an empty string otherwise.
        /// </summary>
        private void RefreshButtonOkSettings()
        {
            if (Info.CloseCaller)
                wucButtonOk.OnClick = (Info.JSFunctionToExecute != null ? Info.JSFunctionToExecute : "") + @"GetBackToWindow('" + Info.CallerWindow + @"', '" + Window.ID + @"');";
            else
                wucButtonOk.OnClick = (Info.JSFunctionToExecute != null ? Info.JSFunctionToExecute : "") + @"GetBackToWindow('', '" + Window.ID + @"');";
        }

        /// <summary>
        /// Handles the three buttons. Show/hide resizes the window. Cancel marks the shared entry
        /// Canceled and runs the script or closes windows. Any other command, in practice OK,
        /// resets the text, runs the script or closes, and clears the session entry.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {

                case "ButtonShowHideExtendedText":
                    DIVExtendedTextContent.Visible = !DIVExtendedTextContent.Visible;

                    if (DIVExtendedTextContent.Visible)
                    {
                        wucButtonShowHideExtendedText.Text = Resource.GetString("ButtonErrorHideExtendedText");
                        Window.Resize(WINDOW_NORMAL_WIDTH, WINDOW_EXTENDED_OPENED_HEIGHT, false);
                    }
                    else
                    {
                        wucButtonShowHideExtendedText.Text = Resource.GetString("ButtonErrorShowExtendedText");
                        Window.Resize(WINDOW_NORMAL_WIDTH, WINDOW_NORMAL_HEIGHT, false);
                    }

                    break;

                case "ButtonCancel":

                    lnkRefresh.Visible = false;
                    Info.State = eStates.Canceled;

                    // The stored script is used as a format string with the command as {0} and the
                    // argument as {1}, so literal braces in it must be doubled or string.Format
                    // throws.
                    if (Info.JSFunctionToExecute != null && Info.JSFunctionToExecute != string.Empty)
                        Window.ExecuteJavascript(Info.WindowIDToExecuteJavascript ?? Window.ParentID, string.Format(Info.JSFunctionToExecute, command, argument), Window.ID);
                    else
                    {
                        if (Info.CloseCaller)
                            Window.Close(Info.CallerWindow);
                        Window.Close();
                    }
                    break;

                default:

                    Info.Text = Resource.GetString("ProgressBoxInitializingMessage");

                    if (Info.JSFunctionToExecute != null && Info.JSFunctionToExecute != string.Empty)
                        Window.ExecuteJavascript(Info.WindowIDToExecuteJavascript ?? Window.ParentID, string.Format(Info.JSFunctionToExecute, command, argument), Window.ID);
                    else
                        Window.Close();

                    // Clearing the entry lets OnInit start the next request from a fresh NotInited
                    // state.
                    Session[PROGRESS_INFO_SESSION_NAME + Window.ID] = null;

                    break;
            }
        }



        /// <summary>
        /// Runs on each refresh. NotInited falls through with refresh still true, so polling
        /// continues until the caller's first SetInfo. Branches that return or set refresh to false
        /// stop it.
        /// </summary>
        protected void lnkRefresh_Click(object sender, EventArgs e)
        {
            bool refresh = true;

            if (Info.State != eStates.NotInited)
            {
                if (Info.State == eStates.Running)
                {
                    // Only counts below or at a known maximum move the bar; overshooting values
                    // leave the previous width.
                    if (Info.ActualValue <= Info.MaximumValue && Info.MaximumValue != null)
                    {
                        // A maximum below 1 is raised to 1 before dividing. For example, 25 of 100
                        // gives 400*25/100 = 100px and the label "text (25/100)".
                        if (Info.MaximumValue < 1 || Info.MaximumValue == null)
                            Info.MaximumValue = 1;

                        int progress_size = (PROGRESSBAR_MAX_WIDTH * Info.ActualValue) / (int)Info.MaximumValue;
                        progress1.Style.Add(HtmlTextWriterStyle.Width, progress_size.ToString() + "px");
                        lblMessage.Text = Info.Text + " (" + Info.ActualValue.ToString() + "/" + Info.MaximumValue.ToString() + ")";
                    }
                }

                if (Info.State == eStates.Ended || Info.State == eStates.EndedWithWarning || Info.State == eStates.EndedWithProgressWarning)
                {
                    if (Info.State == eStates.EndedWithWarning || Info.State == eStates.EndedWithProgressWarning)
                        imgMessage.ImageUrl = CurrentSession.Style.ImagesPath + "warning.png";
                    else
                        imgMessage.ImageUrl = CurrentSession.Style.ImagesPath + "information.png";

                    UpdatePanel1.Update();

                    // The final display is built only once, while OK is still hidden. That pass
                    // sets refresh to false; later refreshes with OK already visible leave refresh
                    // true and schedule another poll.
                    if (!wucButtonOk.Visible)
                    {
                        wucButtonOk.Visible = true;
                        wucButtonCancel.Visible = false;

                        // A progress warning shows the real count reached, for example 30 of 120
                        // gives 100px. Other end states show a full bar, with "max/max" only when
                        // a positive maximum is stored.
                        if (Info.State == eStates.EndedWithProgressWarning && Info.MaximumValue.GetValueOrDefault() != 0)
                        {
                            int progress_size = (PROGRESSBAR_MAX_WIDTH * Info.ActualValue) / (int)Info.MaximumValue;
                            progress1.Style.Add(HtmlTextWriterStyle.Width, progress_size.ToString() + "px");
                            lblMessage.Text = Info.Text + " (" + Info.ActualValue.ToString() + "/" + Info.MaximumValue.ToString() + ")";
                        }
                        else
                        {
                            progress1.Style.Add(HtmlTextWriterStyle.Width, PROGRESSBAR_MAX_WIDTH.ToString() + "px");

                            if (Info.MaximumValue > 0)
                                lblMessage.Text = Info.Text + " (" + Info.MaximumValue.ToString() + "/" + Info.MaximumValue.ToString() + ")";
                            else
                                lblMessage.Text = Info.Text;
                        }

                        TRExtendedText.Visible = !String.IsNullOrEmpty(Info.ExtendedText);
                        if (!String.IsNullOrEmpty(Info.ExtendedText))
                        {
                            panelExtendedText.Controls.Clear();
                            panelExtendedText.Controls.Add(new LiteralControl(Info.ExtendedText.Replace(Environment.NewLine, "<br />")));

                            // Extended text is collapsed by default unless
                            // ShowExtendedAutomatically is set. In that case it is opened and the
                            // window grows to the extended height.
                            if (!Info.ShowExtendedAutomatically)
                                Window.Resize(WINDOW_NORMAL_WIDTH, WINDOW_NORMAL_HEIGHT);
                            else{
                                DIVExtendedTextContent.Visible = true;
                                wucButtonShowHideExtendedText.Text = Resource.GetString("ButtonErrorHideExtendedText");
                                Window.Resize(WINDOW_NORMAL_WIDTH, WINDOW_EXTENDED_OPENED_HEIGHT, false);
                            }
                        }

                        refresh = false;
                    }
                }


                // The first refresh records the start time and shows the message with a full bar.
                // A later refresh switches to ExecuteScriptAndClose once more than three seconds
                // have passed: recorded at t, a poll at t+4 s switches, but one at exactly t+3 s
                // waits.
                if (Info.State == eStates.DelayExecuteScriptAndClose)
                {
                    if (!Info.DelayStatusStartDateTime.HasValue)
                    {
                        Info.DelayStatusStartDateTime = DateTime.Now;
                        lblMessage.Text = Info.Text;
                        imgMessage.ImageUrl = CurrentSession.Style.ImagesPath + "information.png";

                        UpdatePanel1.Update();
                        progress1.Style.Add(HtmlTextWriterStyle.Width, PROGRESSBAR_MAX_WIDTH.ToString() + "px");
                    }
                    else if (Info.DelayStatusStartDateTime.GetValueOrDefault().AddSeconds(DelayTimeoutInSeconds) < DateTime.Now)
                        Info.State = eStates.ExecuteScriptAndClose;
                }


                // This also runs in the same call right after the delay expires. When CloseCaller
                // is set, the caller's close script is appended to the stored script. It passes
                // this window's ID where ExecuteScript passes an empty string, and returns without
                // scheduling another poll.
                if (Info.State == eStates.ExecuteScriptAndClose)
                {
                    progress1.Style.Add(HtmlTextWriterStyle.Width, PROGRESSBAR_MAX_WIDTH.ToString() + "px");

                    if (Info.CloseCaller)
                        Info.JSFunctionToExecute += Window.GetCleanCloseScript(Info.CallerWindow);

                    Window.ExecuteJavascript(Info.WindowIDToExecuteJavascript ?? Window.ParentID, Info.JSFunctionToExecute, Window.ID, GetType().ToString());
                    return;
                }

                if (Info.State == eStates.ExecuteScript)
                {
                    progress1.Style.Add(HtmlTextWriterStyle.Width, PROGRESSBAR_MAX_WIDTH.ToString() + "px");

                    if (Info.CloseCaller)
                        Info.JSFunctionToExecute += Window.GetCleanCloseScript(Info.CallerWindow);

                    Window.ExecuteJavascript(Info.WindowIDToExecuteJavascript ?? Window.ParentID, Info.JSFunctionToExecute, "", GetType().ToString());
                    return;
                }

                // Hands the stored content to the browser with the hidden field's client ID and
                // the postback references of the success and error links. The result then arrives
                // through those link handlers rather than another poll.
                if (Info.State == eStates.ProcessContentInClient)
                {
                    Info.ContentToBeProcessedByClient.Process(this.Page, CurrentSession.Path.HTTP.Scripts, "", hfProcessInClientResult.ClientID, ClientScript.GetPostBackEventReference(lbSuccessProcessingInClient, "") + ";", ClientScript.GetPostBackEventReference(lbErrorProcessingInClient, "") + ";");
                    return;
                }

                // Error resets the bar to zero width.
                if (Info.State == eStates.Error)
                {
                    progress1.Style.Add(HtmlTextWriterStyle.Width, "0px");
                    lblMessage.Text = Info.Text;

                    // After an error the session entry is cleared and polling stops, so the error
                    // text stays on screen.
                    Session[PROGRESS_INFO_SESSION_NAME + Window.ID] = null;
                    refresh = false;
                }

                // Closes the caller window first when requested, then this window, with no further
                // poll.
                if (Info.State == eStates.Close)
                {
                    if (Info.CloseCaller)
                        Window.Close(Info.CallerWindow);
                    Window.Close();
                    return;
                }
            }


            if (refresh)
                Refresh();
        }

        /// <summary>
        /// Registers a one-second timeout calling the client RefreshProgress function. The fixed
        /// "OnLoad" key means at most one such script is registered per response.
        /// </summary>
        private void Refresh()
        {
            ScriptManager.RegisterStartupScript(this, GetType(), "OnLoad", "setTimeout('RefreshProgress()', 1000);", true);
        }

        /// <summary>
        /// The browser stores its result in the hidden field HTML-encoded, so it is decoded before
        /// parsing. The exception it carries is logged, then the content's error message is shown
        /// with OK bound to the error script.
        /// </summary>
        protected void lbErrorProcessingInClient_Click(object sender, EventArgs e)
        {
            cPeripheralTools.cClientResponse ClientResponse = cPeripheralTools.ParseClientResponse(Resource, Server.HtmlDecode(hfProcessInClientResult.Value));

            LogTools.Add(Web.LogTools.eType.PrintError, ClientResponse.Exception.Message, Global.GetFormatedException(ClientResponse.Exception, this.Page.Request));

            lblMessage.Text = Info.ContentToBeProcessedByClient.MessageToShowOnError;
            imgMessage.ImageUrl = CurrentSession.Style.ImagesPath + "warning.png";

            UpdatePanel1.Update();

            wucButtonOk.Visible = true;
            wucButtonOk.OnClick = Info.ContentToBeProcessedByClient.ScriptToBeExecutedOnError;
            wucButtonOk.RefreshOnClick();
            wucButtonCancel.Visible = false;
        }
        /// <summary>
        /// With a success message, the page shows it and binds OK to the success script. Without
        /// one, the success script runs at once in the target window.
        /// </summary>
        protected void lbSuccessProcessingInClient_Click(object sender, EventArgs e)
        {
            progress1.Style.Add(HtmlTextWriterStyle.Width, PROGRESSBAR_MAX_WIDTH.ToString() + "px");

            if (!String.IsNullOrEmpty(Info.ContentToBeProcessedByClient.MessageToShowOnSuccess))
            {
                lblMessage.Text = Info.ContentToBeProcessedByClient.MessageToShowOnSuccess;
                imgMessage.ImageUrl = CurrentSession.Style.ImagesPath + "information.png";

                UpdatePanel1.Update();

                wucButtonOk.Visible = true;
                wucButtonOk.OnClick = Info.ContentToBeProcessedByClient.ScriptToBeExecutedOnSuccess;
                wucButtonOk.RefreshOnClick();
                wucButtonCancel.Visible = false;
            }
            else
                Window.ExecuteJavascript(Info.WindowIDToExecuteJavascript ?? Window.ParentID, Info.ContentToBeProcessedByClient.ScriptToBeExecutedOnSuccess, Window.ID, GetType().ToString());
        }
    }
}
