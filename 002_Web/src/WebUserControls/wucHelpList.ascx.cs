/*
 * Attaches a click handler to a help div whose script comes from the page's
 * Window.GetOpenHelpListScript, which is given this control itself plus CompanyID and the two
 * "ShowOnly" flags. The string, flag and nullable properties only hold configuration; none of them
 * runs code when set. Page_Load calls Update on every load and then sets the magnifying-glass
 * image, so any property that the script depends on must be set before Page_Load, or Update must
 * be called again afterwards.
 */
namespace Web.WebUserControls
{
    using System;
    public class wucHelpList : System.Web.UI.UserControl
    {
        #region fields

        /// <summary>
        /// The string settings default to empty strings rather than null, and _FireOnChangeEvent
        /// starts as true.
        /// </summary>
        private string _HelpWindowID = "";
        private string _TitleOrResourceID = "";
        private string _OverrideWindowID = "";
        private string _UpdateTextbox = "";
        private string _UpdateField = "";
        private bool _FireOnChangeEvent = true;
        /// <summary>
        /// This holds the default enum value until Init_HelpList or the property setter assigns
        /// flags.
        /// </summary>
        private wucFileList.eFileListQueryProperties _HelpWindowProperties;
        private bool _ShowOnlyFromServiceZone;
        private bool _ShowOnlyArticlesFromCategories;

        protected System.Web.UI.HtmlControls.HtmlGenericControl HelpDiv;
        protected System.Web.UI.HtmlControls.HtmlImage HelpImage;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Update rebuilds onclick from the current property values, so changes made after this
            // point are not reflected unless Update runs again.
            Update();

            // The image URL is the session style's ImagesPath prefix followed by the file name.
            HelpImage.Src = string.Format("{0}MagnifyingGlass16x16.gif", ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath);
        }

        #endregion fields

        #region overrides

        #endregion overrides

        #region methods

        #endregion methods

        #region events

        #endregion events

        #region properties

        public string HelpWindowID
        {
            get { return _HelpWindowID; }
            set { _HelpWindowID = value; }
        }
        public string TitleOrResourceID
        {
            get { return _TitleOrResourceID; }
            set { _TitleOrResourceID = value; }
        }
        public string OverrideWindowID
        {
            get { return _OverrideWindowID; }
            set { _OverrideWindowID = value; }
        }
        public string UpdateTextbox
        {
            get { return _UpdateTextbox; }
            set { _UpdateTextbox = value; }
        }
        public string UpdateField
        {
            get { return _UpdateField; }
            set { _UpdateField = value; }
        }
        public bool FireOnChangeEvent
        {
            get { return _FireOnChangeEvent; }
            set { _FireOnChangeEvent = value; }
        }
        public string CustomQuery { get; set; }
        /// <summary>
        /// CompanyID stays null unless it is set, and it is passed to the script builder as-is.
        /// </summary>
        public int? CompanyID { get; set; }
        public wucFileList.eFileListQueryProperties HelpWindowProperties
        {
            get { return _HelpWindowProperties; }
            set { _HelpWindowProperties = value; }
        }

        public bool ShowOnlyFromServiceZone
        {
            get { return _ShowOnlyFromServiceZone; }
            set { _ShowOnlyFromServiceZone = value; }
        }

        public bool ShowOnlyArticlesFromCategories
        {
            get { return _ShowOnlyArticlesFromCategories; }
            set { _ShowOnlyArticlesFromCategories = value; }
        }

        #endregion properties

        public void Init_HelpList(string Help_WindowID, string Update_Textbox, string Update_Field)
        {
            // The short overload defaults the window properties to ShowOnlyValid combined with
            // ShowTable.
            Init_HelpList(Help_WindowID, Update_Textbox, Update_Field, wucFileList.eFileListQueryProperties.ShowOnlyValid | wucFileList.eFileListQueryProperties.ShowTable);
        }
        /// <summary>
        /// This only assigns the four properties and does not call Update, so the handler picks
        /// them up at the next Update, such as the one in Page_Load.
        /// </summary>
        public void Init_HelpList(string Help_WindowID, string Update_Textbox, string Update_Field, wucFileList.eFileListQueryProperties Help_WindowProperties)
        {
            HelpWindowID = Help_WindowID;
            UpdateTextbox = Update_Textbox;
            UpdateField = Update_Field;
            HelpWindowProperties = Help_WindowProperties;
        }

        public void Update()
        {
            // Setting cancelBubble before the generated script runs keeps the click from bubbling
            // up to the onclick handlers of enclosing elements.
            HelpDiv.Attributes["onclick"] = string.Format("event.cancelBubble = true; {0}", ((WebUIBasePage)Page).Window.GetOpenHelpListScript(this, CompanyID, ShowOnlyFromServiceZone, ShowOnlyArticlesFromCategories));
        }
    }
}
