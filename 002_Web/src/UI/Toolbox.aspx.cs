/*
 * Builds the toolbox window's shortcut list and lets the user switch its source or toggle their
 * own shortcuts. Page_Load sets the texts once and binds the list. The type command saves the
 * chosen type to the session and the account, and the item command inserts or deletes a
 * ToolboxShortcut row; each then rebinds. BindShortcuts and ItemDataBound both read the type from
 * the session key, so it must be set before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using System.Xml;

using DorneTia;

namespace Web.UI
{
    /// <summary>
    /// The toolbox window of the main page: shortcuts to the menu options that the user uses most
    /// (Top), used last (History) or chose (Userdefined), and a link that closes the windows. The
    /// type shown is kept in the session (ShortcutsTypeUsed, set by the main page) and in the
    /// user's account (ToolboxShortcutGroupType).
    /// </summary>
    public partial class Toolbox : WebUIBasePage
    {
        /// <summary>
        /// Caps only the Top and History lists; the Userdefined list is shown in full.
        /// </summary>
        private const int MAXIMUM_SHORTCUTS = 10;

        /// <summary>
        /// The byte values are what is written to the account's ToolboxShortcutGroupType.
        /// </summary>
        public enum eShortcutsType : byte
        {
            Top = 0,
            History = 1,
            Userdefined = 2
        }

        public override string PageOptionID { get { return "utilsToolBox"; } }

        /// <summary>
        /// The main page stores either this enum or the account's byte; both convert.
        /// </summary>
        private eShortcutsType ShortcutsType
        {
            // When the key is absent, the type falls back to Top.
            get { return Session["ShortcutsTypeUsed"] == null ? eShortcutsType.Top : (eShortcutsType)Convert.ToByte(Session["ShortcutsTypeUsed"]); }
            set { Session["ShortcutsTypeUsed"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                lbTop.Text = Resource.GetString("ToolboxTipTop");
                lbHistory.Text = Resource.GetString("ToolboxTipHistory");
                lbUserdefined.Text = Resource.GetString("ToolboxTipUserdefined");
                lblShortcuts.Text = Resource.GetString("ToolboxAtalhos");

                hlCloseAllWindows.Text = Resource.GetString("ToolboxCloseAllWindowsIcon");
                hlCloseAllWindows.NavigateUrl = Window.GetCloseAllScript(false);

                BindShortcuts();
            }
        }

        protected void lbShortcutsType_Command(object sender, CommandEventArgs e)
        {
            // Enum.Parse accepts a member name or a number, and throws on any other text.
            ShortcutsType = (eShortcutsType)Enum.Parse(typeof(eShortcutsType), e.CommandArgument.ToString());

            // Reloads the account in this data context so the change can be submitted, then puts
            // the saved row into the session so later reads see the new type.
            UserAccount userAccount = CompanyDatabase.UserAccounts.Single(ua => ua.ID == CurrentSession.UserAccount.ID);
            userAccount.ToolboxShortcutGroupType = (byte)ShortcutsType;
            CompanyDatabase.SubmitChanges();
            CurrentSession.UserAccount = userAccount;

            BindShortcuts();
        }

        /// <summary>
        /// Adds the option to the user's own shortcuts, or removes it when it is already there.
        /// </summary>
        protected void rptShortcuts_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            int userAccountID = CurrentSession.UserAccount.ID;
            string optionID = e.CommandArgument.ToString();

            // Whether a row exists decides the action, not the sign shown. Pressing "+" in Top or
            // History on an option that is already a shortcut removes it.
            ToolboxShortcut shortcut = CompanyDatabase.ToolboxShortcuts.FirstOrDefault(s => s.UserAccountID == userAccountID && s.OptionID == optionID);
            if (shortcut != null)
            {
                CompanyDatabase.ToolboxShortcuts.DeleteOnSubmit(shortcut);
            }
            else
            {
                CompanyDatabase.ToolboxShortcuts.InsertOnSubmit(new ToolboxShortcut { UserAccountID = userAccountID, OptionID = optionID });
            }
            CompanyDatabase.SubmitChanges();

            BindShortcuts();
        }

        protected void rptShortcuts_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows carry no option node, so only item rows are
            // filled.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                XmlNode option = (XmlNode)e.Item.DataItem;
                // Each data item is a menu XmlNode; an option without an id attribute throws here.
                string optionID = option.Attributes["id"].Value;

                HyperLink hlShortcut = (HyperLink)e.Item.FindControl("hlShortcut");
                // Without a designation attribute, the option ID itself is used as the resource
                // key.
                hlShortcut.Text = Resource.GetString(option.Attributes["designation"] != null ? option.Attributes["designation"].Value : optionID, true);
                hlShortcut.NavigateUrl = Window.GetOpenFromMenuIDScript(optionID);

                LinkButton lbAddRemove = (LinkButton)e.Item.FindControl("lbAddRemove");
                // In the Userdefined view every listed option is already a shortcut, so the button
                // reads as removal.
                lbAddRemove.Text = ShortcutsType == eShortcutsType.Userdefined ? "-" : "+";
                lbAddRemove.ToolTip = Resource.GetString("ToolboxAddRemoveShortcutIcon");
                lbAddRemove.CommandArgument = optionID;
            }
        }

        /// <summary>
        /// The options of the type shown that the menu file holds with a window and that the
        /// user's group can read; Top and History show the first MAXIMUM_SHORTCUTS.
        /// </summary>
        private void BindShortcuts()
        {
            int userAccountID = CurrentSession.UserAccount.ID;
            List<string> optionIDs;

            switch (ShortcutsType)
            {
                case eShortcutsType.History:
                    // History orders by last use. Top orders by use count and breaks ties by
                    // recency, so counts 5, 5 and 2 show the more recent of the two 5s first.
                    optionIDs = CompanyDatabase.UserUsedOptions.Where(o => o.UserAccountID == userAccountID).OrderByDescending(o => o.LastUsedDateTime).Select(o => o.OptionID).ToList();
                    break;
                case eShortcutsType.Userdefined:
                    optionIDs = CompanyDatabase.ToolboxShortcuts.Where(s => s.UserAccountID == userAccountID).OrderBy(s => s.ID).Select(s => s.OptionID).ToList();
                    break;
                default:
                    optionIDs = CompanyDatabase.UserUsedOptions.Where(o => o.UserAccountID == userAccountID).OrderByDescending(o => o.Count).ThenByDescending(o => o.LastUsedDateTime).Select(o => o.OptionID).ToList();
                    break;
            }

            List<XmlNode> options = new List<XmlNode>();
            // Drops the toolbox's own option and repeated IDs; Distinct keeps the first
            // occurrence, so the sort order holds.
            foreach (string optionID in optionIDs.Where(id => id != PageOptionID).Distinct())
            {
                XmlNode option = Global.GetMenuOptionFromID(optionID);
                // An option is kept only if it is in the menu file, has a url and can be read by
                // the user's group.
                if (option != null && option.Attributes["url"] != null && IsMenuOptionAvailable(optionID, CurrentSession.UserAccount.UserGroupID, eOptionCheck.CanRead))
                {
                    options.Add(option);
                }
            }

            // The cut is made after filtering, so 14 IDs with 3 filtered out leave 11, of which 10
            // are shown.
            rptShortcuts.DataSource = ShortcutsType == eShortcutsType.Userdefined ? options : options.Take(MAXIMUM_SHORTCUTS).ToList();
            rptShortcuts.DataBind();

            // The link of the type shown is disabled and the other two are enabled.
            lbTop.Enabled = ShortcutsType != eShortcutsType.Top;
            lbHistory.Enabled = ShortcutsType != eShortcutsType.History;
            lbUserdefined.Enabled = ShortcutsType != eShortcutsType.Userdefined;
        }
    }
}
