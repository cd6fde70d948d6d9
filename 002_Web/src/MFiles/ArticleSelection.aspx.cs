/*
 * A pop-up page where the user ticks which articles belong to one of four article lists: service
 * zone articles, per-zone preparation center articles, descriptive articles, or per-zone category
 * and subcategory articles. OnInit reads the edit type from the query string and LoadArticles
 * fills dicArticles, either from the database on first use or from the dictionary already stored
 * in Session. Every click, checkbox and bulk button edits dicArticles in place and then calls
 * RefreshGrid. RefreshGrid re-queries the active articles that match the filter boxes, marks each
 * one from dicArticles, sorts by the ViewState sort settings and binds the paged grid. The Changed
 * flag and OriginalID let later code tell entries loaded from the database from entries added or
 * unticked here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class ArticleSelection : WebUIBasePage
    {
        /// <summary>
        /// Session keys under which each edit mode keeps its working selection, so picks survive
        /// postbacks and paging; once a key holds a value, LoadArticles reuses it instead of
        /// reading the database.
        /// </summary>
        public static string SESSION_NAME_ARTICLE_SELECTION_SERVICE_ZONE_ARTICLES = "ArticleSelectionServiceZoneArticles";
        public static string SESSION_NAME_ARTICLE_SELECTION_DESCRIPTIVE_ARTICLES = "ArticleSelectionDescriptiveArticles";
        public static string SESSION_NAME_ARTICLE_SELECTION_PREPARATION_CENTER_SERVICE_ZONE_ARTICLES = "ArticleSelectionPreparationCenterServiceZoneArticles";
        public static string SESSION_NAME_ARTICLE_SELECTION_CATEGORY_SERVICE_ZONE_ARTICLES = "ArticleSelectionCategoryServiceZoneArticles";
        public static string SESSION_NAME_ARTICLE_SELECTION_SUBCATEGORY_SERVICE_ZONE_ARTICLES = "ArticleSelectionSubCategoryServiceZoneArticles";

        #region Fields

        /// <summary>
        /// One grid row: the article's code, designation and family codes, projected from the query
        /// in RefreshGrid, with Selected filled from dicArticles just before sorting and binding.
        /// </summary>
        private class cListArticle 
        { 
            public int ID { get; set; }
            public String Code { get; set; }
            public String Designation { get; set; }
            public int FamilyCode { get; set; }
            public int? SubFamilyCode { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public int? SubSubSubFamilyCode { get; set; }
            public Boolean Selected { get; set; }
        }

        /// <summary>
        /// Selection state of one article. OriginalID is the database row ID for entries loaded in
        /// LoadArticles and 0 for entries added on this page. Changed is set when an entry is
        /// added, unticked or has its Print flag altered.
        /// </summary>
        public class cArticle { public Boolean Changed; public int ArticleID; public int OriginalID; public Boolean Selected; public Boolean Print; }
        /// <summary>
        /// Working selection keyed by ArticleID. In the per-zone modes it is not a separate copy
        /// but the inner dictionary for the requested service zone, taken from
        /// dicServiceZoneArticles.
        /// </summary>
        Dictionary<int, cArticle> dicArticles = new Dictionary<int, cArticle>();
        /// <summary>
        /// Per-zone selection for the preparation center and category modes: outer key
        /// ServiceZoneID, inner key ArticleID. The whole map is what those modes store in Session.
        /// </summary>
        Dictionary<int, Dictionary<int, cArticle>> dicServiceZoneArticles = new Dictionary<int, Dictionary<int, cArticle>>();

        /// <summary>
        /// Width of the designation column. It stays at 430 pixels except in descriptive mode,
        /// where OnInit sets it to 370.
        /// </summary>
        protected Unit DesignationWidth = new Unit(430, UnitType.Pixel);
        /// <summary>
        /// Grid column positions used as indexes into gvServiceZoneArticles.Columns and row Cells,
        /// so the order must match the grid's column order: ID is 0 and Print is 4.
        /// </summary>
        enum eColumn { ID, Marked, Code, Designation, Print }

        /// <summary>
        /// Parsed in OnInit from the editType query value; it decides which session key and which
        /// database rows LoadArticles uses.
        /// </summary>
        private eEditType EditType;

        /// <summary>
        /// Family filter helper created in OnInit and then used by Page_Load, the Exit command and
        /// the family text-changed handlers.
        /// </summary>
        private BusinessFunctions.BFFamily bfFamily;
        /// <summary>
        /// Enum.TryParse accepts both the name and the number, so editType=2 in the query string
        /// selects DescriptiveArticles just as editType=DescriptiveArticles does.
        /// </summary>
        public enum eEditType 
        { 
            ServiceZoneArticles = 0,
            ServiceZonePreparationCenterArticles = 1,
            DescriptiveArticles = 2,
            ServiceZoneCategoryArticles = 3
        }
        #endregion

        #region Base Methods

        /// <summary>
        /// Wires all six buttons to FileList_OnCommand before base.OnInit. It then loads the
        /// selection during Init, on every request and postback, so dicArticles is populated before
        /// Page_Load and any control event handler reads it.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonExit.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(FileList_OnCommand);
            wucButtonFilter.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(FileList_OnCommand);
            wucButtonCheckAll.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(FileList_OnCommand);
            wucButtonUncheckAll.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(FileList_OnCommand);
            wucButtonPrintAll.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(FileList_OnCommand);
            wucButtonUnPrintAll.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(FileList_OnCommand);
            base.OnInit(e);

            // The filter is set up with the sixteen family controls from GetFamilyFilterfields
            // before Page_Load calls RemoveFilterSessions, SetupHelpOptions and ApplyFilters on
            // it.
            bfFamily = new BusinessFunctions.BFFamily(CompanyDatabase)
                .SetupFilter("ServiceZoneArticles", this, GetFamilyFilterfields(), false);

            // An editType that does not parse closes the window and returns before LoadArticles,
            // so dicArticles stays empty for the rest of the request.
            if (!Enum.TryParse(Request.QueryString["editType"], out EditType))
            {
                Window.Close();
                return;
            }

            // Descriptive mode is the only one that shows the Print column, and it narrows the
            // designation column alongside it.
            if (EditType == eEditType.DescriptiveArticles)
                DesignationWidth = new Unit(370, UnitType.Pixel);

            // The event handlers later edit dicArticles in place; nothing else on this page writes
            // it back to Session.
            LoadArticles();

            AddCSS(CurrentSession.Style.FileList);
        }

        /// <summary>
        /// Packs the from and to text box and help list for each of the four family levels, sixteen
        /// controls in all, into the structure BFFamily.SetupFilter expects.
        /// </summary>
        private BusinessFunctions.BFFamily.FamilyFilterFields GetFamilyFilterfields()
        {
            return new BusinessFunctions.BFFamily.FamilyFilterFields()
                {
                    txtFromFamilyCode = txtFromFamilyCode,
                    wucHelpListFromFamilyCode = wucHelpListFromFamilyCode,
                    txtToFamilyCode = txtToFamilyCode,
                    wucHelpListToFamilyCode = wucHelpListToFamilyCode,
                    txtFromSubFamilyCode = txtFromSubFamilyCode,
                    wucHelpListFromSubFamilyCode = wucHelpListFromSubFamilyCode,
                    txtToSubFamilyCode = txtToSubFamilyCode,
                    wucHelpListToSubFamilyCode = wucHelpListToSubFamilyCode,
                    txtFromSubSubFamilyCode = txtFromSubSubFamilyCode,
                    wucHelpListFromSubSubFamilyCode = wucHelpListFromSubSubFamilyCode,
                    txtToSubSubFamilyCode = txtToSubSubFamilyCode,
                    wucHelpListToSubSubFamilyCode = wucHelpListToSubSubFamilyCode,
                    txtFromSubSubSubFamilyCode = txtFromSubSubSubFamilyCode,
                    wucHelpListFromSubSubSubFamilyCode = wucHelpListFromSubSubSubFamilyCode,
                    txtToSubSubSubFamilyCode = txtToSubSubSubFamilyCode,
                    wucHelpListToSubSubSubFamilyCode = wucHelpListToSubSubSubFamilyCode
                };
        }

        /// <summary>
        /// Each branch follows the same pattern: if its session key is empty, it builds the
        /// selection from the database with every row Selected and unchanged and stores it;
        /// otherwise it takes the stored object. The per-zone branches then point dicArticles at
        /// the requested zone's inner dictionary. The branches test EditType separately, and only
        /// the branch matching its value runs.
        /// </summary>
        private void LoadArticles()
        {
            if (EditType == eEditType.ServiceZoneArticles)
            {
                // The database is read only while this key is empty; afterwards the stored
                // dictionary, with any edits made on this page, is used.
                if (Session[SESSION_NAME_ARTICLE_SELECTION_SERVICE_ZONE_ARTICLES] == null)
                {
                    foreach (ServiceZoneArticle sza in CompanyDatabase.ServiceZoneArticles
                                                                    .Where(sza => sza.Type == (int)ServiceZoneArticle.eType.ServiceZone
                                                                               && sza.ServiceZoneID == PageOperationID))
                    {
                        // Add throws if the query yields the same ArticleID twice for this zone,
                        // since no ContainsKey guard is applied in this branch.
                        dicArticles.Add(sza.ArticleID, new cArticle() { ArticleID = sza.ArticleID, OriginalID = sza.ID, Selected = true, Changed = false });
                    }
                    Session[SESSION_NAME_ARTICLE_SELECTION_SERVICE_ZONE_ARTICLES] = dicArticles;
                }
                else dicArticles = (Dictionary<int, cArticle>)Session[SESSION_NAME_ARTICLE_SELECTION_SERVICE_ZONE_ARTICLES];
            }
            
            if (EditType == eEditType.ServiceZonePreparationCenterArticles)
            {
                int preparationCenterID;
                // A missing or non-numeric value leaves 0 in preparationCenterID or serviceZoneID.
                // With preparationCenterID 0 the database loop is skipped and an empty map is
                // stored.
                Int32.TryParse(Request.QueryString["preparationCenterID"], out preparationCenterID);
                int serviceZoneID;
                Int32.TryParse(Request.QueryString["serviceZoneID"], out serviceZoneID);

                if (Session[SESSION_NAME_ARTICLE_SELECTION_PREPARATION_CENTER_SERVICE_ZONE_ARTICLES] == null)
                {
                    if (preparationCenterID > 0)
                    {
                        foreach (ServiceZoneArticle sza in CompanyDatabase.ServiceZoneArticles
                                                                        .Where(sza => sza.Type == (int)ServiceZoneArticle.eType.PreparationCenter
                                                                                   && sza.PreparationCenterID == preparationCenterID))
                        {
                            // The local has the same name as the field, so
                            // this.dicServiceZoneArticles is needed to reach the outer map while
                            // the local holds one zone's inner map.
                            Dictionary<int, cArticle> dicServiceZoneArticles;
                            if (!this.dicServiceZoneArticles.TryGetValue(sza.ServiceZoneID, out dicServiceZoneArticles))
                            {
                                dicServiceZoneArticles = new Dictionary<int, cArticle>();
                                this.dicServiceZoneArticles.Add(sza.ServiceZoneID, dicServiceZoneArticles);
                            }
                            // Inside one zone, a repeated ArticleID makes Add throw.
                            dicServiceZoneArticles.Add(sza.ArticleID, new cArticle() { ArticleID = sza.ArticleID, OriginalID = sza.ID, Selected = true, Changed = false });
                        }
                    }
                    // The map is stored even when empty, so a later request with the same key does
                    // not query the database again.
                    Session[SESSION_NAME_ARTICLE_SELECTION_PREPARATION_CENTER_SERVICE_ZONE_ARTICLES] = dicServiceZoneArticles;
                }
                else dicServiceZoneArticles = (Dictionary<int, Dictionary<int, cArticle>>)Session[SESSION_NAME_ARTICLE_SELECTION_PREPARATION_CENTER_SERVICE_ZONE_ARTICLES];

                // A zone with no saved rows still gets an empty inner dictionary, so the indexer
                // below cannot fail and new picks have somewhere to go.
                if (!dicServiceZoneArticles.ContainsKey(serviceZoneID))
                {
                    dicServiceZoneArticles.Add(serviceZoneID, new Dictionary<int, cArticle>());
                    Session[SESSION_NAME_ARTICLE_SELECTION_PREPARATION_CENTER_SERVICE_ZONE_ARTICLES] = dicServiceZoneArticles;
                }

                // dicArticles now refers to the zone's inner dictionary, so edits to it change the
                // map held in Session.
                dicArticles = dicServiceZoneArticles[serviceZoneID];
            }

            if (EditType == eEditType.DescriptiveArticles)
            {
                if (Session[SESSION_NAME_ARTICLE_SELECTION_DESCRIPTIVE_ARTICLES] == null)
                {
                    foreach (ArticleDescriptive ad in CompanyDatabase.ArticleDescriptives
                                                                .Where(ad => ad.DescriptiveID == PageOperationID))
                    {
                        // A repeated ArticleID keeps the first row's ID and Print value and
                        // ignores the rest.
                        if (!dicArticles.ContainsKey(ad.ArticleID))
                            dicArticles.Add(ad.ArticleID, new cArticle() { ArticleID = ad.ArticleID, OriginalID = ad.ID, Selected = true, Print = ad.Print, Changed = false });
                    }
                    Session[SESSION_NAME_ARTICLE_SELECTION_DESCRIPTIVE_ARTICLES] = dicArticles;
                }
                else dicArticles = (Dictionary<int, cArticle>)Session[SESSION_NAME_ARTICLE_SELECTION_DESCRIPTIVE_ARTICLES];
            }

            if (EditType == eEditType.ServiceZoneCategoryArticles)
            {
                int categoryID;
                Int32.TryParse(Request.QueryString["categoryID"], out categoryID);
                // subcategoryID stays null only when the query value is missing or empty. A value
                // such as "abc" fails TryParse, leaves tmpSubCategoryID at 0 and still sets
                // subcategoryID to 0.
                int? subcategoryID = null;
                int tmpSubCategoryID;
                Int32.TryParse(Request.QueryString["subcategoryID"], out tmpSubCategoryID);
                if (!string.IsNullOrEmpty(Request.QueryString["subcategoryID"]))
                    subcategoryID = tmpSubCategoryID;
                int serviceZoneID;
                Int32.TryParse(Request.QueryString["serviceZoneID"], out serviceZoneID);

                // Without a subcategory only category rows whose SubCategoryID is null are loaded,
                // and they are kept under their own session key apart from the subcategory rows.
                if (subcategoryID.HasValue == false)
                {
                    if (Session[SESSION_NAME_ARTICLE_SELECTION_CATEGORY_SERVICE_ZONE_ARTICLES] == null)
                    {
                        if (categoryID > 0)
                        {
                            foreach (ServiceZoneArticle sza in CompanyDatabase.ServiceZoneArticles
                                                                            .Where(sza => sza.Type == (int)ServiceZoneArticle.eType.Category
                                                                                       && sza.CategoryID == categoryID
                                                                                       && !sza.SubCategoryID.HasValue))
                            {
                                Dictionary<int, cArticle> dicServiceZoneArticles;
                                if (!this.dicServiceZoneArticles.TryGetValue(sza.ServiceZoneID, out dicServiceZoneArticles))
                                {
                                    dicServiceZoneArticles = new Dictionary<int, cArticle>();
                                    this.dicServiceZoneArticles.Add(sza.ServiceZoneID, dicServiceZoneArticles);
                                }
                                // Unlike the preparation center branch, a repeated ArticleID
                                // within a zone is skipped instead of throwing.
                                if (!dicServiceZoneArticles.ContainsKey(sza.ArticleID))
                                {
                                    dicServiceZoneArticles.Add(sza.ArticleID, new cArticle() { ArticleID = sza.ArticleID, OriginalID = sza.ID, Selected = true, Changed = false });
                                }
                            }
                        }
                        Session[SESSION_NAME_ARTICLE_SELECTION_CATEGORY_SERVICE_ZONE_ARTICLES] = dicServiceZoneArticles;
                    }
                    else dicServiceZoneArticles = (Dictionary<int, Dictionary<int, cArticle>>)Session[SESSION_NAME_ARTICLE_SELECTION_CATEGORY_SERVICE_ZONE_ARTICLES];

                    // Same guarantee as in the preparation center branch: the requested zone
                    // always has an inner dictionary before it is read.
                    if (!dicServiceZoneArticles.ContainsKey(serviceZoneID))
                    {
                        dicServiceZoneArticles.Add(serviceZoneID, new Dictionary<int, cArticle>());
                        Session[SESSION_NAME_ARTICLE_SELECTION_CATEGORY_SERVICE_ZONE_ARTICLES] = dicServiceZoneArticles;
                    }

                    dicArticles = dicServiceZoneArticles[serviceZoneID];
                }
                else
                {
                    // A single session key holds the subcategory map whatever subcategoryID value
                    // is passed.
                    if (Session[SESSION_NAME_ARTICLE_SELECTION_SUBCATEGORY_SERVICE_ZONE_ARTICLES] == null)
                    {
                        if (categoryID > 0)
                        {
                            // Only rows whose SubCategoryID equals the requested value are loaded.
                            foreach (ServiceZoneArticle sza in CompanyDatabase.ServiceZoneArticles
                                                                            .Where(sza => sza.Type == (int)ServiceZoneArticle.eType.Category
                                                                                       && sza.CategoryID == categoryID
                                                                                       && sza.SubCategoryID == subcategoryID))
                            {
                                Dictionary<int, cArticle> dicServiceZoneArticles;
                                if (!this.dicServiceZoneArticles.TryGetValue(sza.ServiceZoneID, out dicServiceZoneArticles))
                                {
                                    dicServiceZoneArticles = new Dictionary<int, cArticle>();
                                    this.dicServiceZoneArticles.Add(sza.ServiceZoneID, dicServiceZoneArticles);
                                }
                                if (!dicServiceZoneArticles.ContainsKey(sza.ArticleID))
                                {
                                    dicServiceZoneArticles.Add(sza.ArticleID, new cArticle() { ArticleID = sza.ArticleID, OriginalID = sza.ID, Selected = true, Changed = false });
                                }
                            }
                        }
                        Session[SESSION_NAME_ARTICLE_SELECTION_SUBCATEGORY_SERVICE_ZONE_ARTICLES] = dicServiceZoneArticles;
                    }
                    else dicServiceZoneArticles = (Dictionary<int, Dictionary<int, cArticle>>)Session[SESSION_NAME_ARTICLE_SELECTION_SUBCATEGORY_SERVICE_ZONE_ARTICLES];

                    if (!dicServiceZoneArticles.ContainsKey(serviceZoneID))
                    {
                        dicServiceZoneArticles.Add(serviceZoneID, new Dictionary<int, cArticle>());
                        Session[SESSION_NAME_ARTICLE_SELECTION_SUBCATEGORY_SERVICE_ZONE_ARTICLES] = dicServiceZoneArticles;
                    }

                    dicArticles = dicServiceZoneArticles[serviceZoneID];
                }
            }
        }

        /// <summary>
        /// On the first request it sets up buttons, images, sort state and the initial bind. On
        /// every request it registers the code help boxes, reapplies the family filter helpers and
        /// maps Escape to closing the window.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonExit.InitButton("Exit", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonFilter.InitButton("Filter", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCheckAll.InitButton("CheckAll", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonUncheckAll.InitButton("UncheckAll", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonPrintAll.InitButton("PrintAll", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonUnPrintAll.InitButton("UnPrintAll", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);

                // Without edit rights the bulk buttons are hidden. The CanEdit checks in
                // CheckOrUncheckArticle, CheckOrUncheckArticlePrint and lbClick_Click also block
                // single-row edits.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonCheckAll.Visible = false;
                    wucButtonUncheckAll.Visible = false;
                    wucButtonPrintAll.Visible = false;
                    wucButtonUnPrintAll.Visible = false;
                }

                // Stale family filter state is cleared only on first load, so it stays in place
                // across this page's postbacks.
                bfFamily.RemoveFilterSessions();

                gvServiceZoneArticles.Attributes.Add("bordercolor", "black");

                btnFirst.ImageUrl = CurrentSession.Style.ImagesPath + "ListFirst.gif";
                btnLast.ImageUrl = CurrentSession.Style.ImagesPath + "ListLast.gif";
                btnPrev.ImageUrl = CurrentSession.Style.ImagesPath + "ListPrev.gif";
                btnNext.ImageUrl = CurrentSession.Style.ImagesPath + "ListNext.gif";
                imgActual.ImageUrl = CurrentSession.Style.ImagesPath + "ListActual.gif";

                if (EditType == eEditType.DescriptiveArticles)
                {
                    // In descriptive mode the marked column can be sorted by the Selected property
                    // of cListArticle and gets a one-letter header 40 pixels wide.
                    gvServiceZoneArticles.Columns[(int)eColumn.Marked].SortExpression = "Selected";
                    gvServiceZoneArticles.Columns[(int)eColumn.Marked].HeaderText = Resource.GetString("MarkColumnLetter");
                    gvServiceZoneArticles.Columns[(int)eColumn.Marked].ItemStyle.Width = new Unit(40, UnitType.Pixel);
                }

                // The sort state must be in ViewState before RefreshGrid, which calls ToString on
                // it and would fail on a missing entry. The default sort is the Code column
                // ascending.
                ViewState["SortExpression"] = gvServiceZoneArticles.Columns[(int)eColumn.Code].SortExpression;
                ViewState["SortDirection"] = SortDirection.Ascending;
                RefreshGrid();

                // Set after the first bind; the Print column shows only in descriptive mode.
                gvServiceZoneArticles.Columns[(int)eColumn.Print].Visible = (EditType == eEditType.DescriptiveArticles);

                // Print bulk buttons make sense only where Print is shown, so they are hidden in
                // the other modes even for users with edit rights.
                if (EditType != eEditType.DescriptiveArticles)
                {
                    wucButtonPrintAll.Visible = false;
                    wucButtonUnPrintAll.Visible = false;
                }

                txtFromArticleCode.Focus();

                // Mostrar famílias de acordo com a configuração geral
                TRSubFamily.Visible = generalConfiguration.MaximumSubFamilyLevel >= 1;
                // Each deeper family row shows only when MaximumSubFamilyLevel reaches it; for
                // example a level of 2 shows the sub and sub-sub rows but hides the sub-sub-sub
                // row.
                TRSubSubFamily.Visible = generalConfiguration.MaximumSubFamilyLevel >= 2;
                TRSubSubSubFamily.Visible = generalConfiguration.MaximumSubFamilyLevel >= 3;
            }

            // These registrations run on every request, postbacks included.
            RegisterTextboxHelp(txtFromArticleCode, wucHLFromArticleCode);
            RegisterTextboxHelp(txtToArticleCode, wucHLToArticleCode);

            bfFamily.SetupHelpOptions().RegisterTextboxHelp().ApplyFilters();

            // Escape runs the same close script as the window's close action.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        #endregion

        #region Grid Methods

        /// <summary>
        /// Rebinds without any bulk tick or untick.
        /// </summary>
        private void RefreshGrid()
        {
            RefreshGrid(null);
        }

        /// <summary>
        /// Binds the grid with the active articles that match the filter (article code range,
        /// family code ranges and a part of the designation), in the chosen sort. With CheckAll,
        /// every filtered article is first ticked (true) or unticked (false), across all pages.
        /// </summary>
        private void RefreshGrid(Boolean? CheckAll)
        {
            // Only active articles are listed, whatever the selection dictionary holds.
            IQueryable<Article> articles = CompanyDatabase.Articles.Where(a => a.IsActive);

            // Typed codes are trimmed and upper-cased, then used as inclusive bounds with string
            // CompareTo. For example, from "A10" to "A20" keeps "A10", "A15" and "A20". An empty
            // box adds no bound.
            string fromArticleCode = txtFromArticleCode.Text.Trim().ToUpper();
            string toArticleCode = txtToArticleCode.Text.Trim().ToUpper();
            if (fromArticleCode.Length > 0)
                articles = articles.Where(a => a.ArticleCode.CompareTo(fromArticleCode) >= 0);
            if (toArticleCode.Length > 0)
                articles = articles.Where(a => a.ArticleCode.CompareTo(toArticleCode) <= 0);

            int code;
            // Each family level has a from and a to bound. A box whose text is not a whole number
            // adds no condition for that bound.
            if (int.TryParse(txtFromFamilyCode.Text, out code))
                articles = articles.Where(a => a.Family.FamilyCode >= code);
            if (int.TryParse(txtToFamilyCode.Text, out code))
                articles = articles.Where(a => a.Family.FamilyCode <= code);
            if (int.TryParse(txtFromSubFamilyCode.Text, out code))
                articles = articles.Where(a => a.SubFamily.Code >= code);
            if (int.TryParse(txtToSubFamilyCode.Text, out code))
                articles = articles.Where(a => a.SubFamily.Code <= code);
            if (int.TryParse(txtFromSubSubFamilyCode.Text, out code))
                articles = articles.Where(a => a.SubSubFamily.Code >= code);
            if (int.TryParse(txtToSubSubFamilyCode.Text, out code))
                articles = articles.Where(a => a.SubSubFamily.Code <= code);
            if (int.TryParse(txtFromSubSubSubFamilyCode.Text, out code))
                articles = articles.Where(a => a.SubSubSubFamily.Code >= code);
            if (int.TryParse(txtToSubSubSubFamilyCode.Text, out code))
                articles = articles.Where(a => a.SubSubSubFamily.Code <= code);

            // The designation text is trimmed but its case is kept, and it matches any designation
            // that contains it.
            string designation = txtWithArticleDesignation.Text.Trim();
            if (designation.Length > 0)
                articles = articles.Where(a => a.Designation.Contains(designation));

            // The query runs here, once per refresh, so the whole filtered list is in memory for
            // the bulk tick, marking and sorting below.
            List<cListArticle> listArticles = articles.Select(a => new cListArticle
            {
                ID = a.ID,
                Code = a.ArticleCode,
                Designation = a.Designation,
                FamilyCode = a.Family.FamilyCode,
                SubFamilyCode = (int?)a.SubFamily.Code,
                SubSubFamilyCode = (int?)a.SubSubFamily.Code,
                SubSubSubFamilyCode = (int?)a.SubSubSubFamily.Code
            }).ToList();

            // The bulk change runs before the marking pass so the grid shows its result. Each
            // article still goes through CheckOrUncheckArticle, so it does nothing without edit
            // rights and, in descriptive mode, checks article questions one article at a time.
            if (CheckAll.HasValue)
            {
                foreach (cListArticle listArticle in listArticles)
                {
                    CheckOrUncheckArticle(listArticle.ID, CheckAll.Value);
                }
            }

            // Selected comes only from dicArticles; an article absent from it shows unticked.
            foreach (cListArticle listArticle in listArticles)
            {
                listArticle.Selected = IsArticleSelected(listArticle.ID);
            }

            // The sort expression names a property of the listed article.
            System.Reflection.PropertyInfo sortProperty = typeof(cListArticle).GetProperty(ViewState["SortExpression"].ToString()) ?? typeof(cListArticle).GetProperty("Code");
            // Values are compared as boxed objects with the default comparer, so null family codes
            // sort before any number when ascending. For example, a SubFamilyCode of null comes
            // before 1.
            listArticles = ((SortDirection)ViewState["SortDirection"] == SortDirection.Ascending)
                ? listArticles.OrderBy(la => sortProperty.GetValue(la, null)).ToList()
                : listArticles.OrderByDescending(la => sortProperty.GetValue(la, null)).ToList();

            // The grid receives the full sorted list and shows only the page at PageIndex.
            gvServiceZoneArticles.DataSource = listArticles;
            gvServiceZoneArticles.DataBind();
            // A filter that leaves fewer pages moves back to the last page there is.
            if (gvServiceZoneArticles.PageCount > 0 && gvServiceZoneArticles.PageIndex >= gvServiceZoneArticles.PageCount)
            {
                gvServiceZoneArticles.PageIndex = gvServiceZoneArticles.PageCount - 1;
                gvServiceZoneArticles.DataBind();
            }

            // The label is one-based; for example PageIndex 2 of 5 pages shows "3 / 5", and an
            // empty list shows "0 / 0".
            lblPageCount.Text = string.Format("{0} / {1}", gvServiceZoneArticles.PageCount == 0 ? 0 : gvServiceZoneArticles.PageIndex + 1, gvServiceZoneArticles.PageCount);
            // With no pages PageIndex is 0, so both tests fail and all four pager buttons are
            // disabled.
            btnFirst.Enabled = btnPrev.Enabled = gvServiceZoneArticles.PageIndex > 0;
            btnNext.Enabled = btnLast.Enabled = gvServiceZoneArticles.PageIndex < gvServiceZoneArticles.PageCount - 1;
        }

        /// <summary>
        /// Clicking the column already sorted flips its direction. Clicking another column sorts it
        /// ascending, so clicking Code twice gives Code descending.
        /// </summary>
        protected void fileList_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (ViewState["SortExpression"].ToString() == e.SortExpression)
                ViewState["SortDirection"] = ((SortDirection)ViewState["SortDirection"] == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending);
            else
            {
                ViewState["SortExpression"] = e.SortExpression;
                ViewState["SortDirection"] = SortDirection.Ascending;
            }

            RefreshGrid();
        }

        /// <summary>
        /// Header cells get an arrow for the sorted column. Data rows get hover styles and, for
        /// editors, a click script.
        /// </summary>
        protected void fileList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                for (int i = 0; i < e.Row.Cells.Count; i++)
                {
                    // Header cell i is matched with grid column i, so cells and columns must line
                    // up one to one. Columns with no sort expression never get an arrow.
                    if (
                           (gvServiceZoneArticles.Columns[i].SortExpression.Length > 0)
                        && (gvServiceZoneArticles.Columns[i].SortExpression == ViewState["SortExpression"].ToString())
                        )
                    {
                        if ((SortDirection)ViewState["SortDirection"] == SortDirection.Ascending)
                            e.Row.Cells[i].Controls.Add(new LiteralControl(" <img src='" + CurrentSession.Style.ImagesPath + "FileListUpArrow.gif' alt='' border='0' />"));
                        else
                            e.Row.Cells[i].Controls.Add(new LiteralControl(" <img src='" + CurrentSession.Style.ImagesPath + "FileListDownArrow.gif' alt='' border='0' />"));
                    }
                }
            }
            else if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Mudar o estilo do HighLightRow no DataBind para se refletir dinâmicamente com a paginação
                e.Row.Attributes["onmouseover"] = "this.className='FileListHighLightRow';";
                // Rows with odd RowIndex go back to the alternate style on mouse-out and the
                // others to the plain style, matching the grid's alternating rows on each page.
                if ((e.Row.RowIndex % 2) != 0)
                    e.Row.Attributes["onmouseout"] = "this.className='FileListAlternateRow';";
                else e.Row.Attributes["onmouseout"] = "this.className='FileListRow';";

                if (PageOptionAccess.CanEdit)
                {
                    // Clique na linha (fora das checkboxes)
                    string click = string.Format("document.getElementById('{0}').value='{1}';", hiddenText.ClientID, e.Row.Cells[0].Text);
                    click += Page.ClientScript.GetPostBackEventReference(lbClick, "");
                    // Only the code and designation cells get the script, so clicks on the
                    // checkboxes do not also toggle the row.
                    e.Row.Cells[(int)eColumn.Code].Attributes.Add("onclick", click);
                    e.Row.Cells[(int)eColumn.Designation].Attributes.Add("onclick", click);
                }
            }
        }

        /// <summary>
        /// Each pager button carries its direction in CommandArgument. Next and Prev stop at the
        /// ends, then the grid is rebound at the new index.
        /// </summary>
        protected void btnPager_Click(object sender, ImageClickEventArgs e)
        {
            switch (((ImageButton)sender).CommandArgument)
            {
                case "First":
                    gvServiceZoneArticles.PageIndex = 0;
                    break;
                case "Last":
                    gvServiceZoneArticles.PageIndex = gvServiceZoneArticles.PageCount - 1;
                    break;
                case "Next":
                    if (gvServiceZoneArticles.PageIndex >= gvServiceZoneArticles.PageCount - 1)
                        break;
                    gvServiceZoneArticles.PageIndex++;
                    break;
                case "Prev":
                    if (gvServiceZoneArticles.PageIndex > 0)
                        gvServiceZoneArticles.PageIndex--;
                    break;
            }

            RefreshGrid();
        }

        /// <summary>
        /// Convert.ToInt32 accepts a boxed int or a numeric string. An article missing from
        /// dicArticles, or present but unticked, gives false.
        /// </summary>
        protected Boolean IsArticleSelected(Object ArticleID)
        {
            cArticle a;
            return (dicArticles.TryGetValue(Convert.ToInt32(ArticleID), out a) && a.Selected);
        }

        /// <summary>
        /// Outside descriptive mode this is always false, whatever the entry's Print flag holds.
        /// </summary>
        protected Boolean IsPrintSelected(Object ArticleID)
        {
            cArticle a;
            return ((EditType == eEditType.DescriptiveArticles) && dicArticles.TryGetValue(Convert.ToInt32(ArticleID), out a) && a.Print);
        }

        /// <summary>
        /// The checkbox's NamingContainer is its GridViewRow, whose ID cell gives the article. The
        /// grid is rebound so sorting by Selected and the marks stay in step.
        /// </summary>
        protected void cbMarked_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = ((CheckBox)sender);
            GridViewRow gr = (GridViewRow)c.NamingContainer;
            CheckOrUncheckArticle(Convert.ToInt32(gr.Cells[(int)eColumn.ID].Text), c.Checked);
            RefreshGrid();
        }

        /// <summary>
        /// Outside descriptive mode the Print change is ignored, but the grid is still rebound,
        /// which resets the checkbox to its stored state.
        /// </summary>
        protected void cbPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (EditType == eEditType.DescriptiveArticles)
            {
                CheckBox c = ((CheckBox)sender);
                GridViewRow gr = (GridViewRow)c.NamingContainer;
                CheckOrUncheckArticlePrint(Convert.ToInt32(gr.Cells[(int)eColumn.ID].Text), c.Checked);
            }
            RefreshGrid();
        }

        /// <summary>
        /// Toggles the clicked row. Descriptive mode goes through CheckOrUncheckArticle so the
        /// article-question rule applies. Other modes toggle inline, and unlike
        /// CheckOrUncheckArticle an unticked new entry stays in the dictionary. For example,
        /// article 15 not yet present is added as selected; a second click leaves it with Selected
        /// false and Changed true.
        /// </summary>
        protected void lbClick_Click(object sender, EventArgs e)
        {
            if (PageOptionAccess.CanEdit)
            {
                int articleID = Convert.ToInt32(hiddenText.Value);
                cArticle a;
                if (EditType == eEditType.DescriptiveArticles)
                    CheckOrUncheckArticle(articleID, !IsArticleSelected(articleID));
                else if (dicArticles.TryGetValue(articleID, out a))
                {
                    a.Selected = !a.Selected;
                    // Print always follows Selected on a row click.
                    a.Print = a.Selected;
                    if (!a.Selected)
                        a.Changed = true;
                }
                else dicArticles.Add(articleID, new cArticle() { ArticleID = articleID, Selected = true, Changed = true, Print = true });

            }
            RefreshGrid();
        }
        #endregion

        #region Messages

        /// <summary>
        /// Dispatches the bar buttons. Filter only rebinds with the current boxes; CheckAll and
        /// UncheckAll apply to every filtered article.
        /// </summary>
        private void FileList_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Filter":
                    RefreshGrid();
                    break;

                case "CheckAll":
                    RefreshGrid(true);
                    break;

                case "UncheckAll":
                    RefreshGrid(false);
                    break;

                case "PrintAll":
                    PrintAll(true);
                    break;

                case "UnPrintAll":
                    PrintAll(false);
                    break;

                case "Exit":
                    // Only the family filter sessions are cleared on exit; the selection stays
                    // under its session key.
                    bfFamily.RemoveFilterSessions();
                    Window.Close();
                    break;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Does nothing without edit rights. Unticking an entry whose OriginalID is 0 or less,
        /// which means it was added on this page, removes it outright; other entries keep their row
        /// with Selected false and Changed true. Ticking an existing entry does not clear Changed,
        /// so a database entry unticked and ticked again stays marked changed.
        /// </summary>
        private void CheckOrUncheckArticle(int ArticleID, Boolean Check)
        {
            if (PageOptionAccess.CanEdit)
            {
                cArticle articleSelection = null;
                if (EditType == eEditType.DescriptiveArticles)
                {
                    if (dicArticles.TryGetValue(ArticleID, out articleSelection))
                    {
                        if (!Check && articleSelection.OriginalID <= 0)
                        {
                            dicArticles.Remove(articleSelection.ArticleID);
                        }
                        else
                        {
                            //se este artigo tiver perguntas activas não o podemos ativar
                            Boolean isUsingArticleQuestions = CompanyDatabase.Articles.Where(a => a.ID == ArticleID).First().ArticleQuestions.Where(a => a.IsActive == true).Any();
                            if ((isUsingArticleQuestions == true && Check == false) || isUsingArticleQuestions == false)
                            {
                                articleSelection.Selected = Check;
                                articleSelection.Print = Check;
                                if (!articleSelection.Selected)
                                    articleSelection.Changed = true;
                            }
                            else
                            {
                                //"Não é possível configurar um artigo como descritivo  
                                //porque está a ser utilizado por uma pergunta de artigo.
                                wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, 
                                    Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleEditCantConfigureDescriptivesWhenUsingQuestions"),false);
                            }
                        }
                    }
                    else if (Check)
                    {
                        //se este artigo tiver perguntas activas não o podemos ativar
                        Boolean isUsingArticleQuestions = CompanyDatabase.Articles.Where(a => a.ID == ArticleID).First().ArticleQuestions.Where(a => a.IsActive == true).Any();
                        // Check is true in this branch, so the article is added only when it has
                        // no active questions; otherwise the warning is shown and nothing is
                        // added.
                        if ((isUsingArticleQuestions == true && Check == false) || isUsingArticleQuestions == false)
                        { 
                            dicArticles.Add(ArticleID, new cArticle() { ArticleID = ArticleID, Selected = true, Changed = true, Print = true });
                        }
                        else
                        {
                            //"Não é possível configurar um artigo como descritivo  
                            //porque está a ser utilizado por uma pergunta de artigo.
                            wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning,
                                Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleEditCantConfigureDescriptivesWhenUsingQuestions"), false);
                        }
                    }
                }
                else
                {
                    // Same rules as the descriptive branch, without the article-question check.
                    if (dicArticles.TryGetValue(ArticleID, out articleSelection))
                    {
                        if (!Check && articleSelection.OriginalID <= 0)
                        {
                            dicArticles.Remove(articleSelection.ArticleID);
                        }
                        else
                        {
                            articleSelection.Selected = Check;
                            articleSelection.Print = Check;
                            if (!articleSelection.Selected)
                                articleSelection.Changed = true;
                        }
                    }
                    else if (Check)
                        dicArticles.Add(ArticleID, new cArticle() { ArticleID = ArticleID, Selected = true, Changed = true, Print = true });
                }
            }
        }

        /// <summary>
        /// Turning Print on also selects the article; turning it off leaves Selected as it was. Any
        /// Print change marks the entry Changed. A missing article is added only when Print is
        /// turned on.
        /// </summary>
        private void CheckOrUncheckArticlePrint(int ArticleID, Boolean Check)
        {
            if (PageOptionAccess.CanEdit)
            {
                cArticle articleSelection = null;
                if (dicArticles.TryGetValue(ArticleID, out articleSelection))
                {
                    articleSelection.Print = Check;
                    articleSelection.Changed = true;
                    if (Check && !articleSelection.Selected)
                        articleSelection.Selected = true;
                }
                else if (Check)
                    dicArticles.Add(ArticleID, new cArticle() { ArticleID = ArticleID, Selected = true, Print = true, Changed = true });
            }
        }

        /// <summary>
        /// Applies to every selected entry in dicArticles, not only the filtered or visible rows.
        /// It has no edit-rights check of its own; its buttons are hidden without rights and
        /// outside descriptive mode.
        /// </summary>
        private void PrintAll(Boolean MarkToPrint)
        {
            foreach (cArticle a in dicArticles.Values.Where(a => a.Selected))
            {
                a.Print = MarkToPrint;
                a.Changed = true;
            }
            RefreshGrid();
        }

        /// <summary>
        /// Copying the from code into the to box turns the range into a single value; for example,
        /// typing 5 filters family 5 to 5 until the to box is changed. BFFamily is then told of the
        /// change.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            bfFamily.ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Focus moves to the next level's from box when that box is enabled, and to the
        /// designation box otherwise.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
                txtFromSubFamilyCode.Focus();
            else txtWithArticleDesignation.Focus();
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            bfFamily.ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedSubFamilyFilter();
            if (txtFromSubSubFamilyCode.Enabled)
                txtFromSubSubFamilyCode.Focus();
            else txtWithArticleDesignation.Focus();
        }

        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            bfFamily.ChangedSubSubFamilyFilter();
            txtToSubSubFamilyCode.Focus();
        }

        protected void txtToSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            bfFamily.ChangedSubSubFamilyFilter();
            if (txtFromSubSubSubFamilyCode.Enabled)
                txtFromSubSubSubFamilyCode.Focus();
            else txtWithArticleDesignation.Focus();
        }

        /// <summary>
        /// The deepest level only copies the from code into the to box and moves focus there.
        /// </summary>
        protected void txtFromSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubSubFamilyCode.Text = txtFromSubSubSubFamilyCode.Text;
            txtToSubSubSubFamilyCode.Focus();
        }
        #endregion
    }
}
