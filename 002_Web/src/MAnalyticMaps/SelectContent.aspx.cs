/*
 * Lets the user pick which families, articles, entities or service zones a calling analytic map
 * screen takes into account. The calling screen keeps a cContentFilter in session under its own
 * key, with one entry per kind. This page reads source and type from the query string and closes
 * itself when the filter or the kind's entry is missing. Otherwise it lists the kind's items,
 * narrowed by any service zone and family choices already made. Confirm writes the checked IDs
 * back into that same session object, so the calling screen sees the choice without any return
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;

namespace Web.MAnalyticMaps
{
    /// <summary>
    /// Selection window opened by the analytic map screens (?source=&type=[&EntityType=]): lists
    /// the families, articles, entities or service zones with a check box each and keeps the
    /// choice in the calling screen's content filter, in session.
    /// </summary>
    public partial class SelectContent : WebUIBasePage
    {
        #region Enums

        /// <summary>
        /// The kinds of content; the number is the value of the type query string.
        /// </summary>
        public enum eContentFilterType : byte
        {
            Families = 1,
            Articles = 2,
            Entities = 3,
            ServiceZones = 4
        }

        /// <summary>
        /// The type parameter as the trend analysis names it; same values as eContentFilterType.
        /// </summary>
        public enum eContentType : byte
        {
            /// <summary>
            /// The equal values let a type given as eContentType be read here as
            /// eContentFilterType.
            /// </summary>
            Families = eContentFilterType.Families,
            Articles = eContentFilterType.Articles,
            Entities = eContentFilterType.Entities
        }

        /// <summary>
        /// The screen that opened the window; it names the session that holds the filter.
        /// </summary>
        public enum eContentFilterSource : byte
        {
            MenuEngineering = 1,
            TrendAnalysis = 2
        }

        /// <summary>
        /// The source parameter as the trend analysis names it; same values as eContentFilterSource.
        /// </summary>
        public enum eCallOriginType : byte
        {
            TrendAnalysis = eContentFilterSource.TrendAnalysis
        }

        public enum eEntityType : byte
        {
            /// <summary>
            /// The values are those of the application's entity types, which the entity list
            /// compares against the EntityType query value.
            /// </summary>
            Customers = Web.eEntityType.Customer,
            Suppliers = Web.eEntityType.Supplier
        }

        #endregion Enums

        #region Content filter

        /// <summary>
        /// The screen's choice of each kind of content. A kind that is not filtered takes every
        /// item; a filtered kind takes only the items in IDs.
        /// </summary>
        [Serializable]
        public class cContentFilter
        {
            /// <summary>
            /// Marked serializable, like the filter, so it can be kept in session state.
            /// </summary>
            [Serializable]
            public class cContent
            {
                public eContentFilterType Type;
                /// <summary>
                /// Whether the selection window shows every item checked while the kind is not filtered.
                /// </summary>
                public bool CheckedByDefault;
                /// <summary>
                /// While false the IDs are ignored and the kind takes every item.
                /// </summary>
                public bool IsFiltered;
                public List<int> IDs = new List<int>();
            }

            /// <summary>
            /// Holds at most one entry per kind, since Add first removes any entry of that kind;
            /// Get's SingleOrDefault relies on that.
            /// </summary>
            private List<cContent> _list = new List<cContent>();

            public void Add(eContentFilterType type, bool checkedByDefault)
            {
                // Adding a kind again resets its choice to unfiltered with no IDs.
                this._list.RemoveAll(c => c.Type == type);
                this._list.Add(new cContent() { Type = type, CheckedByDefault = checkedByDefault });
            }

            public cContent Get(eContentFilterType type)
            {
                return this._list.Where(c => c.Type == type).SingleOrDefault();
            }

            public void SelectAll(eContentFilterType type)
            {
                // Does nothing for a kind that was never added.
                cContent content = Get(type);
                if (content != null)
                {
                    content.IsFiltered = false;
                    content.IDs.Clear();
                }
            }

            /// <summary>
            /// Keeps the checked items; when every item is checked the kind is not filtered.
            /// </summary>
            public void Select(eContentFilterType type, List<int> ids, bool allChecked)
            {
                cContent content = Get(type);
                if (content != null)
                {
                    // With five items listed, checking all five clears the filter and checking
                    // three keeps those three. Checking none gives a filtered kind with no IDs,
                    // which Includes then rejects for every item. The ids list is kept as passed,
                    // not copied.
                    content.IsFiltered = !allChecked;
                    content.IDs = allChecked ? new List<int>() : ids;
                }
            }

            /// <summary>
            /// True when the kind takes the item: the kind is unknown, not filtered, or holds it.
            /// </summary>
            public bool Includes(eContentFilterType type, int id)
            {
                cContent content = Get(type);
                // An unknown kind takes everything.
                return (content == null) || !content.IsFiltered || content.IDs.Contains(id);
            }

            public bool IsFiltered(eContentFilterType type)
            {
                cContent content = Get(type);
                // An unknown kind is never filtered.
                return (content != null) && content.IsFiltered;
            }
        }

        private class cItem
        {
            /// <summary>
            /// One row of the check box list.
            /// </summary>
            public int ID;
            public string Code;
            public string Designation;
        }

        #endregion Content filter

        #region Properties

        private eContentFilterSource Source
        {
            // A missing parameter converts to 0 and a non-numeric one throws. Any source other
            // than TrendAnalysis is handled as menu engineering, here and in the properties below.
            get { return (eContentFilterSource)Convert.ToByte(Request.QueryString["source"]); }
        }

        private eContentFilterType ContentType
        {
            // Cast without a range check; a value the filter holds no entry for makes Page_Load
            // close the window.
            get { return (eContentFilterType)Convert.ToByte(Request.QueryString["type"]); }
        }

        public override string PageOptionID
        {
            get { return (Source == eContentFilterSource.TrendAnalysis) ? "analyticMapsTrendAnalysis" : "analyticMapsMenuEngineering"; }
        }

        private string SessionName
        {
            // Each screen keeps its filter under its own session key, so the window changes only
            // the filter of the screen that opened it.
            get { return (Source == eContentFilterSource.TrendAnalysis) ? TrendAnalysis.SESSION_NAME_CONTENT_FILTER : MenuEngineering.SESSION_NAME_CONTENT_FILTER; }
        }

        #endregion Properties

        #region Events

        protected override void OnInit(EventArgs e)
        {
            wucButtonCheckAll.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonUncheckAll.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Checked on postbacks too, before any button handler runs.
            cContentFilter contentFilter = (cContentFilter)Session[SessionName];
            // Without the screen's filter (session lost, or the screen closed) there is nothing to select into.
            if (contentFilter == null || contentFilter.Get(ContentType) == null)
            {
                Window.Close();
                return;
            }

            if (!IsPostBack)
            {
                wucButtonCheckAll.InitButton("CheckAll", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // The button texts come from the trend analysis resources or from the generic
                // analytic maps ones.
                wucButtonCheckAll.Text = Resource.GetString((Source == eContentFilterSource.TrendAnalysis) ? "TrendAnalysisFileListCheckAll" : "AnalyticMapsFileListCheckAll");
                wucButtonUncheckAll.InitButton("UncheckAll", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonUncheckAll.Text = Resource.GetString((Source == eContentFilterSource.TrendAnalysis) ? "TrendAnalysisFileListUncheckAll" : "AnalyticMapsFileListUncheckAll");
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                lblCode.Text = Resource.GetString("TrendAnalysisFileListCode");
                // Entities get a name heading; the other kinds get a designation heading.
                lblDesignation.Text = Resource.GetString((ContentType == eContentFilterType.Entities) ? "TrendAnalysisFileListName" : "TrendAnalysisFileListDesignation");

                // The list is built only on the first load; on postbacks the boxes keep the state
                // posted from the browser.
                BindList(contentFilter);
                wucButtonConfirm.Linkbutton.Focus();
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Lists the items of the kind, narrowed by the kinds above it that the screen filters
        /// (service zones, then families), and checks the ones the filter holds.
        /// </summary>
        private void BindList(cContentFilter contentFilter)
        {
            List<cItem> items = new List<cItem>();

            switch (ContentType)
            {
                case eContentFilterType.ServiceZones:
                    // Service zones are never narrowed by another kind.
                    items = CompanyDatabase.ServiceZones.OrderBy(sz => sz.Code)
                        .Select(sz => new cItem() { ID = sz.ID, Code = sz.Code.ToString(), Designation = sz.Designation }).ToList();
                    break;

                case eContentFilterType.Families:
                    var families = CompanyDatabase.Families.AsQueryable();
                    if (contentFilter.IsFiltered(eContentFilterType.ServiceZones))
                    {
                        List<int> serviceZoneIDs = contentFilter.Get(eContentFilterType.ServiceZones).IDs;
                        // A family stays when any article in a chosen service zone belongs to it.
                        List<int> serviceZoneFamilyIDs = (from sza in CompanyDatabase.ServiceZoneArticles
                                                          join a in CompanyDatabase.Articles on sza.ArticleID equals a.ID
                                                          where serviceZoneIDs.Contains(sza.ServiceZoneID)
                                                          select a.FamilyID).Distinct().ToList();
                        families = families.Where(f => serviceZoneFamilyIDs.Contains(f.ID));
                    }
                    items = families.OrderBy(f => f.FamilyCode)
                        .Select(f => new cItem() { ID = f.ID, Code = f.FamilyCode.ToString(), Designation = f.Designation }).ToList();
                    break;

                case eContentFilterType.Articles:
                    var articles = CompanyDatabase.Articles.AsQueryable();
                    // The family and service zone narrowings combine: when both kinds are
                    // filtered, an article must pass both.
                    if (contentFilter.IsFiltered(eContentFilterType.Families))
                    {
                        List<int> familyIDs = contentFilter.Get(eContentFilterType.Families).IDs;
                        articles = articles.Where(a => familyIDs.Contains(a.FamilyID));
                    }
                    if (contentFilter.IsFiltered(eContentFilterType.ServiceZones))
                    {
                        List<int> serviceZoneIDs = contentFilter.Get(eContentFilterType.ServiceZones).IDs;
                        List<int> serviceZoneArticleIDs = CompanyDatabase.ServiceZoneArticles.Where(sza => serviceZoneIDs.Contains(sza.ServiceZoneID)).Select(sza => sza.ArticleID).Distinct().ToList();
                        articles = articles.Where(a => serviceZoneArticleIDs.Contains(a.ID));
                    }
                    items = articles.OrderBy(a => a.ArticleCode)
                        .Select(a => new cItem() { ID = a.ID, Code = a.ArticleCode, Designation = a.Designation }).ToList();
                    break;

                case eContentFilterType.Entities:
                    // Without EntityType the list shows customers. Entities that are both customer
                    // and supplier appear in either list.
                    byte entityType = Convert.ToByte(Request.QueryString["EntityType"] ?? ((byte)eEntityType.Customers).ToString());
                    items = CompanyDatabase.Entities.Where(en => en.EntityType == entityType || en.EntityType == (byte)Web.eEntityType.CustomerAndSupplier).OrderBy(en => en.Code)
                        .Select(en => new cItem() { ID = en.ID, Code = en.Code.ToString(), Designation = en.Name }).ToList();
                    break;
            }

            cContentFilter.cContent content = contentFilter.Get(ContentType);
            cblContent.Items.Clear();
            foreach (cItem item in items)
            {
                // The entity with code 0 shows a localized name in place of its own.
                string designation = (ContentType == eContentFilterType.Entities && item.Code == "0") ? Resource.GetString("TrendAnalysisEntity0Name") : item.Designation;
                ListItem listItem = new ListItem(String.Format("{0} - {1}", item.Code, designation), item.ID.ToString());
                // A filtered kind checks the IDs it holds; an unfiltered kind checks all or none,
                // as CheckedByDefault says.
                listItem.Selected = content.IsFiltered ? content.IDs.Contains(item.ID) : content.CheckedByDefault;
                cblContent.Items.Add(listItem);
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "CheckAll":
                case "UncheckAll":
                    // These buttons change only the boxes; nothing reaches the filter until
                    // Confirm.
                    foreach (ListItem item in cblContent.Items)
                    {
                        item.Selected = (command == "CheckAll");
                    }
                    break;

                case "Confirm":
                    // Read again from session; it is the same object the calling screen holds.
                    cContentFilter contentFilter = (cContentFilter)Session[SessionName];
                    List<int> ids = cblContent.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => Convert.ToInt32(i.Value)).ToList();
                    // "All checked" compares against the listed items, which other kinds may have
                    // narrowed. Checking every listed item clears the filter, and the kind then
                    // takes every item, listed or not.
                    contentFilter.Select(ContentType, ids, ids.Count == cblContent.Items.Count);
                    Window.Close();
                    break;
            }
        }

        #endregion Events
    }
}
