/*
 * Builds a menu-engineering grid of the articles sold in a chosen period and shows it as a paged
 * HTML table. Each article gets a food cost, a contribution margin and a menu-mix share, and is
 * marked popular and/or profitable against grid-wide reference values. A content filter and a
 * cGridContent are kept in session so they survive postbacks, and OnInit restores them before
 * Page_Load and the control events run. The Filter button runs RefreshContent, which fills the
 * grid through Add and Update, then calls UpdateTotals and Sort. DrawGrid rebuilds the table from
 * that shared state on every request, and the other handlers change paging, mode or order before
 * drawing again.
 */
using Web.WebUserControls;
namespace Web.MAnalyticMaps
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using DorneTia;
    using BusinessFunctions;
    using Unit = System.Web.UI.WebControls.Unit;


    public partial class MenuEngineering : WebUIBasePage
    {
        #region const, variables, enum

        /// <summary>
        /// Session key for the content filter. LoadContent writes it on a fresh start, and the
        /// Close button removes it so the next opening starts from scratch.
        /// </summary>
        public const string SESSION_NAME_CONTENT_FILTER = "MapAnalyticsMenuEngineeringContentFilter";
        /// <summary>
        /// Session key for the cGridContent instance. It is written, read and removed together with
        /// the filter key, so the two always belong to the same page session.
        /// </summary>
        public const string SESSION_NAME_GRID_CONTENT = "MapAnalyticsMenuEngineeringGridContent";

        /// <summary>
        /// Replaced in LoadContent by the instance held in session on later postbacks. The new
        /// instance created here is only the one stored on a fresh start.
        /// </summary>
        private SelectContent.cContentFilter Contentfilter = new SelectContent.cContentFilter();
        /// <summary>
        /// Like Contentfilter, this holds the instance read from session after LoadContent, so grid
        /// state, page number and mode carry over between requests.
        /// </summary>
        private cGridContent GridContent = new cGridContent();

        /// <summary>
        /// BindForm subtracts this from the working date to preset the From month and year. For
        /// example, a working month of 3 gives From month 9 of the previous year, because AddMonths
        /// rolls the year back.
        /// </summary>
        private const Byte DefaultPeriodLengthInMonths = 6;
        /// <summary>
        /// Preselected food cost limit in percent. It is also the initial MaximumFoodCostPercentage
        /// of a new cGridContent.
        /// </summary>
        private const Byte DefaultFoodCostMaximumPercentage = 50;
        /// <summary>
        /// Width, in percentage points, of the warning band just under the food cost maximum.
        /// GetFoodCostPercentageIcon shows the half icon inside it. The value is also written into
        /// the food cost header tooltip.
        /// </summary>
        public static readonly decimal FoodCostPercentageMargin = 5.0M;
        /// <summary>
        /// Preselected popularity percentage. PopularReferencePoint scales each article's equal
        /// share of the menu by this value.
        /// </summary>
        private const Byte DefaultPopularityReferencePercentage = 70;
        /// <summary>
        /// Upper bound on the number of articles loaded by RefreshContent. Any articles beyond it,
        /// in designation order, are dropped after a warning.
        /// </summary>
        private const int MaximumArticles = 1000;

        /// <summary>
        /// Byte values of these members are the dropdown values of the service zone, family and
        /// article filters. Selected is only offered after Select has opened the selection window.
        /// </summary>
        public enum eFilterType
        { All, Select, Selected } ;

        /// <summary>
        /// View shows the popular and profitable columns. Edit replaces them with up and down
        /// arrows that change SortOrder.
        /// </summary>
        public enum eGridMode
        { View, Edit } ;

        /// <summary>
        /// Byte value sent as the first field of hfContent ("event|articleID") and read back in
        /// lbChangeOrder_Click.
        /// </summary>
        private enum eGridEdit
        { MoveUp, MoveDown } ;

        public enum eClassification
        { NotDefined, PlowHorses, Stars, Dogs, Puzzles } ;

        /// <summary>
        /// Chooses whether AverageSalePrice is derived from sold totals (FromDocuments) or taken
        /// from the article price passed to Add (FromArticles).
        /// </summary>
        public enum eAveragePrice
        { FromDocuments, FromArticles } ;

        /// <summary>
        /// One grid row per article. Every derived property is computed on each read from the
        /// stored totals and the owning cGridContent, so nothing needs recalculating after the
        /// totals change.
        /// </summary>
        public class cGridContentRecord
        {
            public int ArticleID { get; set; }
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }

            /// <summary>
            /// Running sum of sale values in local currency, accumulated by cGridContent.Update. It
            /// is only used when prices come from documents.
            /// </summary>
            public decimal TotalSalePrice { get; set; }
            /// <summary>
            /// Running sum of quantities sold, added to by cGridContent.Update. It is zero for an
            /// article until Update is called for it.
            /// </summary>
            public double TotalSoldQuantities { get; set; }

            public decimal AverageCostPrice { get; set; }
            /// <summary>
            /// Only read in FromArticles mode. Add sets it to the article's sales price without
            /// taxes and fees.
            /// </summary>
            private decimal _averageSalePrice;
            public decimal AverageSalePrice
            {
                get
                {
                    // In FromDocuments mode the stored value is ignored and the price is
                    // recomputed from totals. For example, sales of 24.00 over 3 units give 8.00.
                    // With no quantity it yields 0, which avoids a division by zero.
                    if (GridContentReference.AverageSalePriceSource == eAveragePrice.FromDocuments)
                    {
                        return (TotalSoldQuantities == 0.0) ? 0.0M : this.TotalSalePrice / (decimal)TotalSoldQuantities;
                    }
                    else
                    {
                        return _averageSalePrice;
                    }
                }
                set { _averageSalePrice = value; }
            }

            public decimal FoodCostPercentage
            {
                // Cost as a percentage of sale price, rounded to two decimals. For example, a cost
                // of 3.00 and a sale price of 10.00 give 30.00. A zero sale price yields 0 rather
                // than dividing.
                get { return (AverageSalePrice != 0.0M) ? Math.Round(AverageCostPrice / AverageSalePrice * 100.0M, 2) : 0.0M; }
            }

            public decimal ContributionMargin
            {
                // Unit profit, which may be negative when cost exceeds the sale price.
                get { return AverageSalePrice - AverageCostPrice; }
            }

            public decimal TotalCost
            {
                // Unit cost times quantity sold. In FromDocuments mode TotalSales below equals
                // TotalSalePrice apart from decimal rounding.
                get { return AverageCostPrice * (decimal)TotalSoldQuantities; }
            }
            public decimal TotalSales
            {
                get { return AverageSalePrice * (decimal)TotalSoldQuantities; }
            }
            public decimal TotalContributionMargin
            {
                get { return ContributionMargin * (decimal)TotalSoldQuantities; }
            }
            public decimal MenuMix
            {
                get
                {
                    // Share of all units sold, in percent with two decimals. For example, 30 of
                    // 120 units give 25.00. It reads SumTotalSoldQuantities, so it is 0 for every
                    // row until UpdateTotals has run.
                    return (GridContentReference.SumTotalSoldQuantities == 0.0) ? 0.0M : (decimal)Math.Round(TotalSoldQuantities / GridContentReference.SumTotalSoldQuantities * 100.0, 2);
                }
            }

            public bool IsPopular
            {
                // Compares the share against PopularReferencePoint, which depends only on the
                // article count and the chosen percentage.
                get { return MenuMix > GridContentReference.PopularReferencePoint; }
            }
            public bool IsProfitable
            {
                // Compares against the quantity-weighted average margin of the whole grid. That
                // average is 0 until UpdateTotals fills the sums, so any positive margin counts as
                // profitable before then.
                get { return ContributionMargin > GridContentReference.AverageContributionMargin; }
            }

            public eClassification Classification
            {
                get
                {
                    // Articles without a positive sale price fall through to NotDefined instead of
                    // being placed in one of the four quadrants.
                    if (AverageSalePrice > 0.0M)
                    {
                        // Read once into locals so that both flags are evaluated against the same
                        // totals. The four branches then cover every combination of the two flags.
                        bool lIsPopular = IsPopular;
                        bool lIsProfitable = IsProfitable;

                        if (lIsPopular && lIsProfitable)
                            return eClassification.Stars;
                        else if (lIsPopular && !lIsProfitable)
                            return eClassification.PlowHorses;
                        else if (!lIsPopular && lIsProfitable)
                            return eClassification.Puzzles;
                        else if (!lIsPopular && !lIsProfitable)
                            return eClassification.Dogs;
                    }
                    return eClassification.NotDefined;
                }
            }

            /// <summary>
            /// Back-reference set by cGridContent.Add. The derived properties read the price source
            /// and the grid totals through it, so a record built elsewhere without it would fail on
            /// those reads.
            /// </summary>
            public cGridContent GridContentReference;
            /// <summary>
            /// Display position. Add leaves it at 0 for every record, so Sort must run before
            /// GetContentRecordFromSortOrder is used, since SingleOrDefault throws when more than
            /// one record matches.
            /// </summary>
            public int SortOrder;
        }

        /// <summary>
        /// Holds the rows, the filter settings used to build them, the grid-wide totals, and the
        /// paging, selection and mode state of the page.
        /// </summary>
        public class cGridContent
        {
            /// <summary>
            /// Sort replaces this list with a new sorted list, so any reference taken earlier
            /// through List goes stale after Sort.
            /// </summary>
            private List<cGridContentRecord> _list = new List<cGridContentRecord>();

            public DateTime StartDate;
            public DateTime EndDate;
            public eFilterType ServiceZonesFilter;
            public eFilterType FamiliesFilter;
            public eFilterType ArticlesFilter;
            /// <summary>
            /// Used both by the food cost icon of each row and by the footer. Init overwrites it
            /// with the dropdown value.
            /// </summary>
            public decimal MaximumFoodCostPercentage = DefaultFoodCostMaximumPercentage;
            public decimal PopularityReferencePercentage = DefaultPopularityReferencePercentage;
            public eAveragePrice AverageSalePriceSource;

            /// <summary>
            /// Totals filled by UpdateTotals. They are only correct after ResetTotals, which Init
            /// calls, because UpdateTotals adds onto whatever is already there.
            /// </summary>
            public decimal SumAverageSalePrice;
            public decimal SumAverageCostPrice;
            /// <summary>
            /// Overall food cost ratio shown in the footer. It is computed in UpdateTotals from the
            /// summed cost and sales.
            /// </summary>
            public decimal FoodCostPercentage;
            public decimal SumContributionMargin;
            public double SumTotalSoldQuantities;
            public decimal SumMenuMix;
            public decimal SumTotalCost;
            public decimal SumTotalSales;
            public decimal SumTotalContributionMargin;
            public int IsPopularCount;
            public int IsProfitableCount;

            /// <summary>
            /// Row highlighted by DrawGrid. It is cleared whenever the list is sorted or the page
            /// changes.
            /// </summary>
            public cGridContentRecord SelectedContentRecord;

            /// <summary>
            /// Rows per page, used by DrawGrid's Skip and Take and by the page count in
            /// UpdateTotals.
            /// </summary>
            public readonly int LinesPerPage = 9;
            public int PageNumber = 1;
            public int PageCount = 1;

            /// <summary>
            /// True until RefreshContent first runs. DrawGrid uses it to choose between the "not
            /// yet filtered" message and the "no results" message.
            /// </summary>
            public bool FirstTime = true;
            public eGridMode Mode = eGridMode.View;

            /// <summary>
            /// Records are appended unsorted with a zero SortOrder. Callers follow up with Update,
            /// UpdateTotals and Sort, as RefreshContent does.
            /// </summary>
            public void Add(int articleID, string articleCode, string articleDesignation, decimal unitarySalePrice, decimal unitaryCostPrice)
            {
                this._list.Add(new cGridContentRecord() { ArticleID = articleID, ArticleCode = articleCode, ArticleDesignation = articleDesignation, GridContentReference = this, AverageSalePrice = unitarySalePrice, AverageCostPrice = unitaryCostPrice });
            }

            /// <summary>
            /// Adds one sold line to an article already added. Lines for articles not in the list,
            /// such as those cut by MaximumArticles, are silently ignored. Article IDs are unique,
            /// so SingleOrDefault finds at most one record.
            /// </summary>
            public void Update(int articleID, decimal unitarySalePrice, double saleQuantity)
            {
                cGridContentRecord lGridContentRecord = this._list.Where(r => r.ArticleID == articleID).SingleOrDefault();
                if (lGridContentRecord != null)
                {
                    // The unit price times quantity adds the line value back. For example, a unit
                    // price of 8.00 over 3 units adds 24.00.
                    lGridContentRecord.TotalSalePrice += unitarySalePrice * (decimal)saleQuantity;
                    lGridContentRecord.TotalSoldQuantities += saleQuantity;
                }
            }

            public List<cGridContentRecord> List
            {
                get { return this._list; }
            }

            public List<int> ListArticleIDs
            {
                get { return this._list.Select(content => content.ArticleID).ToList(); }
            }

            public int TotalArticles
            {
                get { return this._list.Count; }
            }

            public decimal AverageContributionMargin
            {
                // Quantity-weighted average unit margin. For example, margins of 4 on 10 units and
                // 2 on 30 units give (40 + 60) / 40 = 2.5. With nothing sold it is 0.
                get { return (SumTotalSoldQuantities == 0.0) ? 0.0M : SumTotalContributionMargin / (decimal)SumTotalSoldQuantities; }
            }

            public decimal PopularReferencePoint
            {
                // Each article's equal share of the menu, scaled by the popularity percentage and
                // expressed in percent. For example, 20 articles at 70 give 1/20 * 0.7 * 100 =
                // 3.5, so an article needs a menu mix above 3.5 to be popular.
                get { return (this.TotalArticles == 0) ? 0.0M : 1.0M / (decimal)this.TotalArticles * (PopularityReferencePercentage / 100.0M) * 100.0M; }
            }

            public decimal LowestSalePrice
            {
                get
                {
                    // Takes the smallest AverageSalePrice by ordering the list. It returns 0 when
                    // the list is empty.
                    cGridContentRecord lGridContentRecord = this._list.OrderBy(r => r.AverageSalePrice).FirstOrDefault();
                    return (lGridContentRecord != null) ? lGridContentRecord.AverageSalePrice : 0.0M;
                }
            }

            /// <summary>
            /// Starts a new filter run. It stores the form choices, clears the selection and the
            /// rows, and zeroes the totals and paging, so the grid is empty until Add is called
            /// again.
            /// </summary>
            public void Init(DateTime startDate, DateTime endDate, eFilterType serviceZonesFilter, eFilterType familiesFilter, eFilterType articlesFilter, decimal maximumFoodCostPercentage, decimal popularityReferencePercentage, eAveragePrice averageSalePriceSource)
            {
                this.StartDate = startDate;
                this.EndDate = endDate;
                this.ServiceZonesFilter = serviceZonesFilter;
                this.FamiliesFilter = familiesFilter;
                this.ArticlesFilter = articlesFilter;
                this.MaximumFoodCostPercentage = maximumFoodCostPercentage;
                this.PopularityReferencePercentage = popularityReferencePercentage;
                this.AverageSalePriceSource = averageSalePriceSource;

                this.SelectedContentRecord = null;
                this._list.Clear();
                this.ResetTotals();
            }

            /// <summary>
            /// Orders rows by designation and numbers SortOrder from 0 consecutively. This gives
            /// the unique positions that the move up and move down swaps rely on, and then returns
            /// to the first page.
            /// </summary>
            public void Sort()
            {
                this.SelectedContentRecord = null;
                this._list = this._list.OrderBy(r => r.ArticleDesignation).ToList();

                int lSortOrder = 0;
                foreach (cGridContentRecord lRecord in this._list)
                {
                    lRecord.SortOrder = lSortOrder++;
                }
                this.SetPageNumber(1);
            }

            /// <summary>
            /// Clamps the requested page to the range 1 to PageCount, so the paging commands can
            /// pass PageNumber - 1 or + 1 without bounds checks. Changing page also drops the
            /// selection.
            /// </summary>
            public void SetPageNumber(int pageNumber)
            {
                this.PageNumber = pageNumber;
                if (this.PageNumber < 1)
                {
                    this.PageNumber = 1;
                }
                else if (this.PageNumber > this.PageCount)
                {
                    this.PageNumber = this.PageCount;
                }
                this.SelectedContentRecord = null;
            }

            public cGridContentRecord GetContentRecordFromID(int articleID)
            {
                return this._list.Where(r => r.ArticleID == articleID).SingleOrDefault();
            }
            /// <summary>
            /// Position lookup used to find the neighbour to swap with. It returns null when no
            /// record has that position.
            /// </summary>
            public cGridContentRecord GetContentRecordFromSortOrder(int sortOrder)
            {
                return this._list.Where(r => r.SortOrder == sortOrder).SingleOrDefault();
            }

            /// <summary>
            /// Toggles the selection. Selecting the already selected article clears it, and any
            /// other ID selects that record, or null if the ID is not in the list.
            /// </summary>
            public void SelectRecord(int articleID)
            {
                if ((this.SelectedContentRecord != null) && (this.SelectedContentRecord.ArticleID == articleID))
                {
                    this.SelectedContentRecord = null;
                }
                else
                {
                    this.SelectedContentRecord = GetContentRecordFromID(articleID);
                }
            }

            public void ChangeMode()
            {
                switch (this.Mode)
                {
                    case eGridMode.View:
                        this.Mode = eGridMode.Edit;
                        break;
                    case eGridMode.Edit:
                        this.Mode = eGridMode.View;
                        break;
                }
            }

            /// <summary>
            /// Besides the sums, this also resets paging to one page, so it is called by Init
            /// before a new list is built.
            /// </summary>
            public void ResetTotals()
            {
                this.SumAverageSalePrice = 0.0M;
                this.SumTotalSoldQuantities = 0.0;
                this.SumTotalSales = 0.0M;
                this.SumAverageCostPrice = 0.0M;
                this.SumTotalCost = 0.0M;
                this.SumContributionMargin = 0.0M;
                this.SumMenuMix = 0.0M;
                this.SumTotalContributionMargin = 0.0M;
                this.IsPopularCount = 0;
                this.IsProfitableCount = 0;
                this.PageNumber = 1;
                this.PageCount = 1;
            }

            /// <summary>
            /// Must run after all Add and Update calls. The row values it sums read the records'
            /// totals, and the popular and profitable counts need SumTotalSoldQuantities and the
            /// margin sums from the first loop.
            /// </summary>
            public void UpdateTotals()
            {
                foreach (cGridContentRecord lRecord in this._list)
                {
                    this.SumAverageSalePrice += lRecord.AverageSalePrice;
                    this.SumTotalSoldQuantities += lRecord.TotalSoldQuantities;
                    this.SumTotalSales += lRecord.TotalSales;
                    this.SumAverageCostPrice += lRecord.AverageCostPrice;
                    this.SumTotalCost += lRecord.TotalCost;
                    this.SumContributionMargin += lRecord.ContributionMargin;
                    this.SumTotalContributionMargin += lRecord.TotalContributionMargin;
                }

                // The menu mix row shares are each quantity over the quantity total, so the footer
                // is fixed at 100 rather than adding up the rounded row values.
                this.SumMenuMix = 100.0M;

                // A second pass is needed because IsPopular and IsProfitable read sums that are
                // only complete once the first loop has finished.
                foreach (cGridContentRecord lRecord in this._list)
                {
                    this.IsPopularCount += lRecord.IsPopular ? 1 : 0;
                    this.IsProfitableCount += lRecord.IsProfitable ? 1 : 0;
                }

                // The footer food cost is total cost over total sales, not an average of row
                // percentages. When there are no sales the previous value is left as it was.
                if (this.SumTotalSales != 0)
                {
                    // For example, a total cost of 300.00 over total sales of 1000.00 gives 30.00.
                    this.FoodCostPercentage = Math.Round((SumTotalCost / SumTotalSales) * 100.0M, 2);
                }

                // Integer division gives the page count. For example, 10 articles give 1 + 9 / 9 =
                // 2 pages, 9 give 1 + 8 / 9 = 1, and 0 give 1 + (-1 / 9) = 1, since C# truncates
                // toward zero.
                double lPageCount = 1 + ((this.TotalArticles - 1) / this.LinesPerPage);
                if (lPageCount != (int)lPageCount)
                {
                    lPageCount++;
                }
                this.PageCount = (int)lPageCount;
            }
        }

        #endregion const, variables, enum

        #region Properties

        /// <summary>
        /// Fixed identifier this page returns to its WebUIBasePage base.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "analyticMapsMenuEngineering";
            }
        }

        #endregion Properties

        #region Events

        protected override void OnInit(EventArgs e)
        {
            // The handlers are attached before base.OnInit and before the session state is loaded,
            // so every wucButton click routes to wucButton_OnCommand by its command name.
            this.wucButtonFilter.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonClose.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonClassification.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonOmnesLaws.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonChangeMode.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonPrint.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            base.OnInit(e);

            // LoadContent runs here rather than in Page_Load so that the session-held grid and
            // filter are in place before Page_Load draws and before postback event handlers use
            // them.
            this.AddCSS(this.CurrentSession.Style.FileList);
            this.LoadContent();
        }

        private void LoadContent()
        {
            // Creates fresh state on the first request, and also when the session has lost the
            // grid, such as after Close removed it. Otherwise the previous state is reused.
            if (!IsPostBack || (this.Session[SESSION_NAME_GRID_CONTENT] == null))
            {
                // Registers the three filter types, each with false as the second argument.
                Contentfilter.Add(SelectContent.eContentFilterType.Articles, false);
                Contentfilter.Add(SelectContent.eContentFilterType.Families, false);
                Contentfilter.Add(SelectContent.eContentFilterType.ServiceZones, false);

                this.Session[SESSION_NAME_CONTENT_FILTER] = Contentfilter;
                this.Session[SESSION_NAME_GRID_CONTENT] = GridContent;
                return;
            }

            // After this, the page fields refer to the objects read from session, so handlers in
            // this request work on that state.
            Contentfilter = (SelectContent.cContentFilter)this.Session[SESSION_NAME_CONTENT_FILTER];
            GridContent = (cGridContent)this.Session[SESSION_NAME_GRID_CONTENT];
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls, dropdown items and default values are set up only on the first request. On
            // postbacks the dropdown items and selections come back through the page's state.
            if (!IsPostBack)
            {
                this.wucButtonFilter.InitButton("Filter", "", WebUserControls.wucButton.eType.Search, WebUserControls.wucButton.eState.Enable);
                this.wucButtonClose.InitButton("Close", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.wucButtonClassification.InitButton("Classification", "", WebUserControls.wucButton.eType.Orange, WebUserControls.wucButton.eState.Enable);
                this.wucButtonOmnesLaws.InitButton("OmnesLaws", "", WebUserControls.wucButton.eType.Orange, WebUserControls.wucButton.eState.Enable);
                this.wucButtonChangeMode.InitButton("ChangeMode", "", WebUserControls.wucButton.eType.Orange, WebUserControls.wucButton.eState.Enable);
                this.wucButtonPrint.InitButton("Print", "", WebUserControls.wucButton.eType.Orange, WebUserControls.wucButton.eState.Enable);

                this.btnFirst.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListFirst.gif";
                this.btnPrev.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListPrev.gif";
                this.imgActual.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListActual.gif";
                this.btnNext.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListNext.gif";
                this.btnLast.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListLast.gif";

                HtmlImage ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null)
                {
                    ajaxProgress.Src = String.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);
                }

                // The working date bounds the year lists and supplies the defaults in BindForm.
                DateTime lCurrentWorkingDateTime = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);

                // Years run from 2000 up to the working year. Both period ends share the same
                // range.
                for (int lYear = 2000; lYear <= lCurrentWorkingDateTime.Year; lYear++)
                {
                    this.ddlFromYear.Items.Add(new ListItem(lYear.ToString(), lYear.ToString()));
                    this.ddlToYear.Items.Add(new ListItem(lYear.ToString(), lYear.ToString()));
                }

                for (int lMonth = 1; lMonth <= 12; lMonth++)
                {
                    this.ddlFromMonth.Items.Add(new ListItem(Resource.GetString(Global.GetMonthResourceNameFromNumber(lMonth)), lMonth.ToString()));
                    this.ddlToMonth.Items.Add(new ListItem(Resource.GetString(Global.GetMonthResourceNameFromNumber(lMonth)), lMonth.ToString()));
                }

                // Both percentage lists offer every whole value from 0 to 100.
                for (int lPercentage = 0; lPercentage <= 100; lPercentage++)
                {
                    this.ddlFoodCostMaximumPercentage.Items.Add(new ListItem(lPercentage.ToString(), lPercentage.ToString()));
                    this.ddlPopularityReferencePercentage.Items.Add(new ListItem(lPercentage.ToString(), lPercentage.ToString()));
                }

                // Only All and Select are offered initially. The Selected item is added by the
                // change handlers after a selection window is opened.
                this.ddlServiceZone.Items.Add(new ListItem(Resource.GetString("MenuEngineeringServiceZonesAll"), ((Byte)eFilterType.All).ToString()));
                this.ddlServiceZone.Items.Add(new ListItem(Resource.GetString("MenuEngineeringServiceZonesSelect"), ((Byte)eFilterType.Select).ToString()));

                this.ddlFamily.Items.Add(new ListItem(Resource.GetString("MenuEngineeringFamiliesAll"), ((Byte)eFilterType.All).ToString()));
                this.ddlFamily.Items.Add(new ListItem(Resource.GetString("MenuEngineeringFamiliesSelect"), ((Byte)eFilterType.Select).ToString()));

                this.ddlArticle.Items.Add(new ListItem(Resource.GetString("MenuEngineeringArticlesAll"), ((Byte)eFilterType.All).ToString()));
                this.ddlArticle.Items.Add(new ListItem(Resource.GetString("MenuEngineeringArticlesSelect"), ((Byte)eFilterType.Select).ToString()));

                // The value of this dropdown becomes GridContent.AverageSalePriceSource on the
                // next Filter.
                this.ddlAverageSalePrice.Items.Add(new ListItem(Resource.GetString("MenuEngineeringAveragePriceFromDocuments"), ((Byte)eAveragePrice.FromDocuments).ToString()));
                this.ddlAverageSalePrice.Items.Add(new ListItem(Resource.GetString("MenuEngineeringAveragePriceFromArticles"), ((Byte)eAveragePrice.FromArticles).ToString()));

                this.BindForm(lCurrentWorkingDateTime);
            }

            // Runs on every request because the table rows are added in code, and ASP.NET does not
            // recreate dynamically added rows on postback.
            this.DrawGrid();

            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm(DateTime currentWorkingDateTime)
        {
            // The same AddMonths result is used for both month and year, so going back across a
            // year boundary also moves the year.
            Global.SetSafeDropdownValue(ref this.ddlFromMonth, currentWorkingDateTime.AddMonths(-DefaultPeriodLengthInMonths).Month);
            Global.SetSafeDropdownValue(ref this.ddlFromYear, currentWorkingDateTime.AddMonths(-DefaultPeriodLengthInMonths).Year);

            Global.SetSafeDropdownValue(ref this.ddlToMonth, currentWorkingDateTime.Month);
            Global.SetSafeDropdownValue(ref this.ddlToYear, currentWorkingDateTime.Year);

            Global.SetSafeDropdownValue(ref this.ddlFoodCostMaximumPercentage, DefaultFoodCostMaximumPercentage);
            Global.SetSafeDropdownValue(ref this.ddlPopularityReferencePercentage, DefaultPopularityReferencePercentage);
            // Documents are the default source, so prices are derived from what was actually sold.
            Global.SetSafeDropdownValue(ref this.ddlAverageSalePrice, (Int32)eAveragePrice.FromDocuments);

            this.wucButtonClose.Linkbutton.Focus();
        }

        /// <summary>
        /// The page reruns DrawGrid after changing the filter dropdowns, although the grid content
        /// itself only changes on the next Filter.
        /// </summary>
        protected void ddlServiceZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((eFilterType)Convert.ToByte(ddlServiceZone.SelectedValue))
            {
                // Choosing All drops any Selected item, resets the service zone filter, and
                // cascades by setting families to All and running that handler. The family handler
                // in turn resets articles.
                case eFilterType.All:
                    Global.RemoveItemFromDropdownValue(ref this.ddlServiceZone, ((Byte)eFilterType.Selected).ToString());
                    Contentfilter.SelectAll(SelectContent.eContentFilterType.ServiceZones);
                    Global.SetSafeDropdownValue(ref this.ddlFamily, ((Byte)eFilterType.All).ToString());
                    ddlFamily_SelectedIndexChanged(null, null);
                    break;

                case eFilterType.Select:
                    // Opens the modal SelectContent.aspx window. Its query string carries the
                    // MenuEngineering source and the ServiceZones type as byte values.
                    Window.Open("AnalyticMapsMenuEngineeringSelectContent", Resource.GetString("AnalyticMapsMenuEngineeringSelectServiceZones"), String.Format("{0}SelectContent.aspx?source={1}&type={2}", CurrentSession.Path.HTTP.MAnalyticMaps, ((byte)SelectContent.eContentFilterSource.MenuEngineering), ((Byte)SelectContent.eContentFilterType.ServiceZones)), 500, 350, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    // Adds a Selected entry to the dropdown, with true as the last argument.
                    Global.AddSafeItemToDropdown(ref this.ddlServiceZone, new ListItem(Resource.GetString("MenuEngineeringServiceZonesSelected"), ((Byte)eFilterType.Selected).ToString()), true);
                    break;
            }

            DrawGrid();
        }

        protected void ddlFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((eFilterType)Convert.ToByte(ddlFamily.SelectedValue))
            {
                // Same cascade one level down. Resetting families also resets the article choice
                // by calling its handler with null arguments, which it does not use.
                case eFilterType.All:
                    Global.RemoveItemFromDropdownValue(ref this.ddlFamily, ((Byte)eFilterType.Selected).ToString());
                    Contentfilter.SelectAll(SelectContent.eContentFilterType.Families);
                    Global.SetSafeDropdownValue(ref this.ddlArticle, ((Byte)eFilterType.All).ToString());
                    ddlArticle_SelectedIndexChanged(null, null);
                    break;

                case eFilterType.Select:
                    Window.Open("AnalyticMapsMenuEngineeringSelectContent", Resource.GetString("AnalyticMapsMenuEngineeringSelectFamilies"), String.Format("{0}SelectContent.aspx?source={1}&type={2}", CurrentSession.Path.HTTP.MAnalyticMaps, ((byte)SelectContent.eContentFilterSource.MenuEngineering), ((Byte)SelectContent.eContentFilterType.Families)), 500, 350, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    Global.AddSafeItemToDropdown(ref this.ddlFamily, new ListItem(Resource.GetString("MenuEngineeringFamiliesSelected"), ((Byte)eFilterType.Selected).ToString()), true);
                    break;
            }

            DrawGrid();
        }

        protected void ddlArticle_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((eFilterType)Convert.ToByte(ddlArticle.SelectedValue))
            {
                // Articles are the last level, so choosing All clears only the article filter.
                case eFilterType.All:
                    Global.RemoveItemFromDropdownValue(ref this.ddlArticle, ((Byte)eFilterType.Selected).ToString());
                    Contentfilter.SelectAll(SelectContent.eContentFilterType.Articles);
                    break;

                case eFilterType.Select:
                    // Same selection window as the other filters, opened with the Articles type.
                    Window.Open("AnalyticMapsMenuEngineeringSelectContent", Resource.GetString("AnalyticMapsMenuEngineeringSelectArticles"), String.Format("{0}SelectContent.aspx?source={1}&type={2}", CurrentSession.Path.HTTP.MAnalyticMaps, ((byte)SelectContent.eContentFilterSource.MenuEngineering), ((Byte)SelectContent.eContentFilterType.Articles)), 500, 350, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    Global.AddSafeItemToDropdown(ref this.ddlArticle, new ListItem(Resource.GetString("MenuEngineeringArticlesSelected"), ((Byte)eFilterType.Selected).ToString()), true);
                    break;
            }

            DrawGrid();
        }

        protected void lbChangeOrder_Click(object sender, EventArgs e)
        {
            // hfContent holds "event|articleID", written by the arrow images drawn in edit mode
            // just before they post back through lbChangeOrder.
            string[] lValues = this.hfContent.Value.Split(new char[] { '|' });

            eGridEdit lEvent = (eGridEdit)Convert.ToByte(lValues[0]);
            // The article ID is matched by ID rather than by position, so a stale or unknown ID
            // leaves the order unchanged.
            var lRecord = GridContent.GetContentRecordFromID(Convert.ToInt32(lValues[1]));
            if (lRecord != null)
            {
                switch (lEvent)
                {
                    // Swaps positions with the neighbour. For example, moving the record at
                    // position 4 up makes the record at position 3 take position 4 and this one
                    // take position 3, keeping positions unique.
                    case eGridEdit.MoveUp:
                        this.GridContent.GetContentRecordFromSortOrder(lRecord.SortOrder - 1).SortOrder++;
                        lRecord.SortOrder--;
                        break;

                    // The mirror case moves the neighbour below up one position. DrawGrid only
                    // adds the postback script to a down arrow when the row is not the last in the
                    // list.
                    case eGridEdit.MoveDown:
                        this.GridContent.GetContentRecordFromSortOrder(lRecord.SortOrder + 1).SortOrder--;
                        lRecord.SortOrder++;
                        break;
                }
            }
            
            DrawGrid();
        }

        /// <summary>
        /// Rebuilds the whole table: a header row, the rows of the current page in SortOrder order,
        /// a totals footer when there are rows, then the paging controls and the empty-grid
        /// message.
        /// </summary>
        private void DrawGrid()
        {
            bool lAlternateRow = true;
            // Header labels are collected so their tooltips can be updated together after the
            // header row is built.
            List<Label> lLabelTooltips = new List<Label>();

            this.TABLEContent.Rows.Clear();
            HtmlTableRow lRowHeaders = new HtmlTableRow();
            lRowHeaders.Attributes.Add("class", "FileListHeaderRow");

            lLabelTooltips.Add(HTMLTools.AddCellAndReturnLabel(lRowHeaders, "", "", Resource.GetString("MenuEngineeringGridRowNumber"), "center", Unit.Empty, Unit.Empty, "MenuEngineeringGridRowNumber", ""));
            
            lLabelTooltips.Add(HTMLTools.AddCellAndReturnLabel(lRowHeaders, "", "", Resource.GetString("MenuEngineeringGridArticleDesignation"), "center", Unit.Empty, Unit.Empty, "MenuEngineeringGridArticleDesignation", ""));
            
            lLabelTooltips.Add(HTMLTools.AddCellAndReturnLabel(lRowHeaders, "", "", Resource.GetString("MenuEngineeringGridSalePrice"), "center", Unit.Empty, new Unit(35, UnitType.Pixel), "MenuEngineeringGridSalePrice", ""));
            lLabelTooltips.Add(HTMLTools.AddCellAndReturnLabel(lRowHeaders, "", "", Resource.GetString("MenuEngineeringGridCostPrice"), "center", Unit.Empty, new Unit(35, UnitType.Pixel), "MenuEngineeringGridCostPrice", ""));
            // The food cost header is built without the resource key that the other headers pass.
            // Instead, its tooltip is set directly below.
            var lLabelFoodCost = HTMLTools.AddCellAndReturnLabel(lRowHeaders, "", "", Resource.GetString("MenuEngineeringGridFoodCostPercentage"), "center", Unit.Empty, new Unit(35, UnitType.Pixel), "", "");
            // Builds a pipe-separated tooltip that lists the three food cost icons with an "IMG:"
            // prefix and ends with FoodCostPercentageMargin.
            lLabelFoodCost.ToolTip = string.Format("MenuEngineeringGridFoodCostPercentage{0}{1}BallFull.png{0}{1}BallHalf.png{0}{1}BallEmpty.png{0}{2}", '|', "IMG:", MenuEngineering.FoodCostPercentageMargin);
            lLabelTooltips.Add(lLabelFoodCost);
            lLabelTooltips.Add(HTMLTools.AddCellAndReturnLabel(lRowHeaders, "", "", Resource.GetString("MenuEngineeringGridContributionMargin"), "center", Unit.Empty, new Unit(50, UnitType.Pixel), "MenuEngineeringGridContributionMargin", ""));

            lLabelTooltips.Add(HTMLTools.AddCellAndReturnLabel(lRowHeaders, "", "", Resource.GetString("MenuEngineeringGridSoldQuantities"), "center", Unit.Empty, new Unit(35, UnitType.Pixel), "MenuEngineeringGridSoldQuantities", ""));
            lLabelTooltips.Add(HTMLTools.AddCellAndReturnLabel(lRowHeaders, "", "", Resource.GetString("MenuEngineeringGridMenuMix"), "center", Unit.Empty, Unit.Empty, "MenuEngineeringGridMenuMix", ""));

            lLabelTooltips.Add(HTMLTools.AddCellAndReturnLabel(lRowHeaders, "", "", Resource.GetString("MenuEngineeringGridTotalCost"), "center", Unit.Empty, Unit.Empty, "MenuEngineeringGridTotalCost", ""));
            lLabelTooltips.Add(HTMLTools.AddCellAndReturnLabel(lRowHeaders, "", "", Resource.GetString("MenuEngineeringGridTotalSales"), "center", Unit.Empty, Unit.Empty, "MenuEngineeringGridTotalSales", ""));
            lLabelTooltips.Add(HTMLTools.AddCellAndReturnLabel(lRowHeaders, "", "", Resource.GetString("MenuEngineeringGridTotalContributionMargin"), "center", Unit.Empty, new Unit(50, UnitType.Pixel), "MenuEngineeringGridTotalContributionMargin", ""));

            // The last columns depend on the mode. View shows the popular and profitable flags,
            // while Edit shows a single column of reorder arrows.
            switch (this.GridContent.Mode)
            {
                case eGridMode.View:
                    lLabelTooltips.Add(HTMLTools.AddCellAndReturnLabel(lRowHeaders, "", "", Resource.GetString("MenuEngineeringGridPopular"), "center", Unit.Empty, Unit.Empty, "MenuEngineeringGridPopular", ""));
                    lLabelTooltips.Add(HTMLTools.AddCellAndReturnLabel(lRowHeaders, "", "", Resource.GetString("MenuEngineeringGridProfitable"), "center", Unit.Empty, Unit.Empty, "MenuEngineeringGridProfitable", ""));
                    break;

                case eGridMode.Edit:
                    lLabelTooltips.Add(HTMLTools.AddCellAndReturnLabel(lRowHeaders, "", "", Resource.GetString("MenuEngineeringGridChangeOrder"), "center", Unit.Empty, new Unit(35, UnitType.Pixel), "MenuEngineeringGridChangeOrder", ""));
                    break;
            }
            this.TABLEContent.Rows.Add(lRowHeaders);

            foreach (Label lLabelTooltip in lLabelTooltips)
            {
                ResourceTools.UpdateTooltip(lLabelTooltip);
            }

            // Local currency details supply the number of decimals used for every price and value
            // column.
            DorneTia.Currency lLocalCurrency = new Web.BusinessFunctions.BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);

            // Orders by SortOrder, then takes one page. For example, page 3 skips 18 rows and
            // takes up to 9.
            foreach (cGridContentRecord lRecord in this.GridContent.List.OrderBy(r => r.SortOrder).Skip((this.GridContent.PageNumber - 1) * this.GridContent.LinesPerPage).Take(this.GridContent.LinesPerPage))
            {
                var lRow = HTMLTools.CreateNewRow(lAlternateRow, false, "");
                lAlternateRow = !lAlternateRow;

                // Highlights the selected article. The class set here is captured by the
                // onmouseout handler so the row returns to it after hovering.
                if ((this.GridContent.SelectedContentRecord != null) && (lRecord.ArticleID == this.GridContent.SelectedContentRecord.ArticleID))
                {
                    lRow.Attributes["class"] = "FileListSelectedRow";
                }

                lRow.Attributes["onmouseover"] = "this.className='FileListHighLightRow';";
                lRow.Attributes["onmouseout"] = "this.className='" + lRow.Attributes["class"] + "';";

                // Rows.Count already includes the header and the rows drawn so far on this page,
                // so it gives the 1-based position. For example, the first row on page 2 is
                // numbered 9 + 1 = 10.
                int lRelativeRowNumber = (this.GridContent.PageNumber - 1) * this.GridContent.LinesPerPage + this.TABLEContent.Rows.Count;
                HTMLTools.AddCell(lRow, "", lRelativeRowNumber.ToString(), "right");

                int lArticleDesignationLength = lRecord.ArticleDesignation.Length;
                // Code and designation together are limited to 40 characters. For example, an
                // 8-character code with a 36-character designation shows the first 32 characters,
                // and the full designation stays in the title tooltip.
                if ((lRecord.ArticleCode.Length + lRecord.ArticleDesignation.Length) > 40)
                {
                    lArticleDesignationLength = 40 - lRecord.ArticleCode.Length;
                }
                var lArticleDesignation = HTMLTools.AddCell(lRow, "", "", lRecord.ArticleDesignation.Substring(0, lArticleDesignationLength), "left", new Unit(145, UnitType.Pixel), Unit.Empty, "", "");
                lArticleDesignation.Attributes.Add("title", lRecord.ArticleDesignation);
                lArticleDesignation.Width = "150px";
                
                HTMLTools.AddCell(lRow, "", lRecord.AverageSalePrice.ToString(Global.GetValueStringFormat(lLocalCurrency.ArticleDecimals)), "right");
                HTMLTools.AddCell(lRow, "", lRecord.AverageCostPrice.ToString(Global.GetValueStringFormat(lLocalCurrency.ArticleDecimals)), "right");
                
                // Icon and formatted percentage in one cell. The icon compares the row's food cost
                // with the grid's maximum.
                HTMLTools.AddCell(lRow, "", string.Format("<img src='{0}{1}' /> {2}", this.CurrentSession.Style.ImagesPath, GetFoodCostPercentageIcon(lRecord.FoodCostPercentage, this.GridContent.MaximumFoodCostPercentage), Global.GetFormatedPercentage(lRecord.FoodCostPercentage, Resource.GetString("PercentageSymbol"))), "right");
                HTMLTools.AddCell(lRow, "", lRecord.ContributionMargin.ToString(Global.GetValueStringFormat(lLocalCurrency.ArticleDecimals)), "right");
                HTMLTools.AddCell(lRow, "", lRecord.TotalSoldQuantities.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals)), "right");

                // Scales the menu mix to a bar at most 60 pixels wide. For example, 25.00 percent
                // gives 15 pixels. A bar under one pixel gets no background image.
                int lWidthBar = (int)(lRecord.MenuMix * 60 / 100);
                string lBackgroundImageStyle = "";
                if (lWidthBar > 0)
                {
                    // The bar is a generated image used as a non-repeating background, with its
                    // pixel width passed in the query string of ShowImageFile.
                    lBackgroundImageStyle = string.Format(" background-repeat:no-repeat;background-image:url({0}?type=RGB&colorcode=FFC268&width={1}&border=0)", CurrentSession.Path.HTTP.UI.ShowImageFile, lWidthBar);
                }
                // The div is fixed at 60 pixels so the bar and the right-aligned percentage share
                // the same width.
                string lColumnDivTag = string.Format("<div style='text-align:right;width:{1}px;{0}'>{2}</div>", lBackgroundImageStyle, 60, Global.GetFormatedPercentage(lRecord.MenuMix, Resource.GetString("PercentageSymbol")));
                HtmlTableCell lTextControl = new HtmlTableCell();
                lTextControl.Controls.Add(new LiteralControl(lColumnDivTag));
                lRow.Cells.Add(lTextControl);

                HTMLTools.AddCell(lRow, "", lRecord.TotalCost.ToString(Global.GetValueStringFormat(lLocalCurrency.ArticleDecimals)), "right");
                HTMLTools.AddCell(lRow, "", lRecord.TotalSales.ToString(Global.GetValueStringFormat(lLocalCurrency.ArticleDecimals)), "right");
                HTMLTools.AddCell(lRow, "", lRecord.TotalContributionMargin.ToString(Global.GetValueStringFormat(lLocalCurrency.ArticleDecimals)), "right");

                switch (this.GridContent.Mode)
                {
                    case eGridMode.View:
                        HTMLTools.AddCell(lRow, "", string.Format("<img src='{0}{1}' />", CurrentSession.Style.ImagesPath, lRecord.IsPopular ? "BallFull.png" : "BallEmpty.png"), "center");
                        HTMLTools.AddCell(lRow, "", string.Format("<img src='{0}{1}' />", CurrentSession.Style.ImagesPath, lRecord.IsProfitable ? "BallFull.png" : "BallEmpty.png"), "center");
                        break;

                    case eGridMode.Edit:
                        string lImageUp = "up2.png";
                        string lImageDown = "down2.png";
                        // Arrow positions are judged against the whole list, not the page, so only
                        // the very first and very last rows get grey arrows.
                        if (lRelativeRowNumber == 1)
                        {
                            lImageUp = "up2Gray.png";
                        }
                        if (lRelativeRowNumber == this.GridContent.List.Count)
                        {
                            lImageDown = "down2Gray.png";
                        }
                        // Each arrow writes "event|articleID" into hfContent, for example "0|17"
                        // to move article 17 up, then posts back through lbChangeOrder. Grey
                        // arrows get no postback script, so clicking them only sets the field.
                        HTMLTools.AddCell(lRow, "", string.Format("<img onclick=\"document.getElementById('{3}').value='{5}{7}{4}';{8}\" src='{0}{1}' /><img onclick=\"document.getElementById('{3}').value='{6}{7}{4}';{9}\" src='{0}{2}' />", CurrentSession.Style.ImagesPath, lImageUp, lImageDown, hfContent.ClientID, lRecord.ArticleID, (byte)eGridEdit.MoveUp, (byte)eGridEdit.MoveDown, '|', (lRelativeRowNumber > 1) ? ClientScript.GetPostBackEventReference(lbChangeOrder, "") : "", (lRelativeRowNumber < this.GridContent.List.Count) ? ClientScript.GetPostBackEventReference(lbChangeOrder, "") : ""), "center");
                        break;
                }

                this.TABLEContent.Rows.Add(lRow);
            }

            // The footer appears only when there are rows. Its values cover the whole list, not
            // just the current page.
            if (this.GridContent.List.Any())
            {
                var lRowFooter = HTMLTools.CreateNewRow("FileListFooterRow", false, "");
                string lCssClass = "FileListFooterRowCell";
                // Uses a different cell style when the current page is not the last one.
                if (this.GridContent.PageNumber != this.GridContent.PageCount)
                {
                    lCssClass = "FileListFooterRowCellNotOnLastPage";
                }

                // Spans the row number and designation columns so the totals line up under the
                // price columns.
                HTMLTools.AddCell(lRowFooter, lCssClass, Resource.GetString("MenuEngineeringGridTotals"), "right").ColSpan = 2;

                HTMLTools.AddCell(lRowFooter, lCssClass, this.GridContent.SumAverageSalePrice.ToString(Global.GetValueStringFormat(lLocalCurrency.ArticleDecimals)), "right");
                HTMLTools.AddCell(lRowFooter, lCssClass, this.GridContent.SumAverageCostPrice.ToString(Global.GetValueStringFormat(lLocalCurrency.ArticleDecimals)), "right");

                HTMLTools.AddCell(lRowFooter, lCssClass, string.Format("<img src='{0}{1}' /> {2}", this.CurrentSession.Style.ImagesPath, GetFoodCostPercentageIcon(this.GridContent.FoodCostPercentage, this.GridContent.MaximumFoodCostPercentage), Global.GetFormatedPercentage(this.GridContent.FoodCostPercentage, Resource.GetString("PercentageSymbol"))), "right");
                HTMLTools.AddCell(lRowFooter, lCssClass, this.GridContent.SumContributionMargin.ToString(Global.GetValueStringFormat(lLocalCurrency.ArticleDecimals)), "right");

                HTMLTools.AddCell(lRowFooter, lCssClass, this.GridContent.SumTotalSoldQuantities.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals)), "right");
                HTMLTools.AddCell(lRowFooter, lCssClass, Global.GetFormatedPercentage(this.GridContent.SumMenuMix, Resource.GetString("PercentageSymbol")), "right");

                HTMLTools.AddCell(lRowFooter, lCssClass, this.GridContent.SumTotalCost.ToString(Global.GetValueStringFormat(lLocalCurrency.ArticleDecimals)), "right");
                HTMLTools.AddCell(lRowFooter, lCssClass, this.GridContent.SumTotalSales.ToString(Global.GetValueStringFormat(lLocalCurrency.ArticleDecimals)), "right");
                HTMLTools.AddCell(lRowFooter, lCssClass, this.GridContent.SumTotalContributionMargin.ToString(Global.GetValueStringFormat(lLocalCurrency.ArticleDecimals)), "right");

                switch (this.GridContent.Mode)
                {
                    case eGridMode.View:
                        // Shows counts as "popular/not popular". For example, 5 popular out of 12
                        // articles shows "5/7". The profitable cell below uses the same format.
                        HTMLTools.AddCell(lRowFooter, lCssClass, string.Format("{0}/{1}", this.GridContent.IsPopularCount, this.GridContent.List.Count - this.GridContent.IsPopularCount), "center");
                        HTMLTools.AddCell(lRowFooter, lCssClass, string.Format("{0}/{1}", this.GridContent.IsProfitableCount, this.GridContent.List.Count - this.GridContent.IsProfitableCount), "center");
                        break;
                    case eGridMode.Edit:
                        // Fills the single arrow column so the footer keeps the same number of
                        // cells as the data rows.
                        HTMLTools.AddCell(lRowFooter, lCssClass, "&nbsp;", "center");
                        break;
                }

                this.TABLEContent.Rows.Add(lRowFooter);
            }

            this.lblPageCount.Text = string.Format("{0} / {1}", this.GridContent.PageNumber, this.GridContent.PageCount);
            // First and Previous are disabled on page 1, and Next and Last on the final page, so
            // the paging commands cannot request a page outside the range.
            this.btnFirst.Enabled = (this.GridContent.PageNumber > 1);
            this.btnFirst.CssClass = (this.GridContent.PageNumber > 1) ? "FileListDivInlineOn" : "FileListDivInlineOff";
            this.btnPrev.Enabled = (this.GridContent.PageNumber > 1);
            this.btnPrev.CssClass = (this.GridContent.PageNumber > 1) ? "FileListDivInlineOn" : "FileListDivInlineOff";
            this.btnNext.Enabled = (this.GridContent.PageNumber < this.GridContent.PageCount);
            this.btnNext.CssClass = (this.GridContent.PageNumber < this.GridContent.PageCount) ? "FileListDivInlineOn" : "FileListDivInlineOff";
            this.btnLast.Enabled = (this.GridContent.PageNumber < this.GridContent.PageCount);
            this.btnLast.CssClass = (this.GridContent.PageNumber < this.GridContent.PageCount) ? "FileListDivInlineOn" : "FileListDivInlineOff";

            if (!this.GridContent.List.Any())
            {
                // Before any Filter, the message prompts the user to filter. After a Filter with
                // no results, it says nothing matched.
                if (this.GridContent.FirstTime)
                {
                    this.lblNoContent.Text = Resource.GetString("MenuEngineeringNoContentFirstTime");
                }
                else
                {
                    this.lblNoContent.Text = Resource.GetString("MenuEngineeringNoContentAfterFilter");
                }
                this.DIVNoContent.Visible = true;
            }
            else
            {
                this.DIVNoContent.Visible = false;
            }
        }

        /// <summary>
        /// Fills the grid from the form and the content filter: the articles sold to customers in
        /// the closed documents of the period (from the first day of the From month to the end of
        /// the To month) that the service zone, family and article choices take, at most
        /// MaximumArticles of them, each with its price and average cost from the local currency's
        /// prices, and its sold quantities and values (without taxes, in local currency).
        /// </summary>
        private void RefreshContent()
        {
            // Both dates use the first day of their months. The start is inclusive and the end is
            // widened below to cover the whole To month.
            DateTime lStartDate = new DateTime(Convert.ToInt32(this.ddlFromYear.SelectedValue), Convert.ToInt32(this.ddlFromMonth.SelectedValue), 1);
            DateTime lEndDate = new DateTime(Convert.ToInt32(this.ddlToYear.SelectedValue), Convert.ToInt32(this.ddlToMonth.SelectedValue), 1);

            this.GridContent.Init(lStartDate, lEndDate,
                (eFilterType)Convert.ToByte(this.ddlServiceZone.SelectedValue),
                (eFilterType)Convert.ToByte(this.ddlFamily.SelectedValue),
                (eFilterType)Convert.ToByte(this.ddlArticle.SelectedValue),
                Convert.ToDecimal(this.ddlFoodCostMaximumPercentage.SelectedValue),
                Convert.ToDecimal(this.ddlPopularityReferencePercentage.SelectedValue),
                (eAveragePrice)Convert.ToByte(this.ddlAverageSalePrice.SelectedValue));
            // Marks that a filter has been run, which switches the empty-grid message.
            this.GridContent.FirstTime = false;

            // The first day of the month after the To month serves as an exclusive bound, so
            // documents on the last day of the To month are still included.
            DateTime lEndDateExclusive = lEndDate.AddMonths(1);
            // Only sales lines to customers from documents that are closed, not deleted and not
            // descriptive count toward the analysis.
            var lLines = this.CompanyDatabase.ViewReportDocumentDetails.Where(vrdd =>
                vrdd.TransactionType == (byte)eTransactionType.Sales &&
                vrdd.EntityType == (byte)eEntityType.Customer &&
                vrdd.IsClosed == true &&
                vrdd.IsDeleted == false &&
                vrdd.IsDescriptive == false &&
                vrdd.DocumentDate >= lStartDate &&
                vrdd.DocumentDate < lEndDateExclusive);

            // The service zone filter works through article membership. Zones are mapped to their
            // distinct article IDs, and sold lines are kept only for those articles.
            if (this.Contentfilter.IsFiltered(SelectContent.eContentFilterType.ServiceZones))
            {
                List<int> lServiceZoneIDs = this.Contentfilter.Get(SelectContent.eContentFilterType.ServiceZones).IDs;
                List<int> lServiceZoneArticleIDs = this.CompanyDatabase.ServiceZoneArticles.Where(sza => lServiceZoneIDs.Contains(sza.ServiceZoneID)).Select(sza => sza.ArticleID).Distinct().ToList();
                lLines = lLines.Where(vrdd => lServiceZoneArticleIDs.Contains(vrdd.ArticleID));
            }
            if (this.Contentfilter.IsFiltered(SelectContent.eContentFilterType.Families))
            {
                List<int> lFamilyIDs = this.Contentfilter.Get(SelectContent.eContentFilterType.Families).IDs;
                // The family filter is matched directly against each sold line's FamilyID.
                lLines = lLines.Where(vrdd => lFamilyIDs.Contains(vrdd.FamilyID));
            }
            if (this.Contentfilter.IsFiltered(SelectContent.eContentFilterType.Articles))
            {
                List<int> lArticleIDs = this.Contentfilter.Get(SelectContent.eContentFilterType.Articles).IDs;
                lLines = lLines.Where(vrdd => lArticleIDs.Contains(vrdd.ArticleID));
            }

            // ToList runs the query here. Quantities are multiplied by UnitAbsoluteValue, and the
            // values stay in the document's currency for conversion below.
            var lSoldLines = lLines.Select(vrdd => new
            {
                vrdd.ArticleID,
                Quantity = vrdd.Quantity * vrdd.UnitAbsoluteValue,
                vrdd.TotalWithoutTaxes,
                vrdd.DocumentCurrencyID,
                vrdd.TriangulationCurrencyPrice
            }).ToList();

            List<int> lSoldArticleIDs = lSoldLines.Select(l => l.ArticleID).Distinct().ToList();
            // Articles are ordered by designation here, so the cut at MaximumArticles keeps the
            // first ones alphabetically.
            var lArticles = this.CompanyDatabase.Articles.Where(a => lSoldArticleIDs.Contains(a.ID)).OrderBy(a => a.Designation)
                .Select(a => new { a.ID, a.ArticleCode, a.Designation }).ToList();

            // Past the limit, a warning is shown and only the first MaximumArticles articles are
            // kept. Sold lines for the dropped articles are then ignored by Update.
            if (lArticles.Count > MaximumArticles)
            {
                MessageBox.Show(this, "MenuEngineeringThereAreMoreArticlesThanTheOnesSelected", "", Resource.GetString("MenuEngineeringThereAreMoreArticlesThanTheOnesSelected"), String.Empty, MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, "", false, true, 0, 0);
                lArticles = lArticles.Take(MaximumArticles).ToList();
            }

            List<int> lArticleIDsInGrid = lArticles.Select(a => a.ID).ToList();
            // Reads price group "A" in local currency for the articles kept.
            var lPrices = this.CompanyDatabase.ArticlePrices.Where(ap => lArticleIDsInGrid.Contains(ap.ArticleID) && ap.CurrencyID == this.generalConfiguration.LocalCurrencyID && ap.GroupPrice == "A")
                .Select(ap => new { ap.ArticleID, ap.SalesPrice1WithoutTaxesFees, ap.AverageCostPrice }).ToList();

            foreach (var lArticle in lArticles)
            {
                // An article without a matching price row gets 0 for both price and average cost.
                var lPrice = lPrices.Where(ap => ap.ArticleID == lArticle.ID).FirstOrDefault();
                this.GridContent.Add(lArticle.ID, lArticle.ArticleCode, lArticle.Designation, (lPrice != null) ? lPrice.SalesPrice1WithoutTaxesFees : 0.0M, (lPrice != null) ? lPrice.AverageCostPrice : 0.0M);
            }

            BFCurrency lBFCurrency = new BFCurrency(this.CompanyDatabase);
            BFCalculation lBFCalculation = new BFCalculation(this.CompanyDatabase, this.generalConfiguration);
            DorneTia.Currency lLocalCurrency = lBFCurrency.GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
            // Zero-quantity lines are skipped because the unit price below divides the converted
            // total by the quantity.
            foreach (var lLine in lSoldLines.Where(l => l.Quantity != 0.0))
            {
                // Converts each line's total without taxes from the document currency to local
                // currency. The line's TriangulationCurrencyPrice is passed as both rate
                // arguments.
                decimal lTotal = lBFCalculation.ConvertCurrency(lBFCurrency.GetCurrencyInfo(lLine.DocumentCurrencyID), lLine.TotalWithoutTaxes, lLocalCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, lLine.TriangulationCurrencyPrice, lLine.TriangulationCurrencyPrice);
                // Passes the converted total as a unit price so that Update can multiply it back.
                // For example, 24.00 over 3 units becomes 8.00 per unit.
                this.GridContent.Update(lLine.ArticleID, lTotal / (decimal)lLine.Quantity, lLine.Quantity);
            }

            // Totals come before Sort, since the derived values need complete sums. Sort then
            // assigns the unique SortOrder values and returns to page 1.
            this.GridContent.UpdateTotals();
            this.GridContent.Sort();
        }

        /// <summary>
        /// Chooses the icon in three bands. With a maximum of 50 and a margin of 5: 52 gives empty,
        /// 47 gives half, and 45 or below gives full, because the comparisons are strict.
        /// </summary>
        private string GetFoodCostPercentageIcon(decimal foodCostPercentage, decimal maximumFoodCostPercentage)
        {
            if (foodCostPercentage > maximumFoodCostPercentage)
            {
                return "BallEmpty.png";
            }
            else if (foodCostPercentage > (maximumFoodCostPercentage - FoodCostPercentageMargin))
            {
                return "BallHalf.png";
            }

            return "BallFull.png";
        }

        /// <summary>
        /// Handles the paging command names. SetPageNumber clamps the target, then the grid is
        /// redrawn because Page_Load drew it before this event ran.
        /// </summary>
        protected void Grid_OnCommand(Object sender, CommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "FirstPage":
                    this.GridContent.SetPageNumber(1);
                    DrawGrid();
                    break;

                case "PreviousPage":
                    this.GridContent.SetPageNumber(this.GridContent.PageNumber - 1);
                    DrawGrid();
                    break;

                case "NextPage":
                    this.GridContent.SetPageNumber(this.GridContent.PageNumber + 1);
                    DrawGrid();
                    break;

                case "LastPage":
                    this.GridContent.SetPageNumber(this.GridContent.PageCount);
                    DrawGrid();
                    break;
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                // Postback events run after Page_Load has already drawn the grid, so every branch
                // that changes state redraws it afterwards.
                case "Filter":
                    RefreshContent();
                    DrawGrid();
                    break;

                case "Classification":
                    // Classification, OmnesLaws and Print need at least one row. Otherwise they
                    // show a warning instead of opening their window.
                    if (this.GridContent.List.Any())
                    {
                        this.Window.Open("MenuEngineeringClassification", Resource.GetString("MenuEngineeringClassificationWindowTitle"), String.Format("{0}MenuEngineeringClassification.aspx", CurrentSession.Path.HTTP.MAnalyticMaps), 600, 400, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    }
                    else
                    {
                        MessageBox.Show(this, "MenuEngineeringOptionNotAvailableWithEmptyGrid", "", Resource.GetString("MenuEngineeringOptionNotAvailableWithEmptyGrid"), String.Empty, MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, "", false, true, 0, 0);
                    }
                    DrawGrid();
                    break;

                case "OmnesLaws":
                    if (this.GridContent.List.Any())
                    {
                        this.Window.Open("MenuEngineeringOmnesLaws", Resource.GetString("MenuEngineeringOmnesLawsWindowTitle"), String.Format("{0}MenuEngineeringOmnesLaws.aspx", CurrentSession.Path.HTTP.MAnalyticMaps), 900, 400, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    }
                    else
                    {
                        MessageBox.Show(this, "MenuEngineeringOptionNotAvailableWithEmptyGrid", "", Resource.GetString("MenuEngineeringOptionNotAvailableWithEmptyGrid"), String.Empty, MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, "", false, true, 0, 0);
                    }
                    DrawGrid();
                    break;

                // After toggling, the button text names the mode it would switch to next.
                case "ChangeMode":
                    this.GridContent.ChangeMode();
                    switch (this.GridContent.Mode)
                    {
                        case eGridMode.View:
                            this.wucButtonChangeMode.Text = Resource.GetString("MenuEngineeringButtonChangeModeToEdit");
                            break;

                        case eGridMode.Edit:
                            this.wucButtonChangeMode.Text = Resource.GetString("MenuEngineeringButtonChangeModeToView");
                            break;
                    }
                    DrawGrid();
                    break;

                case "Print":
                    if (this.GridContent.List.Any())
                    {
                        // The print window's URL is extended with the parameters returned by
                        // GetPageOperationURLParameters.
                        Window.Open("MenuEngineeringPrint", "|MenuEngineeringPrintWindowTitle", String.Format("{0}MenuEngineeringPrint.aspx{1}", this.CurrentSession.Path.HTTP.MAnalyticMaps, GetPageOperationURLParameters("?")), 350, 160, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    }
                    else
                    {
                        MessageBox.Show(this, "MenuEngineeringOptionNotAvailableWithEmptyGrid", "", Resource.GetString("MenuEngineeringOptionNotAvailableWithEmptyGrid"), String.Empty, MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, "", false, true, 0, 0);
                    }
                    DrawGrid();
                    break;

                case "Close":
                    // Removing both session keys makes LoadContent start with fresh state the next
                    // time the page is opened in this session.
                    this.Session.Remove(SESSION_NAME_CONTENT_FILTER);
                    this.Session.Remove(SESSION_NAME_GRID_CONTENT);
                    this.Window.Close();
                    break;
            }
        }

        #endregion Events
    }
}
