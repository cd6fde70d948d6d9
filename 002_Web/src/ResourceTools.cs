/*
 * Translates the text of ASP.NET pages and reports through resource lookups, and turns control
 * tooltips into client-side mouse handlers. A cResource is built for one culture. It sets the
 * current thread's culture and takes the resources compiled into the application as the fallback.
 * It then tries to load a culture-specific resource assembly from the resources folder, keeping
 * loaded assemblies per culture in the shared ResourceAssemblyCache. The SetResource overloads
 * walk a control tree or a report and replace each text that carries the '|' marker with the
 * string found for the key after the marker; a key found nowhere yields an empty string.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Threading;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;

namespace Web
{
    /// <summary>
    /// Holds only static members; the per-culture lookup state lives in the nested cResource.
    /// </summary>
    public class ResourceTools
    {
        /// <summary>
        /// Culture whose resources are compiled into the application; for this culture no external
        /// resource assembly is loaded and no second lookup is made.
        /// </summary>
        public const string EmbeddedCulture = "PT-pt";

        public static string DefaultCulture;
        public static cResource DefaultResource;

        /// <summary>
        /// Walks the control tree depth first, translating children before the control itself. For
        /// each control only the first matching type branch below runs, so branch order matters for
        /// derived types: a RadioButton, which derives from CheckBox, lands in the CheckBox branch.
        /// Each text goes through GetString with SkipIfNoIdentity set, so 'Save|ButtonSave' becomes
        /// the string stored for 'ButtonSave', while plain 'Save' stays 'Save'.
        /// </summary>
        public static void SetResource(cResource Resource, Control MainControl)
        {
            foreach (Control control in MainControl.Controls)
            {
                if (control.HasControls())
                {
                    SetResource(Resource, control);
                }

                if (control is Label)
                {
                    Label label = (Label)control;

                    label.Text = Resource.GetString(label.Text, true);
                    // A non-empty tooltip is moved into mouse handlers and cleared by
                    // UpdateTooltip; the tooltip text itself is passed on as it is, without a
                    // resource lookup.
                    if (label.ToolTip.Length > 0)
                    {
                        UpdateTooltip(label);
                    }
                }
                else if (control is System.Web.UI.WebControls.Image)
                {
                    System.Web.UI.WebControls.Image image = (System.Web.UI.WebControls.Image)control;
                    // Images carry no text of their own here; only a tooltip is converted.
                    if (image.ToolTip.Length > 0)
                    {
                        UpdateTooltip(image);
                    }
                }
                else if (control is HtmlTitle)
                {
                    HtmlTitle title = (HtmlTitle)control;
                    title.Text = Resource.GetString(title.Text, true);
                }
                else if (control is Button)
                {
                    Button button = (Button)control;
                    button.Text = Resource.GetString(button.Text, true);
                }
                else if (control is DropDownList)
                {
                    DropDownList dropDownList = (DropDownList)control;
                    // Only each item's display text is translated; item values stay unchanged, so
                    // posted values do not depend on the culture.
                    foreach (ListItem item in dropDownList.Items)
                    {
                        item.Text = Resource.GetString(item.Text, true);
                    }
                }
                else if (control is CheckBoxList)
                {
                    CheckBoxList checkBoxList = (CheckBoxList)control;
                    foreach (ListItem item in checkBoxList.Items)
                    {
                        item.Text = Resource.GetString(item.Text, true);
                    }
                }
                else if (control is RadioButtonList)
                {
                    RadioButtonList radioButtonList = (RadioButtonList)control;
                    foreach (ListItem item in radioButtonList.Items)
                    {
                        item.Text = Resource.GetString(item.Text, true);
                    }
                }
                else if (control is Web.WebUserControls.wucButton)
                {
                    Web.WebUserControls.wucButton wucButton = (Web.WebUserControls.wucButton)control;
                    wucButton.Text = Resource.GetString(wucButton.Text, true);
                }
                else if (control is CheckBox)
                {
                    CheckBox checkBox = (CheckBox)control;
                    checkBox.Text = Resource.GetString(checkBox.Text, true);
                    if (checkBox.ToolTip.Length > 0)
                    {
                        UpdateTooltip(checkBox);
                    }
                }
                else if (control is Menu)
                {
                    Menu menu = (Menu)control;
                    foreach (MenuItem item in menu.Items)
                    {
                        item.Text = Resource.GetString(item.Text, true);
                    }
                }
                else if (control is GridView)
                {
                    GridView gridView = (GridView)control;
                    // Only column header texts are translated; cell contents are left alone.
                    foreach (DataControlField item in gridView.Columns)
                    {
                        item.HeaderText = Resource.GetString(item.HeaderText, true);
                    }
                }
            }
        }

        /// <summary>
        /// Translates a single label outside a tree walk, with the same rules as the Label branch
        /// of SetResource.
        /// </summary>
        public static void UpdateLabelResource(cResource Resource, Label childControl)
        {
            childControl.Text = Resource.GetString(childControl.Text, true);
            if (childControl.ToolTip.Length > 0)
            {
                UpdateTooltip(childControl);
            }
        }

        #region Tooltips
        /// <summary>
        /// Takes the text as an argument because HtmlControl has no ToolTip property, so nothing is
        /// cleared afterwards. Throws InvalidCastException when the control's page is not a
        /// WebUIBasePage.
        /// </summary>
        public static void UpdateTooltip(HtmlControl childControl, string ToolTip)
        {
            UpdateTooltip(childControl, ToolTip, (WebUIBasePage)childControl.Page);
        }

        public static void UpdateTooltip(HtmlControl childControl, string ToolTip, WebUIBasePage Page)
        {
            // The text is URL-encoded before it goes inside the single quotes of the script call,
            // together with the tooltip file path from the current session; top.showDetails is
            // resolved in the browser's top-level window.
            childControl.Attributes.Add("onmouseover", string.Format("top.showDetails(event, '{0}','{1}');", Global.GetSafeURLEncode(Page, ToolTip), Page.CurrentSession.Path.HTTP.UI.TooltipFile));
            childControl.Attributes.Add("onmouseout", "top.hideTooltip(event);");
            childControl.Style.Add("cursor", "help");
        }

        /// <summary>
        /// Converts several controls in one call; the page of each control is cast to
        /// WebUIBasePage, which must succeed for every one of them.
        /// </summary>
        public static void UpdateTooltip(params WebControl[] childControls)
        {
            foreach (WebControl childControl in childControls)
            {
                UpdateTooltip(childControl, (WebUIBasePage)childControl.Page);
            }
        }

        public static void UpdateTooltip(WebControl childControl)
        {
            UpdateTooltip(childControl, (WebUIBasePage)childControl.Page);
        }

        public static void UpdateTooltip(WebControl childControl, WebUIBasePage Page)
        {
            childControl.Attributes.Add("onmouseover", string.Format("top.showDetails(event, '{0}','{1}');", Global.GetSafeURLEncode(Page, childControl.ToolTip), Page.CurrentSession.Path.HTTP.UI.TooltipFile));
            childControl.Attributes.Add("onmouseout", "top.hideTooltip(event);");
            childControl.Style.Add("cursor", "help");
            // Clearing ToolTip stops the control from rendering a title attribute, so the
            // browser's own tooltip does not appear next to the scripted one.
            childControl.ToolTip = "";
        }

        /// <summary>
        /// Builds the mouse handlers and the help cursor as one attribute string, for markup that
        /// is written out directly rather than through a control.
        /// </summary>
        public static string GetTooltipHTMLAttributes(string ToolTip, WebUIBasePage Page)
        {
            return string.Format("onmouseover=\"{0}\" onmouseout=\"{1}\" style=\"{2}\"",
                string.Format("top.showDetails(event, '{0}','{1}');", Global.GetSafeURLEncode(Page, ToolTip), Page.CurrentSession.Path.HTTP.UI.TooltipFile),
                "parent.hideTooltip(event);",
                "cursor:help");
        }
        #endregion

        /// <summary>
        /// Cache entry for one culture. The main and tooltip assemblies are loaded independently,
        /// so either field may still be null while the other is set.
        /// </summary>
        public class cAssemblyCache
        {
            public Assembly Assembly;
            public Assembly TooltipAssembly;
        }
        /// <summary>
        /// Shared by all requests and keyed by upper-cased culture name. The dictionary is static
        /// and is accessed under a lock on itself.
        /// </summary>
        public static Dictionary<string, cAssemblyCache> ResourceAssemblyCache = new Dictionary<string, cAssemblyCache>();

        /// <summary>
        /// Lookup for one culture. Each of the two resource sets, main and tooltips, has an
        /// embedded manager and a selected-culture manager; when the culture's assembly cannot be
        /// loaded, the selected manager is the embedded one.
        /// </summary>
        public class cResource
        {
            /// <summary>
            /// Separates a display text from its resource key; only the part after the first
            /// occurrence counts as the key.
            /// </summary>
            const char chrResourceIdentify = '|';

            public string Culture;

            ResourceManager EmbeddedResourceManager;
            ResourceManager SelectedCultureResourceManager;

            ResourceManager EmbeddedResourceManagerTooltips;
            ResourceManager SelectedCultureResourceManagerTooltips;

            /// <summary>
            /// Tooltip lookups share this object's culture and managers through the back reference
            /// passed in SetCulture.
            /// </summary>
            public cTooltip Tooltip;

            public cResource()
            {
                SetCulture(Global.GetDefaultCulture());
            }

            public cResource(string Culture)
            {
                SetCulture(Culture);
            }

            /// <summary>
            /// Null or empty input falls back to the application's default culture. Both
            /// CurrentCulture and CurrentUICulture of the calling thread are set, which also
            /// governs number parsing in the GetByte to GetFloat methods. new CultureInfo throws
            /// for an unknown name before any manager is assigned.
            /// </summary>
            private void SetCulture(string Culture)
            {
                if (string.IsNullOrEmpty(Culture))
                {
                    Culture = Global.GetDefaultCulture();
                }

                this.Culture = Culture;
                CultureInfo cultureInfo = new CultureInfo(Culture);
                Thread.CurrentThread.CurrentCulture = cultureInfo;
                Thread.CurrentThread.CurrentUICulture = cultureInfo;

                EmbeddedResourceManager = Resources.PT_pt.ResourceManager;
                EmbeddedResourceManagerTooltips = Resources.PT_pt_Tooltips.ResourceManager;
                //Carregar lingua corrente
                if (Culture != EmbeddedCulture)
                {
                    // A missing or unloadable resource file throws inside GetResourceAssembly. The
                    // exception is swallowed and the manager stays null, and the null checks below
                    // turn that into the embedded fallback.
                    try
                    {
                        SelectedCultureResourceManager = new ResourceManager(Culture, GetResourceAssembly(Culture, false));
                    }
                    catch
                    {
                        //Usar a EmbeddedResourceManager
                    }
                    // The tooltip set is loaded separately, from '<culture>.Tooltips.dll' with
                    // base name '<culture>.Tooltips', so one set can load while the other falls
                    // back.
                    try
                    {
                        SelectedCultureResourceManagerTooltips = new ResourceManager(string.Format("{0}.Tooltips", Culture), GetResourceAssembly(Culture, true));
                    }
                    catch
                    {
                        //Usar a EmbeddedResourceManager
                    }
                }
                if (SelectedCultureResourceManager == null)
                {
                    SelectedCultureResourceManager = EmbeddedResourceManager;
                }
                if (SelectedCultureResourceManagerTooltips == null)
                {
                    SelectedCultureResourceManagerTooltips = EmbeddedResourceManagerTooltips;
                }

                // Keys are matched case-insensitively in all four managers, so 'buttonsave' finds
                // 'ButtonSave'.
                EmbeddedResourceManager.IgnoreCase = SelectedCultureResourceManager.IgnoreCase = true;
                EmbeddedResourceManagerTooltips.IgnoreCase = SelectedCultureResourceManagerTooltips.IgnoreCase = true;

                // Created last, once every manager it reads through the back reference is set.
                Tooltip = new cTooltip(this);
            }

            public byte GetByte(string name)
            {
                return GetByte(name, 0);
            }

            /// <summary>
            /// Any failure returns defaultValue instead of throwing, including the empty string
            /// returned for a missing key and a value above 255.
            /// </summary>
            public byte GetByte(string name, byte defaultValue)
            {
                try
                {
                    return Convert.ToByte(GetString(name));
                }
                catch
                { }

                return defaultValue;
            }

            public int GetInt32(string name)
            {
                return GetInt32(name, 0);
            }

            /// <summary>
            /// Parses with the thread culture set in SetCulture; a missing key (an empty string
            /// from GetString), non-numeric text or an overflow returns defaultValue.
            /// </summary>
            public int GetInt32(string name, int defaultValue)
            {
                try
                {
                    return Convert.ToInt32(GetString(name));
                }
                catch
                { }

                return defaultValue;
            }

            public decimal GetDecimal(string name)
            {
                return GetDecimal(name, 0);
            }

            /// <summary>
            /// Convert.ToDecimal uses the decimal separator of the thread culture, so under a
            /// culture that writes decimals with a comma, '1,5' gives 1.5.
            /// </summary>
            public decimal GetDecimal(string name, decimal defaultValue)
            {
                try
                {
                    return Convert.ToDecimal(GetString(name));
                }
                catch
                { }

                return defaultValue;
            }

            public float GetFloat(string name)
            {
                return GetFloat(name, 0);
            }

            /// <summary>
            /// Parses as decimal and then narrows to float, so the same culture rules as in
            /// GetDecimal apply.
            /// </summary>
            public float GetFloat(string name, float defaultValue)
            {
                try
                {
                    return (float)Convert.ToDecimal(GetString(name));
                }
                catch
                { }

                return defaultValue;
            }

            /// <summary>
            /// The resource string serves as the format: a stored 'Total: {0}' with Params 5 gives
            /// 'Total: 5'. A missing key yields an empty result, and a string with more
            /// placeholders than Params throws FormatException.
            /// </summary>
            public string GetFormatedString(string name, params object[] Params)
            {
                return string.Format(GetString(name), Params);
            }

            public string GetString(string name)
            {
                return GetString(name, false);
            }

            /// <summary>
            /// Looks first in the selected-culture manager, then in the embedded manager when the
            /// culture is not the embedded one, and finally falls back to an empty string, so null
            /// is never returned. With SkipIfNoIdentity false, a name without '|' is used whole as
            /// the key.
            /// </summary>
            public string GetString(string name, bool SkipIfNoIdentity)
            {
                if (string.IsNullOrEmpty(name))
                {
                    return "";
                }

                if (SkipIfNoIdentity && name.IndexOf(chrResourceIdentify) < 0)
                {
                    return name;
                }

                string text = SelectedCultureResourceManager.GetString(GetResourceID(name));
                if (text == null && Culture != ResourceTools.EmbeddedCulture)
                {
                    text = EmbeddedResourceManager.GetString(GetResourceID(name));
                }
                if (text == null)
                {
                    text = "";
                }

                return text;
            }

            #region Métodos Resources Tooltips
            /// <summary>
            /// Same lookup order as cResource.GetString, but run against the tooltip managers of
            /// the owning cResource.
            /// </summary>
            public class cTooltip
            {
                cResource Resource;

                public cTooltip(cResource Resource)
                {
                    this.Resource = Resource;
                }

                public string GetFormatedString(string name, params object[] Params)
                {
                    return string.Format(GetString(name), Params);
                }

                public string GetString(string name)
                {
                    return GetString(name, false);
                }

                public string GetString(string name, bool SkipIfNoIdentity)
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        return "";
                    }

                    if (SkipIfNoIdentity && name.IndexOf(chrResourceIdentify) < 0)
                    {
                        return name;
                    }

                    string text = Resource.SelectedCultureResourceManagerTooltips.GetString(Resource.GetResourceID(name));
                    if (text == null && Resource.Culture != ResourceTools.EmbeddedCulture)
                    {
                        text = Resource.EmbeddedResourceManagerTooltips.GetString(Resource.GetResourceID(name));
                    }
                    if (text == null)
                    {
                        text = "";
                    }

                    return text;
                }
            }
            #endregion

            /// <summary>
            /// Returns the text after the first '|', or the whole text when there is none:
            /// 'Name|lblName' gives 'lblName', and 'a|b|c' gives 'b|c'. Throws on null; the
            /// GetString callers return early on empty or null names.
            /// </summary>
            public string GetResourceID(string text)
            {
                if (text.IndexOf(chrResourceIdentify) < 0)
                {
                    return text;
                }
                else
                {
                    return text.Substring(text.IndexOf(chrResourceIdentify) + 1);
                }
            }

            /// <summary>
            /// Returns the cached assembly for the culture and kind, loading '&lt;culture&gt;.dll'
            /// or '&lt;culture&gt;.Tooltips.dll' from the resources folder on first use. File and
            /// load errors propagate to the caller.
            /// </summary>
            private Assembly GetResourceAssembly(string culture, bool tooltip)
            {
                Assembly assembly = null;
                cAssemblyCache cachedAssemblies;
                // Keys are upper-cased, so 'en-us' and 'EN-US' share one entry.
                lock (ResourceAssemblyCache)
                {
                    if (ResourceAssemblyCache.TryGetValue(culture.ToUpper(), out cachedAssemblies))
                    {
                        if (tooltip)
                            assembly = cachedAssemblies.TooltipAssembly;
                        else
                            assembly = cachedAssemblies.Assembly;
                    }
                }

                if (assembly == null)
                {
                    string file;
                    if (tooltip)
                        file = culture + ".Tooltips.dll";
                    else
                        file = culture + ".dll";
                    // Reading the bytes first loads the assembly from memory rather than from the
                    // file path. The load runs outside the lock, so concurrent first requests for
                    // one culture may each read the file.
                    assembly = Assembly.Load(File.ReadAllBytes(Global.Path.Disk.Resources + "\\" + file));

                    lock (ResourceAssemblyCache)
                    {
                        // Re-checks under the lock so that only one entry is added per key. An
                        // entry found in the first lookup is reused and its empty slot filled, for
                        // example one holding only the main assembly when the tooltip assembly is
                        // requested.
                        if (cachedAssemblies == null && !ResourceAssemblyCache.TryGetValue(culture.ToUpper(), out cachedAssemblies))
                        {
                            cachedAssemblies = new cAssemblyCache();
                            ResourceAssemblyCache.Add(culture.ToUpper(), cachedAssemblies);
                        }

                        if(!tooltip)
                            cachedAssemblies.Assembly = assembly;
                        else
                            cachedAssemblies.TooltipAssembly = assembly;
                    }
                }

                return assembly;
            }
        }

        /// <summary>
        /// Translates only labels found directly in each section's control collection; other report
        /// objects are not touched.
        /// </summary>
        public static void SetResource(cResource Resource, DataDynamics.ActiveReports.ActiveReport Report)
        {
            foreach (DataDynamics.ActiveReports.Section ReportSection in Report.Sections)
            {
                foreach (object ReportObject in ReportSection.Controls)
                {
                    if (ReportObject is DataDynamics.ActiveReports.Label)
                    {
                        DataDynamics.ActiveReports.Label label = (DataDynamics.ActiveReports.Label)ReportObject;
                        label.Text = Resource.GetString(label.Text, true);
                    }
                }
            }
        }

        public static void SetResource(cResource Resource, InternalReports.Winmax4Report Report)
        {
            SetResource(Resource, Report.Root);
        }

        /// <summary>
        /// Recurses through all child controls before translating the control itself, so labels at
        /// any depth of the report tree are converted.
        /// </summary>
        private static void SetResource(cResource Resource, InternalReports.cWinmax4ReportControl Peltetor4ReportControl)
        {
            if (Peltetor4ReportControl.ChildControls.Any())
            {
                foreach (InternalReports.cWinmax4ReportControl ReportObject in Peltetor4ReportControl.ChildControls)
                {
                    SetResource(Resource, ReportObject);
                }
            }

            if (Peltetor4ReportControl is InternalReports.cWinmax4ReportLabel)
            {
                InternalReports.cWinmax4ReportLabel label = (InternalReports.cWinmax4ReportLabel)Peltetor4ReportControl;
                label.Text = Resource.GetString(label.Text, true);
            }
        }

        /// <summary>
        /// Fills the list with the embedded culture plus every culture that has a
        /// '&lt;name&gt;.dll' in the resources folder, sorted by display name, with the culture
        /// name as each item's value. Only the main resource file is checked, not the tooltip file.
        /// </summary>
        public static void FillWithAvailableCultures(ref DropDownList ddl)
        {
            foreach (var ci in CultureInfo.GetCultures(CultureTypes.AllCultures).OrderBy(c => c.DisplayName))
            {
                // ci.Name is the culture name, such as "en-US"
                if ((ci.Name.ToLower() == ResourceTools.EmbeddedCulture.ToLower() ||
                    File.Exists(string.Format("{0}{1}.dll", Global.Path.Disk.Resources, ci.Name)))
                    )
                {
                    ddl.Items.Add(new ListItem(ci.DisplayName, ci.Name));
                }
            }
        }
    }
}
