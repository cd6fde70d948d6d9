/*
 * Renders a calendar icon link that opens a calendar page in a dialog window built by the hosting
 * page's window helper. On load it registers one client function, OpenCalendarWindow, that fills a
 * window-open script template with a title and URL and runs it. It then builds the calendar URL
 * from the configured properties and points the icon's href at that function. The host page must
 * derive from WebUIBasePage, since every step casts Page to it.
 */
#region NameSpace
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
#endregion
namespace Web.WebUserControls
{
    public partial class wucCalendar : System.Web.UI.UserControl
    {
        #region "Properties"
        /// <summary>
        /// Client ID of the input tied to the calendar; it goes into the query string and is also
        /// the element whose current value is sent as ControlValue.
        /// </summary>
        private string _ControlToUpdate;
        private string _JSFunctionToExecute;
        private string _TitleResourceID;
        /// <summary>
        /// Only sent when ControlToUpdate is set, as "&amp;FireOnChangeEvent=1".
        /// </summary>
        private bool _FireOnChangeEvent;
        /// <summary>
        /// Switches both the window size and the ShowPOSCalendar flag in the query.
        /// </summary>
        private bool _ShowPOSCalendar;

        public string ControlToUpdate
        {
            get { return _ControlToUpdate; }
            set { _ControlToUpdate = value; }
        }
        public string JSFunctionToExecute
        {
            get { return _JSFunctionToExecute; }
            set { _JSFunctionToExecute = value; }
        }
        public string TitleResourceID
        {
            get { return _TitleResourceID; }
            set { _TitleResourceID = value; }
        }
        public bool FireOnChangeEvent
        {
            get { return _FireOnChangeEvent; }
            set { _FireOnChangeEvent = value; }
        }

        public bool ShowPOSCalendar
        {
            get { return _ShowPOSCalendar; }
            set { _ShowPOSCalendar = value; }
        }

        #endregion
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The template keeps the placeholders ##TITLE## and ##URL?## for the client function
            // to replace; the two size arguments are 250 and 200, or 350 and 350 when
            // ShowPOSCalendar is on.
            string OpenWindowScript = ((WebUIBasePage)Page).Window.GetOpenScript("Calendar", "##TITLE##", "##URL?##", !ShowPOSCalendar ? 250 : 350, !ShowPOSCalendar ? 200 : 350,
                                                           cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog, cWindow.eWindowNotification.Nothing, "", false, "");
            // In the client function, a non-empty txtClientID appends that element's value as
            // ControlValue, then both placeholders are replaced and the result is run with eval;
            // "\\?" in the C# literal becomes "\?" in the regex so "?" is matched literally.
            string JSCallScript = "function OpenCalendarWindow(title,url,txtClientID)\n" +
                                  "{\n" +
                                  "   if(txtClientID)\n" +
                                  "       url+='&ControlValue='+document.getElementById(txtClientID).value;\n" +
                                  string.Format("   var OpenWindowScript=\"{0}\";\n", OpenWindowScript.Replace("\"", "\"\"")) +
                                  "   OpenWindowScript=OpenWindowScript.replace(/##TITLE##/,title);\n" +
                                  "   OpenWindowScript=OpenWindowScript.replace(/##URL\\?##/,url);\n" +
                                  "   eval(OpenWindowScript);\n" +
                                  "}";

            // Registered by control type and key, so several calendars on one page share one copy
            // of the function.
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "JSOpenCalendarWindow", JSCallScript, true);

            string ControlToUpdateArg = "";
            // E.g. ControlToUpdate "txtDate" with FireOnChangeEvent on and the plain calendar
            // yields "?dummy=0&ControlToUpdate=txtDate&FireOnChangeEvent=1&ShowPOSCalendar=false"
            // after the file name.
            if (_ControlToUpdate != null && _ControlToUpdate != "")
            {
                ControlToUpdateArg = string.Format("&ControlToUpdate={0}{1}", _ControlToUpdate, _FireOnChangeEvent ? "&FireOnChangeEvent=1" : "");
            }
            string JSFunctionToExecuteArg = "";
            if (_JSFunctionToExecute != null && _JSFunctionToExecute != "")
            {
                JSFunctionToExecuteArg = string.Format("&JSFunctionToExecute={0}", _JSFunctionToExecute);
            }
            string ShowPOSCalendarArg = "";
            // The flag is always sent, as true or false.
            if (ShowPOSCalendar)
            {
                ShowPOSCalendarArg = "&ShowPOSCalendar=true";
            }
            else
            {
                ShowPOSCalendarArg = "&ShowPOSCalendar=false";
            }
            // The icon file name is fixed; only the folder comes from the session's style.
            imgCalendar.ImageUrl = string.Format("{0}calendar.png", ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath);
            // The fixed "?dummy=0" lets every later parameter start with "&"; a null
            // ControlToUpdate is formatted as '', which the client function treats as no field.
            anchorCalendar.Attributes.Add("href", string.Format("javascript: void(OpenCalendarWindow('{0}','{1}','{2}'));",
                                                                                   ((WebUIBasePage)Page).Resource.GetString(TitleResourceID, true),
                                                                                   string.Format("{0}?dummy=0{1}{2}{3}", 
                                                                                                 ((WebUIBasePage)Page).CurrentSession.Path.HTTP.UI.CalendarFile, 
                                                                                                 ControlToUpdateArg, 
                                                                                                 JSFunctionToExecuteArg,
                                                                                                 ShowPOSCalendarArg),
                                                                                   ControlToUpdate)
                                 );
        }
    }
}
