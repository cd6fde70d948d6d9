/*
 * Turns a list of tab definitions into rows of wucButton controls that switch a MultiView's active
 * view. AddTabs replaces the cTabs list and calls BuildTabs, which loads at most one button per
 * view, gives each button the tab's view index as its CommandName, and groups the buttons into
 * divs of ItemsPerLine. A click reaches OnCommandTab, which sets ActiveViewIndex. In PreRender,
 * the row holding the active view is moved to the end, and each button gets a numeric Type based
 * on its place in its row and its position relative to the active tab. The multiview property must
 * be set before AddTabs or BuildTabs so that any buttons are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Web.WebUserControls
{
    public class wucTabView : UserControl
    {
        private MultiView _multiview;
        private byte _ItemsPerLine;
        /// <summary>
        /// TabList holds the tab definitions, and buttons holds the created controls;
        /// cTab.buttonIndex links the two.
        /// </summary>
        private cTabs TabList = new cTabs();
        private bool _CausesValidation = true;
        private List<wucButton> buttons = new List<wucButton>();

        protected Panel PanelButtons;

        /// <summary>
        /// A tab's text is either literal or a resource key starting with '|'; viewIndex is the
        /// MultiView view that the tab selects.
        /// </summary>
        public class cTab
        {
            public int ID;
            public string text;
            public int buttonIndex;
            public int viewIndex;

            public cTab(string Text, int ViewIndex)
            {
                text = Text;
                viewIndex = ViewIndex;
            }
        }

        public class cTabs
        {
            public List<cTab> List = new List<cTab>();

            public void Add(cTab tab)
            {
                // ID and buttonIndex are both the list's count before the add, so the first tab
                // gets 0, the second 1, and so on.
                tab.ID = List.Count<cTab>();
                tab.buttonIndex = List.Count<cTab>();

                List.Add(tab);
            }
            /// <summary>
            /// This returns the view index of the tab whose ID is one higher, or -1 for the last
            /// tab. PreRender uses it to spot the tab just before the active one.
            /// </summary>
            public int GetNextView(cTab tab)
            {
                foreach(cTab Tab in List)
                {
                    if(Tab.ID == tab.ID + 1)
                        return Tab.viewIndex;
                }

                return -1;
            }
        }

        public MultiView multiview
        {
            get { return _multiview; }
            set { _multiview = value; }
        }

        public byte ItemsPerLine
        {
            get { return _ItemsPerLine; }
            set { _ItemsPerLine = value; }
        }

        public bool CausesValidation
        {
            get { return _CausesValidation; }
            set { _CausesValidation = value; }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            WebUIBasePage P = (WebUIBasePage)Page;
            P.AddCSS(P.CurrentSession.Style.TabStrip);
        }

        private void OnCommandTab(string command, string argument)
        {
            // The command is the CommandName set in BuildTabs, that is, a view index; values at or
            // above the view count are ignored.
            if(multiview != null && Convert.ToInt32(command) < multiview.Views.Count)
            {
                multiview.ActiveViewIndex = Convert.ToInt32(command);
            }
        }

        protected void PanelButtons_PreRender(object sender, System.EventArgs e)
        {
            // Re-adding an existing child moves it to the end of the panel. For example, with 3
            // per line, 7 buttons and active view 4, 4/3=1 is less than 7/3=2, so row 1 moves
            // last. When the active view is 6, 2<2 fails and nothing moves.
            if(ItemsPerLine > 0 && (multiview.ActiveViewIndex / ItemsPerLine) < (buttons.Count / ItemsPerLine))
            {
                //move activated button line out
                PanelButtons.Controls.Add(PanelButtons.Controls[multiview.ActiveViewIndex / ItemsPerLine]);
            }

            //update button type (editMode + position)
            if(multiview != null && buttons.Count() > 0)
            {
                // The Type codes 100–103 are for the active tab and 104–109 for inactive ones. The
                // code depends on whether the tab is first in its row, last in its row or last
                // overall, whether it is the only remaining button, and whether the next tab is
                // the active one.
                foreach(cTab Tab in TabList.List)
                {
                    if(multiview.ActiveViewIndex == Tab.viewIndex)
                    {
                        //active tab
                        if(Tab.buttonIndex % ItemsPerLine == 0)
                        {
                            //if first button in row
                            if(buttons.Count > Tab.buttonIndex + 1)
                            {
                                buttons[Tab.buttonIndex].Type = 101;
                            }
                            else
                            {
                                buttons[Tab.buttonIndex].Type = 100;
                            }
                        }
                        else if(Tab.buttonIndex == buttons.Count - 1 || (Tab.buttonIndex + 1) % ItemsPerLine == 0)
                        {
                            buttons[Tab.buttonIndex].Type = 102;
                        }
                        else
                        {
                            buttons[Tab.buttonIndex].Type = 103;
                        }
                    }
                    else
                    {
                        //inactive tab
                        if(Tab.buttonIndex % ItemsPerLine == 0)
                        {
                            if(buttons.Count > Tab.buttonIndex + 1)
                            {
                                // For an inactive tab that is first in its row with more buttons
                                // after it, the code is 106 when the following tab is active and
                                // 105 otherwise.
                                if(multiview.ActiveViewIndex == TabList.GetNextView(Tab))
                                {
                                    buttons[Tab.buttonIndex].Type = 106;
                                }
                                else
                                {
                                    buttons[Tab.buttonIndex].Type = 105;
                                }
                            }
                            else
                            {
                                buttons[Tab.buttonIndex].Type = 104;
                            }
                        }
                        else if(Tab.buttonIndex == buttons.Count - 1 || (Tab.buttonIndex + 1) % ItemsPerLine == 0)
                        {
                            buttons[Tab.buttonIndex].Type = 107;
                        }
                        else if(multiview.ActiveViewIndex == TabList.GetNextView(Tab))
                        {
                            buttons[Tab.buttonIndex].Type = 108;
                        }
                        else
                        {
                            buttons[Tab.buttonIndex].Type = 109;
                        }
                    }
                }
            }
        }

        //there is some weird behaviour if you just add tabs sequentially one at a time. you have to add them all at once to make it work.
        public void AddTabs(params string[] TabOptionsResourceIDs)
        {
            //clear the buttons
            buttons.Clear();
            // Clearing both lists first means that each call replaces the previous tabs instead of
            // adding to them.
            TabList.List.Clear();

            //add all the tabs
            foreach(string OptionResourceID in TabOptionsResourceIDs)
                AddTab(OptionResourceID, TabList.List.Count<cTab>());
            // With string tabs, each tab's view index is its position, so the first title selects
            // view 0.
            BuildTabs();
        }

        public bool HasTab(int viewIndex)
        {
            // This checks tab definitions, not built buttons, so a tab beyond the view count still
            // counts.
            return TabList.List.Any<cTab>(t => t.viewIndex == viewIndex);
        }

        public List<cTab> GetTabs()
        {
            // The internal list itself is returned, so changes made by callers affect later
            // builds.
            return TabList.List;
        }

        private void AddTab(string tabTitle, int viewindex)
        {
            TabList.Add(new cTab(tabTitle, viewindex));
        }

        public void AddTabs(params cTab[] tabs)
        {
            //clear the buttons
            buttons.Clear();
            TabList.List.Clear();

            foreach(cTab Tab in tabs)
                TabList.Add(Tab);

            // Only on the first load is the active view set to the first tab's view; on postbacks
            // the MultiView keeps its own state. This line reads multiview.Page, so multiview must
            // already be assigned.
            if(!multiview.Page.IsPostBack && TabList.List.Any<cTab>())
            {
                multiview.ActiveViewIndex = TabList.List.First<cTab>().viewIndex;
            }

            BuildTabs();
        }

        public void BuildTabs()
        {
            // Clearing the panel stops rows from being duplicated, but buttons created earlier
            // remain in the list and are placed again below.
            PanelButtons.Controls.Clear();

            if(ItemsPerLine == 0)
            {
                // Zero means a single row holding every tab; for example, 5 tabs give 5 per line.
                ItemsPerLine = (byte)TabList.List.Count<cTab>();
            }

            if(multiview != null)
            {
                if(buttons == null)
                {
                    buttons = new List<wucButton>();
                }

                //build the buttons
                foreach(cTab Tab in TabList.List)
                {
                    // Buttons are capped at the MultiView's view count, so tabs past that cap get
                    // no button.
                    if(buttons.Count < multiview.Views.Count)
                    {
                        // buttonIndex is reset to the button's actual position, which PreRender
                        // relies on when indexing buttons.
                        Tab.buttonIndex = buttons.Count<wucButton>();

                        wucButton NewButton = (wucButton)Page.LoadControl(((WebUIBasePage)Page).CurrentSession.Path.HTTP.WebUserControls + "wucButton.ascx");
                        // The ID is built from the MultiView's ClientID and the view index, for
                        // example "butTab_<ClientID>_2", so it comes out the same on every
                        // request.
                        NewButton.ID = GetUniqueButtonID(multiview, Tab.viewIndex);

                        if(Tab.text.IndexOf('|') == 0)
                        {
                            // The resource key is passed to GetString with its leading '|' still
                            // attached.
                            NewButton.Text = ((WebUIBasePage)Page).Resource.GetString(Tab.text);
                        }
                        else
                        {
                            NewButton.Text = Tab.text;
                        }
                        NewButton.Width = Unit.Empty;
                        // The view index travels as the CommandName and comes back as the command
                        // argument of OnCommandTab.
                        NewButton.CommandName = Tab.viewIndex.ToString();
                        NewButton.OnButtonClick += OnCommandTab;
                        NewButton.CausesValidation = CausesValidation;

                        buttons.Add(NewButton);
                    }
                }

                for(int i = 0; i < buttons.Count; i++)
                {
                    // A new row div starts every ItemsPerLine buttons; for example, 7 buttons at 3
                    // per line give rows of 3, 3 and 1.
                    if(i % ItemsPerLine == 0)
                    {
                        PanelButtons.Controls.Add(new System.Web.UI.HtmlControls.HtmlGenericControl("div"));
                    }

                    // The last child of the panel is always the row currently being filled.
                    System.Web.UI.HtmlControls.HtmlGenericControl Div = (System.Web.UI.HtmlControls.HtmlGenericControl)PanelButtons.Controls[PanelButtons.Controls.Count - 1];

                    Div.Controls.Add(buttons[i]);
                    Div.Attributes["class"] = "cTabPanelDiv";
                }
            }
        }

        private string GetUniqueButtonID(MultiView multiView, int Number)
        {
            // The result has the form "butTab_" plus the ClientID, an underscore and the number.
            return "butTab_" + multiview.ClientID + "_" + Number;
        }
    }
}
