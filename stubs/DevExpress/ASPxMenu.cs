// Stand-in for the DevExpress controls the site uses (plain-HTML rendering): the menu.
namespace DevExpress.Web
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Renders its Items as nested &lt;ul&gt;&lt;li&gt;&lt;a&gt; lists, each link going to the item's
    /// NavigateUrl, or posting back and raising ItemClick when the item has none. The items are
    /// kept in view state. A client object named by ClientID offers GetItemByName(name).SetText(text).
    /// </summary>
    public class ASPxMenu : WebControl, IPostBackEventHandler
    {
        private MenuItemCollection items;

        public ASPxMenu() : base(HtmlTextWriterTag.Ul)
        {
        }

        public MenuItemCollection Items => items ?? (items = new MenuItemCollection());

        public event EventHandler<MenuItemEventArgs> ItemClick;

        public void RaisePostBackEvent(string eventArgument)
        {
            Page.ClientScript.ValidateEvent(UniqueID, eventArgument);
            MenuItem item = FindItem(Items, eventArgument);
            if (item != null && item.Enabled)
            {
                ItemClick?.Invoke(this, new MenuItemEventArgs(item));
            }
        }

        private static MenuItem FindItem(MenuItemCollection items, string name)
        {
            foreach (MenuItem item in items)
            {
                MenuItem found = (item.Name == name) ? item : FindItem(item.Items, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        protected override object SaveViewState()
        {
            object[] state = new object[Items.Count];
            for (int i = 0; i < state.Length; i++)
            {
                state[i] = Items[i].SaveState();
            }
            return new Pair(base.SaveViewState(), state);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair pair = (Pair)savedState;
            base.LoadViewState(pair.First);
            Items.Clear();
            foreach (object state in (object[])pair.Second)
            {
                Items.Add(MenuItem.LoadState(state));
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.Write("<script type=\"text/javascript\">window['" + ClientID + "'] = { GetItemByName: function (name) { "
                + "var li = document.getElementById('" + ClientID + "').getElementsByTagName('li'); "
                + "for (var i = 0; i < li.length; i++) { if (li[i].getAttribute('data-name') == name) { var text = li[i].firstChild.lastChild; return { SetText: function (t) { text.textContent = t; } }; } } "
                + "return null; } };</script>");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RenderItems(writer, Items);
        }

        private void RenderItems(HtmlTextWriter writer, MenuItemCollection items)
        {
            foreach (MenuItem item in items)
            {
                // An item with Visible false is not rendered at all, so the client GetItemByName
                // returns null for it. DevExpress's client menu still finds a hidden item and can
                // show it with SetVisible.
                if (!item.Visible)
                {
                    continue;
                }
                writer.WriteBeginTag("li");
                writer.WriteAttribute("data-name", item.Name, true);
                string css = (item.BeginGroup ? "separator " : "") + (item.Checked ? "checked " : "") + (item.Enabled ? "" : "disabled");
                if (css.Length > 0)
                {
                    writer.WriteAttribute("class", css.Trim());
                }
                writer.Write(HtmlTextWriter.TagRightChar);
                if (item.Enabled)
                {
                    string url = string.IsNullOrEmpty(item.NavigateUrl) ? Page.ClientScript.GetPostBackClientHyperlink(this, item.Name, true) : item.NavigateUrl;
                    writer.WriteBeginTag("a");
                    writer.WriteAttribute("href", url, true);
                }
                else
                {
                    writer.WriteBeginTag("span");
                }
                writer.Write(HtmlTextWriter.TagRightChar);
                if (!string.IsNullOrEmpty(item.Image.Url))
                {
                    writer.WriteBeginTag("img");
                    writer.WriteAttribute("src", item.Image.Url, true);
                    if (!item.Image.Width.IsEmpty)
                    {
                        writer.WriteAttribute("width", ((int)item.Image.Width.Value).ToString());
                    }
                    if (!item.Image.Height.IsEmpty)
                    {
                        writer.WriteAttribute("height", ((int)item.Image.Height.Value).ToString());
                    }
                    writer.WriteAttribute("alt", "");
                    writer.Write(HtmlTextWriter.SelfClosingTagEnd);
                }
                if (item.Checked)
                {
                    // A checked item gets a check-mark character before its text. DevExpress shows
                    // the checked state through the item's checked style instead.
                    writer.Write("&#10003; ");
                }
                writer.WriteFullBeginTag("span");
                writer.WriteEncodedText(item.Text);
                writer.WriteEndTag("span");
                writer.WriteEndTag(item.Enabled ? "a" : "span");
                if (item.HasChildren)
                {
                    writer.WriteFullBeginTag("ul");
                    RenderItems(writer, item.Items);
                    writer.WriteEndTag("ul");
                }
                writer.WriteEndTag("li");
            }
        }
    }
}
