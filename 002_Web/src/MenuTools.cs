/*
 * Builds a DevExpress menu tree from an XML option list and finds items in it by name. The
 * constructor stores the menu and page and calls Init, which takes the caller's disabled and
 * hidden option lists and the end-of-day option id. Callers then fill dicCheckOptions and set
 * ShortcutRegister before calling the public AddOption, because both are read only while items are
 * created. AddOption walks the XML recursively: it filters each option by visibility, GDPR and
 * page permission, translates its text, registers its shortcut through ParseShortcut and
 * GetShortcutDesignation, and builds the script that opens its window. GetMenuItem later searches
 * the finished tree depth first.
 */
namespace Web
{
    using Web.WebUserControls;
    using Web.BusinessFunctions;
    using Web.LanriVik;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    public class MenuTools
    {
        /// <summary>
        /// Option id of the end-of-month page, set in Init; the menu option with this id gets a
        /// designation that depends on the end-of-day processing mode.
        /// </summary>
        private string EndOfDayOptionID = "";
        private DevExpress.Web.ASPxMenu dxMenu;
        /// <summary>
        /// Maps option ids to whether their menu item is shown checked; it is read only while
        /// AddOption builds items, so entries added afterwards do not change items already built.
        /// </summary>
        public Dictionary<string, bool> dicCheckOptions = new Dictionary<string, bool>();
        /// <summary>
        /// Option ids listed here are disabled only when the session has a user account; the
        /// constructor replaces this list when it is given one.
        /// </summary>
        public List<string> listDisabledOptions = new List<string>();
        /// <summary>
        /// Option ids listed here are hidden only when the session has a user account; the
        /// constructor replaces this list when it is given one.
        /// </summary>
        public List<string> listHiddenOptions = new List<string>();
        private Web.WebUIBaseDefinitions Page;
        /// <summary>
        /// Receives the key, the Shift, Alt and Ctrl flags and the option id for each enabled
        /// option with a parsable shortcut; when null, no shortcut is registered or added to item
        /// text.
        /// </summary>
        public System.Action<char, bool, bool, bool, string> ShortcutRegister;

        public MenuTools(DevExpress.Web.ASPxMenu Menu, Web.WebUIBaseDefinitions page, List<string> listDisabledOptions = null, List<string> listHiddenOptions = null)
        {
            this.dxMenu = Menu;
            this.Init(page, listDisabledOptions, listHiddenOptions);
        }

        /// <summary>
        /// Builds items directly under the menu root; when GDPRCanAccessPersonalInformation is
        /// false, options flagged as holding personal information are dropped at every depth.
        /// </summary>
        public void AddOption(System.Xml.XmlNode XMLOptionList, bool GDPRCanAccessPersonalInformation)
        {
            this.AddOption(this.dxMenu.Items, XMLOptionList, GDPRCanAccessPersonalInformation);
        }

        /// <summary>
        /// Appends one item per XML element to ParentOption and recurses for children. Elements
        /// without an id become separators: a separator is dropped when the collection is still
        /// empty or the previous kept entry was a separator, otherwise it marks the next added item
        /// with BeginGroup. For example, item A, two separators and item B give A and B, with B
        /// beginning a group.
        /// </summary>
        private void AddOption(DevExpress.Web.MenuItemCollection ParentOption, System.Xml.XmlNode XMLOptionList, bool GDPRCanAccessPersonalInformation)
        {
            bool hasChildren;
            bool lastWasSeparator = false;
            bool beginGroup = false;
            foreach (System.Xml.XmlNode node in XMLOptionList)
            {
                if (node.NodeType == System.Xml.XmlNodeType.Comment)
                {
                    continue;
                }
                // Options whose visible or menu attribute is "false" are skipped together with
                // their whole subtree.
                if (((node.Attributes["visible"] != null) && (node.Attributes["visible"].Value == "false")) || ((node.Attributes["menu"] != null) && (node.Attributes["menu"].Value == "false")))
                {
                    continue;
                }
                DevExpress.Web.MenuItem item = new DevExpress.Web.MenuItem();
                if (node.Attributes["id"] != null)
                {
                    // Options filtered out here return before lastWasSeparator is reset, so a
                    // separator before them still counts as the last entry.
                    if (!GDPRCanAccessPersonalInformation && GDPR.MenuOptionHasPersonalInformation(node.Attributes["id"].Value))
                    {
                        continue;
                    }
                    if (!this.Page.IsMenuOptionAvailable(node.Attributes["id"].Value, null, eOptionCheck.CanRead))
                    {
                        continue;
                    }
                    item.Name = node.Attributes["id"].Value;
                    string key = "";
                    if (node.Attributes["designation"] != null)
                    {
                        item.Text = "";
                        if (node.Attributes["id"] != null)
                        {
                            // The 16 by 16 icon is set only when an image is given and iconspace
                            // is not "false".
                            if (((node.Attributes["iconspace"] == null) || (node.Attributes["iconspace"].Value != "false")) && (node.Attributes["image"] != null))
                            {
                                item.Image.Url = this.Page.CurrentSession.Style.ImagesPathMenu + node.Attributes["image"].Value;
                                item.Image.Width = 0x10;
                                item.Image.Height = 0x10;
                            }
                        }
                        key = node.Attributes["designation"].Value;
                        // For the end-of-day option, the resource key depends on whether
                        // end-of-day processing is manual, and it replaces the designation from
                        // the XML.
                        if (item.Name == this.EndOfDayOptionID)
                        {
                            if (BFEndOfDay.IsProcessingManual(this.Page.generalConfiguration, this.Page.CurrentSession.TerminalConfiguration))
                            {
                                key = "|MenuUtilsEndOfDay";
                            }
                            else
                            {
                                key = "|MenuUtilsEndOfMonth";
                            }
                        }
                        // A non-empty country-specific attribute, named designation followed by
                        // the country code, overrides every key chosen above, the end-of-day one
                        // included.
                        string tagName = "designation" + CertificationTools.GetCountryCode(this.Page.CurrentSession.CompanyCertificationCountry);
                        if ((node.Attributes[tagName] != null) && !string.IsNullOrEmpty(node.Attributes[tagName].Value))
                        {
                            key = node.Attributes[tagName].Value;
                        }
                        item.Text = this.Page.Resource.GetString(key, true);
                        if ((node.Attributes["toolbox"] != null) && (node.Attributes["toolbox"].Value == "true"))
                        {
                            item.GroupName = "toolbox";
                        }
                        if (this.dicCheckOptions.ContainsKey(node.Attributes["id"].Value) && this.dicCheckOptions[node.Attributes["id"].Value])
                        {
                            item.Checked = true;
                        }
                    }
                    // Without a user account, Enabled and Visible keep the MenuItem defaults.
                    if (this.Page.CurrentSession.UserAccount != null)
                    {
                        item.Enabled = !this.listDisabledOptions.Any<string>(ldo => (ldo == node.Attributes["id"].Value));
                        item.Visible = !this.listHiddenOptions.Any<string>(ldo => (ldo == node.Attributes["id"].Value));
                    }
                    // The shortcut attribute value is passed through Resource.GetString before
                    // parsing. For example, "Ctrl+Shift+s" registers S with Ctrl and Shift and
                    // turns the text "Save" into "Save (Ctrl+Shift+S)".
                    if (((item.Enabled && (node.Attributes["shortcut"] != null)) && (this.ShortcutRegister != null)) && this.ParseShortcut(this.Page.Resource.GetString(node.Attributes["shortcut"].Value, true), out char keyCode, out bool shiftKey, out bool altKey, out bool ctrlKey))
                    {
                        this.ShortcutRegister(keyCode, shiftKey, altKey, ctrlKey, node.Attributes["id"].Value);
                        item.Text = item.Text + " (" + this.GetShortcutDesignation(keyCode, shiftKey, altKey, ctrlKey) + ")";
                    }
                    // ChildNodes counts every child node, comments included; skipchildonmainmenu
                    // set to "true" keeps the children out of this menu.
                    hasChildren = (node.ChildNodes.Count > 0) && ((node.Attributes["skipchildonmainmenu"] == null) || (node.Attributes["skipchildonmainmenu"].Value != "true"));
                    // Disabled options get no URL here; URLs containing javascript: are used as
                    // given.
                    if ((node.Attributes["url"] != null) && item.Enabled)
                    {
                        if (node.Attributes["url"].Value.ToLower().IndexOf("javascript:") >= 0)
                        {
                            item.NavigateUrl = node.Attributes["url"].Value;
                        }
                        else if ((node.Attributes["toolbox"] != null) && (node.Attributes["toolbox"].Value == "true"))
                        {
                            string script = this.Page.Window.GetOpenScript("Toolbox", "", this.Page.CurrentSession.Path.HTTP.UI.ToolboxFile, 0x5e, 420, cWindow.eWindowProperties.MustBeUnique | cWindow.eWindowProperties.HideMaximizeButton | cWindow.eWindowProperties.HideWindowSizeModes, cWindow.eWindowNotification.Nothing, "", false, "");
                            // The javascript: prefix is removed from the generated open script so
                            // that it can follow the CanOpenToolboxWindow guard inside one
                            // javascript: URL.
                            script = script.Replace("javascript:", "");
                            item.NavigateUrl = $"javascript: if(CanOpenToolboxWindow()) {script}";
                        }
                        else
                        {
                            cWindow.eWindowProperties properties;
                            // dialog takes precedence over maximized; mustbeunique is then added
                            // to whichever base property set was chosen.
                            if ((node.Attributes["dialog"] != null) && (node.Attributes["dialog"].Value == "true"))
                            {
                                properties = cWindow.eWindowProperties.Dialog;
                            }
                            else if ((node.Attributes["maximized"] != null) && (node.Attributes["maximized"].Value == "true"))
                            {
                                properties = cWindow.DefaultPropertiesMaximized;
                            }
                            else
                            {
                                properties = cWindow.DefaultProperties;
                            }
                            if ((node.Attributes["mustbeunique"] != null) && (node.Attributes["mustbeunique"].Value == "true"))
                            {
                                properties |= cWindow.eWindowProperties.MustBeUnique;
                            }
                            // Without a windowtitle attribute the title is the resource key, not
                            // the translated text; a country-specific windowtitle attribute
                            // replaces it whenever present, even if empty.
                            string windowTitle = (node.Attributes["windowtitle"] == null) ? key : node.Attributes["windowtitle"].Value;
                            string titleTagName = "windowtitle" + CertificationTools.GetCountryCode(this.Page.CurrentSession.CompanyCertificationCountry);
                            if (node.Attributes[titleTagName] != null)
                            {
                                windowTitle = node.Attributes[titleTagName].Value;
                            }
                            // A missing width or height is passed as 0, and a non-numeric value
                            // makes Convert.ToInt32 throw FormatException; options without an
                            // image pass EmptyIcon.gif.
                            item.NavigateUrl = this.Page.Window.GetOpenScript(node.Attributes["id"].Value, windowTitle, node.Attributes["url"].Value, (node.Attributes["width"] == null) ? 0 : Convert.ToInt32(node.Attributes["width"].Value), (node.Attributes["height"] == null) ? 0 : Convert.ToInt32(node.Attributes["height"].Value), properties, cWindow.DefaultNotification, (node.Attributes["image"] != null) ? node.Attributes["image"].Value : "EmptyIcon.gif", !hasChildren, "");
                        }
                    }
                    else if (hasChildren)
                    {
                        // An option with children but no usable URL gets "#" as its target.
                        item.NavigateUrl = "#";
                    }
                    if (hasChildren && item.Enabled)
                    {
                        this.AddOption(item.Items, node, GDPRCanAccessPersonalInformation);
                        // A parent whose children were all filtered out is dropped, yet
                        // lastWasSeparator is still reset below.
                        if (item.Items.Count == 0)
                        {
                            item = null;
                        }
                    }
                    lastWasSeparator = false;
                }
                else
                {
                    item = null;
                    // A separator at the start of a collection, or right after another separator,
                    // is dropped.
                    if (lastWasSeparator || (ParentOption.Count == 0))
                    {
                        item = null;
                    }
                    else
                    {
                        beginGroup = true;
                        lastWasSeparator = true;
                    }
                }
                if (item != null)
                {
                    // beginGroup stays set until the next kept item uses it, so a trailing
                    // separator adds nothing.
                    if (beginGroup)
                    {
                        item.BeginGroup = true;
                        beginGroup = false;
                    }
                    ParentOption.Add(item);
                }
            }
        }

        /// <summary>
        /// Builds the label in the fixed order Ctrl, Alt, Shift, then the key; for example, Shift
        /// and Ctrl with 'S' give "Ctrl+Shift+S".
        /// </summary>
        private string GetShortcutDesignation(char keyCode, bool shiftKey, bool altKey, bool ctrlKey)
        {
            List<string> source = new List<string>();
            if (ctrlKey)
            {
                source.Add("Ctrl");
            }
            if (altKey)
            {
                source.Add("Alt");
            }
            if (shiftKey)
            {
                source.Add("Shift");
            }
            source.Add(keyCode.ToString());
            return string.Join("+", source);
        }

        /// <summary>
        /// Depth-first, pre-order search by Name: a parent is checked before its children, the
        /// first match is returned, and null is returned when nothing matches.
        /// </summary>
        public static DevExpress.Web.MenuItem GetMenuItem(DevExpress.Web.MenuItemCollection menuItems, string optionID)
        {
            foreach (DevExpress.Web.MenuItem item in menuItems)
            {
                if (item.Name == optionID)
                {
                    return item;
                }
                if (!item.HasChildren)
                {
                    continue;
                }
                DevExpress.Web.MenuItem item2 = GetMenuItem(item.Items, optionID);
                if (item2 != null)
                {
                    return item2;
                }
            }
            return null;
        }

        /// <summary>
        /// Null lists keep the empty lists from the field initialisers; non-null lists are used as
        /// the same instances, so later changes by the caller are seen here. An EndOfMonth instance
        /// is created only to read its PageOptionID.
        /// </summary>
        private void Init(Web.WebUIBaseDefinitions page, List<string> _listDisabledOptions, List<string> _listHiddenOptions)
        {
            this.Page = page;
            if (_listDisabledOptions != null)
            {
                this.listDisabledOptions = _listDisabledOptions;
            }
            if (_listHiddenOptions != null)
            {
                this.listHiddenOptions = _listHiddenOptions;
            }
            Web.LanriVik.EndOfMonth monthOfMonth = new Web.LanriVik.EndOfMonth();
            this.EndOfDayOptionID = monthOfMonth.PageOptionID;
        }

        /// <summary>
        /// Splits on '+' and returns true only when a key character was found, so modifiers alone,
        /// such as "Ctrl+Shift", return false. The exact token "plus" stands for the '+' key,
        /// because "Ctrl++" splits into "Ctrl" and two empty parts that are skipped, which leaves
        /// no key.
        /// </summary>
        private bool ParseShortcut(string shortcut, out char keyCode, out bool shiftKey, out bool altKey, out bool ctrlKey)
        {
            keyCode = '\0';
            shiftKey = false;
            altKey = false;
            ctrlKey = false;
            foreach (string str in shortcut.Split(new char[] { '+' }))
            {
                if (str == "plus")
                {
                    keyCode = '+';
                    continue;
                }
                if (string.IsNullOrEmpty(str))
                {
                    continue;
                }
                switch (str.ToLower().Trim())
                {
                    case "shift":
                        shiftKey = true;
                        continue;
                    case "alt":
                        altKey = true;
                        continue;
                    case "ctrl":
                        ctrlKey = true;
                        continue;
                }
                // Any other token sets the key to its upper-cased first character, so "F5" gives
                // 'F', and a later token replaces an earlier one.
                if (str.Length > 0)
                {
                    keyCode = str.ToUpper()[0];
                }
            }
            return (keyCode != '\0');
        }
    }
}
