// Stand-in for the DevExpress controls the site uses (plain-HTML rendering): the menu's items.
namespace DevExpress.Web
{
    using System;
    using System.Collections.ObjectModel;
    using System.Web.UI.WebControls;

    /// <summary>
    /// One option of an ASPxMenu; its Items are the submenu.
    /// </summary>
    public class MenuItem
    {
        private MenuItemCollection items;

        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        /// <summary>
        /// Where the item's link goes (a URL or a javascript: call). Empty makes a click post back
        /// and raise the menu's ItemClick.
        /// </summary>
        public string NavigateUrl { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool Checked { get; set; }
        /// <summary>
        /// Draws a separator line before the item.
        /// </summary>
        public bool BeginGroup { get; set; }
        public string GroupName { get; set; } = "";
        public MenuItemImage Image { get; } = new MenuItemImage();
        public MenuItemCollection Items => items ?? (items = new MenuItemCollection());
        public bool HasChildren => items != null && items.Count > 0;

        internal object SaveState()
        {
            object[] children = new object[HasChildren ? items.Count : 0];
            for (int i = 0; i < children.Length; i++)
            {
                children[i] = items[i].SaveState();
            }
            return new object[] { Name, Text, NavigateUrl, Enabled, Visible, Checked, BeginGroup, GroupName, Image.Url, Image.Width.ToString(System.Globalization.CultureInfo.InvariantCulture), Image.Height.ToString(System.Globalization.CultureInfo.InvariantCulture), children };
        }

        internal static MenuItem LoadState(object state)
        {
            object[] s = (object[])state;
            MenuItem item = new MenuItem
            {
                Name = (string)s[0],
                Text = (string)s[1],
                NavigateUrl = (string)s[2],
                Enabled = (bool)s[3],
                Visible = (bool)s[4],
                Checked = (bool)s[5],
                BeginGroup = (bool)s[6],
                GroupName = (string)s[7],
            };
            item.Image.Url = (string)s[8];
            item.Image.Width = Unit.Parse((string)s[9], System.Globalization.CultureInfo.InvariantCulture);
            item.Image.Height = Unit.Parse((string)s[10], System.Globalization.CultureInfo.InvariantCulture);
            foreach (object child in (object[])s[11])
            {
                item.Items.Add(LoadState(child));
            }
            return item;
        }
    }

    /// <summary>
    /// The icon drawn before an item's text; none when Url is empty.
    /// </summary>
    public class MenuItemImage
    {
        public string Url { get; set; } = "";
        public Unit Width { get; set; }
        public Unit Height { get; set; }
    }

    public class MenuItemCollection : Collection<MenuItem>
    {
    }

    public class MenuItemEventArgs : EventArgs
    {
        public MenuItemEventArgs(MenuItem item)
        {
            Item = item;
        }

        public MenuItem Item { get; }
    }
}
