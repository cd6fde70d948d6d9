/*
 * Shows one article's current stock broken down by combinations of dimension attributes, either
 * for one warehouse or summed over all warehouses, in a unit the user picks. OnInit restores the
 * dimension list and the stock dictionary from session under keys suffixed with PageOperationID,
 * then loads the article. On the first request Page_Load fills the warehouse and unit dropdowns
 * and the dimensions, reads the stock once into dicStockDetailed and draws it. ShowStock then
 * picks a two-dimensional grid or a paged flat list built by the recursive AddDimension; dropdown
 * and pager events reset or move the page counters in session and redraw. Stock is keyed by
 * attribute IDs joined with underscores, so loading and lookup must list the attributes in the
 * same dimension order.
 */
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System;
using System.Data.Linq;
using System.Linq;
using Web.MFiles;
using static Web.MFiles.ArticleEdit;

namespace Web.MTransactions
{
    public partial class POSArticleStockDetailed : WebUIBasePage
    {
        #region Class level variables

        /// <summary>
        /// Format string built from the configured number of quantity decimals; ShowStock sets it
        /// before any drawing.
        /// </summary>
        string StockFormat = "";
        /// <summary>
        /// Divisor applied to stored stock quantities to show them in the selected unit; ShowStock
        /// sets it from ddlStockViewUnit.
        /// </summary>
        double StockViewUnitFactor;
        /// <summary>
        /// One entry per stock dimension, each carrying its attribute dropdown and designation
        /// label; the drawing code reads the dropdown items as the attribute values to list.
        /// </summary>
        List<cStockDimension> listStockDimension = new List<cStockDimension>();

        DorneTia.Article article;

        /// <summary>
        /// Outer key is a warehouse ID, with key 0 holding totals over all warehouses; the inner
        /// key is the underscore-joined attribute ID string built by
        /// GetDimensionAttributesGeneratedID.
        /// </summary>
        Dictionary<int, Dictionary<string, cArticleStock>> dicStockDetailed = new Dictionary<int,Dictionary<string,cArticleStock>>();

        /// <summary>
        /// Rows per page of the flat list, set to 13 in OnInit.
        /// </summary>
        int TablePageSize;
        /// <summary>
        /// Counts the leaf combinations reached by AddDimension during one drawing; it starts at
        /// zero on each request because page fields are re-created per request.
        /// </summary>
        int TableCountLines;

        /// <summary>
        /// Pairs an attribute ID with its display text; only the ID goes into the stock key, so the
        /// text is left empty when built from database IDs.
        /// </summary>
        private class cAttribute
        {
            public int ID;
            public string Designation;

            public cAttribute(int ID, string Designation)
            {
                this.ID = ID;
                this.Designation = Designation;
            }
        }

        #endregion

        #region Session Variables

        /// <summary>
        /// The stock dictionary key gets PageOperationID appended, while the two paging keys are
        /// used as they stand, so all pages of this type in one session share the paging counters.
        /// </summary>
        public static string SESSION_NAME_STOCK_DETAILED = "dicStockDetailed";
        public static string SESSION_POS_ARTICLESTOCKTOTALPAGES = "POSArticleStockTotalPages";
        public static string SESSION_POS_ARTICLESTOCKCURRENTPAGE = "POSArticleStockListCurrentPage";

        #endregion

        #region Page Init and Load

        /// <summary>
        /// Runs before Page_Load so that the restored list and dictionary are in place before any
        /// event handler or drawing code reads them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // On a first request, or when nothing is stored yet, the field's new empty instance is
            // put into session, which discards any state from an earlier visit; on postbacks the
            // stored instance replaces the field.
            if (Session["listStockDimension" + PageOperationID] == null || !IsPostBack)
            {
                Session["listStockDimension" + PageOperationID] = listStockDimension;
            }
            else
            {
                listStockDimension = (List<cStockDimension>)Session["listStockDimension" + PageOperationID];
            }

            if (Session[SESSION_NAME_STOCK_DETAILED + PageOperationID] == null || !IsPostBack)
            {
                Session[SESSION_NAME_STOCK_DETAILED + PageOperationID] = dicStockDetailed;
            }
            else
            {
                dicStockDetailed = (Dictionary<int, Dictionary<string, cArticleStock>>)Session[SESSION_NAME_STOCK_DETAILED + PageOperationID];
            }

            // Must follow the session restore; article stays null when PageOperationID is null or
            // matches no row, which Page_Load checks.
            LoadArticle();

            AddCSS(CurrentSession.Style.FileList);

            TablePageSize = 13;
        }

        /// <summary>
        /// Loads the article whose ID equals PageOperationID, leaving article null when there is no
        /// ID or no match.
        /// </summary>
        private void LoadArticle()
        {
            if (PageOperationID != null)
            {
                var data = from a in CompanyDatabase.Articles
                           where a.ID == PageOperationID
                           select a;
                if (data.Any())
                {
                    article = data.First();
                }
            }
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            AddCSS(CurrentSession.Style.POS);
            AddCSS(CurrentSession.Style.POSNano);
            AddCSS(CurrentSession.Style.POSOverlay);
            AddJS(CurrentSession.Script.POSJQuery, null);
            AddJS(CurrentSession.Script.POSJQueryManoscroller, null);
            
            AddJS(CurrentSession.Script.POSOverthrow, null);
            AddJS(CurrentSession.Script.POSUtils, null);

            AddCSS(CurrentSession.Style.POSModal);
            AddJS(CurrentSession.Script.POSABModal, null);

            // The opacity is stored as a percentage, so it is divided by 100 and any decimal comma
            // is replaced by a dot so the CSS parses under any culture, e.g. 35 becomes 0.35.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                Page.Header.Controls.Add(new LiteralControl("<style type='text/css'>\r\n" +
                            @"                            .nano > .pane {
                          background : " + "rgba(0,0,0," + ((double)CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarOpacity / 100).ToString().Replace(',','.') + @");
                          width      : " + CurrentSession.TerminalConfiguration.VisualInterface.POSScrollbarWidth.ToString() + @"px;
                        }
                        .nano > .pane > .slider {
                          background: rgba(0,0,0,.10);
                        }
                    </style>
                        "));
            }

            // Without an article nothing below runs: the dropdowns and table are not filled and
            // the attribute-change handlers are not attached.
            if (article == null)
            {
                return;
            }

            if (!IsPostBack)
            {
                // Total pages -1 means not computed yet; the flat list sets it after it counts its
                // lines.
                Session[SESSION_POS_ARTICLESTOCKTOTALPAGES] = -1;
                Session[SESSION_POS_ARTICLESTOCKCURRENTPAGE] = 0;

                // Value "0" stands for all warehouses and matches the totals bucket at key 0 of
                // dicStockDetailed, which GetStock uses directly.
                ddlStockViewWarehouse.Items.Add(new ListItem(Resource.GetString("ArticleStockViewAllWarehouses"), "0"));
                foreach (DorneTia.Warehouse w in from w in CompanyDatabase.Warehouses
                                                               orderby w.WarehouseCode
                                                               select w)
                {
                    ddlStockViewWarehouse.Items.Add(new ListItem(String.Format("{0} - {1}", w.WarehouseCode, w.Designation), w.ID.ToString()));
                }
                
                // Runs before LoadDetailedStock and ShowStock because ShowStock reads the
                // dimension dropdowns in listStockDimension to choose and fill the table.
                MFiles.ArticleEdit.UpdateArticleStockDimensionsAndAttributes(this, ref listStockDimension, null);

                // Only units of the article's unit type are offered: the active ones, plus the
                // article's stock unit even if inactive, so the default selection below can be
                // found.
                foreach (DorneTia.Unit u in from u in CompanyDatabase.Units
                                                          where u.UnitType == article.UnitType
                                                             && (u.IsActive || u.ID == article.StockUnitID)
                                                          orderby u.UnitCode
                                                          select u)
                {
                    ddlStockViewUnit.Items.Add(new ListItem(String.Format("{0} - {1}", u.UnitCode, u.Designation), u.ID.ToString()));
                }
                // The view starts in the article's own stock unit.
                Global.SetSafeDropdownValue(ref ddlStockViewUnit, article.StockUnitID);

                LoadDetailedStock();
                ShowStock();
            }

            // Runs on every request, postbacks included, so that the attribute dropdowns stay in
            // TRStockAttributes and their change events reach
            // ddlStockDimensionAttributes_SelectedIndexChanged.
            Web.MFiles.ArticleEdit.AddEventHandlersForStockDimensionAttributeChange(ref listStockDimension, ddlStockDimensionAttributes_SelectedIndexChanged);
            DrawArticleStockDimensionAttributes(ref listStockDimension, ref TRStockAttributes);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Fills dicStockDetailed only when it is empty, and the dictionary lives in session, so
        /// the database is read once per page operation and later redraws only look values up. Each
        /// stock row is joined to its article matrix to get up to nine attribute IDs. For example,
        /// key "12_40" with 5 in warehouse 3 and 2 in warehouse 4 gives [3]["12_40"]=5,
        /// [4]["12_40"]=2 and [0]["12_40"]=7.
        /// </summary>
        private void LoadDetailedStock()
        {
            if (dicStockDetailed.Count == 0)
            {
                foreach (var StockByMatrix in from s in CompanyDatabase.ArticleStocks
                                                        join am in CompanyDatabase.ArticleMatrixes on s.ArticleMatrixID equals am.ID
                                                        where s.ArticleID == PageOperationID
                                                        select new
                                                        {
                                                            WarehouseID = s.WarehouseID,
                                                            DimensionAttribute1ID = am.DimensionAttribute1ID,
                                                            DimensionAttribute2ID = am.DimensionAttribute2ID,
                                                            DimensionAttribute3ID = am.DimensionAttribute3ID,
                                                            DimensionAttribute4ID = am.DimensionAttribute4ID,
                                                            DimensionAttribute5ID = am.DimensionAttribute5ID,
                                                            DimensionAttribute6ID = am.DimensionAttribute6ID,
                                                            DimensionAttribute7ID = am.DimensionAttribute7ID,
                                                            DimensionAttribute8ID = am.DimensionAttribute8ID,
                                                            DimensionAttribute9ID = am.DimensionAttribute9ID,
                                                            Current = s.Current
                                                        })
                {
                    // Null attribute slots are dropped, so the key lists only the present IDs in
                    // slot order 1 to 9.
                    string DimensionAttributesGeneratedID = GetDimensionAttributesGeneratedID(StockByMatrix.DimensionAttribute1ID,
                                                                                                StockByMatrix.DimensionAttribute2ID,
                                                                                                StockByMatrix.DimensionAttribute3ID,
                                                                                                StockByMatrix.DimensionAttribute4ID,
                                                                                                StockByMatrix.DimensionAttribute5ID,
                                                                                                StockByMatrix.DimensionAttribute6ID,
                                                                                                StockByMatrix.DimensionAttribute7ID,
                                                                                                StockByMatrix.DimensionAttribute8ID,
                                                                                                StockByMatrix.DimensionAttribute9ID);

                    Dictionary<string, cArticleStock> dicWarehouse;
                    // TryGetValue leaves dicWarehouse null when the warehouse has no bucket yet,
                    // which the next check handles.
                    dicStockDetailed.TryGetValue(StockByMatrix.WarehouseID, out dicWarehouse);
                    if (dicWarehouse == null)
                    {
                        dicWarehouse = new Dictionary<string, cArticleStock>();
                        dicStockDetailed.Add(StockByMatrix.WarehouseID, dicWarehouse);
                    }

                    cArticleStock StockDetailed = null;
                    dicWarehouse.TryGetValue(DimensionAttributesGeneratedID, out StockDetailed);
                    // For a given warehouse only the first row with a key sets Current; a later
                    // row with the same key in the same warehouse leaves the stored value
                    // unchanged.
                    if (StockDetailed == null)
                    {
                        StockDetailed = new cArticleStock();
                        StockDetailed.DimensionAttributesGeneratedID = DimensionAttributesGeneratedID;
                        StockDetailed.Current = StockByMatrix.Current;
                        dicWarehouse.Add(StockDetailed.DimensionAttributesGeneratedID, StockDetailed);
                    }

                    // Bucket 0 collects totals across warehouses and is read when the warehouse
                    // dropdown is on its "0" entry.
                    Dictionary<string, cArticleStock> dicGlobalWarehouse;
                    dicStockDetailed.TryGetValue(0, out dicGlobalWarehouse);
                    if (dicGlobalWarehouse == null)
                    {
                        dicGlobalWarehouse = new Dictionary<string, cArticleStock>();
                        dicStockDetailed.Add(0, dicGlobalWarehouse);
                    }

                    cArticleStock StockDimensionGlobalWarehouse = null;
                    dicGlobalWarehouse.TryGetValue(DimensionAttributesGeneratedID, out StockDimensionGlobalWarehouse);
                    if (StockDimensionGlobalWarehouse == null)
                    {
                        StockDimensionGlobalWarehouse = new cArticleStock();
                        StockDimensionGlobalWarehouse.DimensionAttributesGeneratedID = DimensionAttributesGeneratedID;
                        dicGlobalWarehouse.Add(StockDimensionGlobalWarehouse.DimensionAttributesGeneratedID, StockDimensionGlobalWarehouse);
                    }
                    // Every row is added here, unlike the per-warehouse bucket, which keeps only
                    // the first row for a key.
                    StockDimensionGlobalWarehouse.Current += StockByMatrix.Current;
                }
            }
        }

        /// <summary>
        /// Builds the key from raw matrix slots, skipping nulls, e.g. (12, null, 40, null, …) gives
        /// "12_40".
        /// </summary>
        private string GetDimensionAttributesGeneratedID(params int?[] AttributeIDS)
        {
            List<cAttribute> Attributes = new List<cAttribute>();
            foreach (int? AttributeID in AttributeIDS)
            {
                if (AttributeID != null)
                {
                    Attributes.Add(new cAttribute((int)AttributeID, ""));
                }
            }
            return GetDimensionAttributesGeneratedID(Attributes);
        }

        /// <summary>
        /// Joins the IDs with "_" in list order; an empty list gives an empty string.
        /// </summary>
        private string GetDimensionAttributesGeneratedID(List<cAttribute> Attributes)
        {
            string data = "";
            foreach (cAttribute a in Attributes)
            {
                if (!string.IsNullOrEmpty(data))
                {
                    data += "_";
                }
                data += a.ID.ToString();
            }
            return data;
        }
        #endregion

        #region Dropdown Events

        /// <summary>
        /// Each filter change sends the list back to page 0 and marks the page count as unknown
        /// before redrawing.
        /// </summary>
        protected void ddlStockViewUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session[SESSION_POS_ARTICLESTOCKTOTALPAGES] = -1;
            Session[SESSION_POS_ARTICLESTOCKCURRENTPAGE] = 0;
            ShowStock();
        }

        protected void ddlStockViewWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session[SESSION_POS_ARTICLESTOCKTOTALPAGES] = -1;
            Session[SESSION_POS_ARTICLESTOCKCURRENTPAGE] = 0;
            ShowStock();
        }

        protected void ddlStockDimensionAttributes_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session[SESSION_POS_ARTICLESTOCKTOTALPAGES] = -1;
            Session[SESSION_POS_ARTICLESTOCKCURRENTPAGE] = 0;
            ShowStock();
        }

        #endregion

        #region Data Management
        /// <summary>
        /// Returns the unit's AbsoluteValue, or 1 when no unit matches. GetStock divides stored
        /// stock by it, e.g. a stored 24 shown in a unit with AbsoluteValue 12 displays as 2.
        /// </summary>
        private double GetFactorFromUnitID(int UnitID)
        {
            var data = from u in CompanyDatabase.Units
                       where u.ID == UnitID
                       select u;
            if (data.Any())
            {
                return data.First().AbsoluteValue;
            }
            return 1;
        }
        #endregion

        #region Grid Manipulation
        /// <summary>
        /// Recomputes the format and unit factor on every call because these fields do not survive
        /// between requests.
        /// </summary>
        private void ShowStock()
        {
            StockFormat = Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals);
            StockViewUnitFactor = GetFactorFromUnitID(Convert.ToInt32(ddlStockViewUnit.SelectedValue));

            // The grid is used only for exactly two dimensions with at most 16 and 11 dropdown
            // items. The counts include any item with value "0", which the drawing code does not
            // treat as an attribute.
            if (listStockDimension.Count == 2
                && listStockDimension[0].ddlAttributes.Items.Count <= 16
                && listStockDimension[1].ddlAttributes.Items.Count <= 11)
            {
                // The grid has no paging, so the pager panel is hidden.
                panelPages.Visible = false;
                Draw2DTable(StockFormat);
            }
            else
            {
                panelPages.Visible = true;
                DrawFullTable(StockFormat);
            }
        }

        /// <summary>
        /// Walks the dimensions depth-first: DimensionCount is 1-based and tmpAttributes holds the
        /// attributes already chosen for earlier dimensions. Each full combination is one line, so
        /// the first dimension changes slowest. Only lines falling on the current page become table
        /// rows, but every line is counted so DrawFullTable can compute the total pages.
        /// </summary>
        private void AddDimension(int DimensionCount, List<cAttribute> tmpAttributes)
        {
            int TotalPages = (int)Session[SESSION_POS_ARTICLESTOCKTOTALPAGES];
            int CurrentPage = (int)Session[SESSION_POS_ARTICLESTOCKCURRENTPAGE];

            foreach (System.Web.UI.WebControls.ListItem li in listStockDimension[DimensionCount - 1].ddlAttributes.Items)
            {
                // Items with value "0" are not attributes and are never expanded.
                if (li.Value != "0")
                {
                    // Stops at 5000 lines; the break leaves only this level's loop, but each
                    // enclosing level hits the same check on its next item and stops too.
                    if (TableCountLines >= 5000)
                    {
                        break;
                    }
                    // When this dimension's dropdown has a specific selection, only that attribute
                    // is expanded.
                    if (listStockDimension[DimensionCount - 1].ddlAttributes.SelectedValue != "0" && li.Value != listStockDimension[DimensionCount - 1].ddlAttributes.SelectedValue)
                    {
                        continue;
                    }
                    // Each branch gets its own copy of the attributes chosen so far, so sibling
                    // branches do not add to a shared list.
                    List<cAttribute> Attributes = new List<cAttribute>();
                    foreach (cAttribute a in tmpAttributes)
                    {
                        Attributes.Add(new cAttribute(a.ID, a.Designation));
                    }
                    Attributes.Add(new cAttribute(Convert.ToInt32(li.Value), li.Text));
                    if (DimensionCount < listStockDimension.Count)
                    {
                        AddDimension(DimensionCount + 1, Attributes);
                    }
                    else
                    {
                        TableCountLines++;
                        if (TableCountLines > CurrentPage * TablePageSize && TableCountLines < (CurrentPage + 1) * TablePageSize + 1)
                        {
                            HtmlTableRow row = new HtmlTableRow();
                            // Always nine attribute cells, to line up with the nine-column header
                            // from DrawFullTable; unused columns get a non-breaking space.
                            for (byte i = 0; i < 9; i++)
                            {
                                HtmlTableCell tc = new HtmlTableCell();
                                tc.Attributes.Add("class", "cArticleStockDetailedListCell");
                                if (i < Attributes.Count)
                                {
                                    tc.Controls.Add(new LiteralControl(Attributes[i].Designation));
                                }
                                else
                                {
                                    tc.Controls.Add(new LiteralControl("&nbsp;"));
                                }
                                row.Cells.Add(tc);
                            }

                            // The key is built from Attributes in dimension order, as in
                            // LoadDetailedStock.
                            double stock = GetStock(Attributes);

                            HtmlTableCell tdQuantity = new HtmlTableCell();
                            // Zero stock gets its own CSS class so empty combinations can be
                            // styled apart.
                            if (stock == 0)
                            {
                                tdQuantity.Attributes.Add("class", "cArticleStockDetailedListCellStock0");
                            }
                            else
                            {
                                tdQuantity.Attributes.Add("class", "cArticleStockDetailedListCell");
                            }
                            tdQuantity.Align = "right";
                            tdQuantity.Controls.Add(new LiteralControl(stock.ToString(StockFormat)));
                            row.Cells.Add(tdQuantity);

                            TableArticleStockDetailedTable.Rows.Add(row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the selected warehouse bucket (0 for all warehouses) and the combination key; a
        /// missing bucket or key yields 0. A found value is divided by StockViewUnitFactor, so
        /// ShowStock must have set that factor first.
        /// </summary>
        private double GetStock(List<cAttribute> Attributes)
        {
            double Stock = 0;
            string DimensionAttributesGeneratedID = GetDimensionAttributesGeneratedID(Attributes);
            
            Dictionary<string, cArticleStock> dicWarehouse;
            dicStockDetailed.TryGetValue(Convert.ToInt32(ddlStockViewWarehouse.SelectedValue), out dicWarehouse);
            if (dicWarehouse != null)
            {
                cArticleStock ArticleStockDetailed = null;
                dicWarehouse.TryGetValue(DimensionAttributesGeneratedID, out ArticleStockDetailed);
                if (ArticleStockDetailed != null)
                {
                    Stock = ArticleStockDetailed.Current / StockViewUnitFactor;
                }
            }
            
            return Stock;
        }
        
        /// <summary>
        /// The attribute filter row is shown only when there is more than one dimension and at
        /// least one dimension dropdown has more than one item.
        /// </summary>
        private void DrawFullTable(string StockFormat)
        {
            TABLEFullDimensionHeader.Visible = true;
            bool hasAttributes = false;
            if (listStockDimension.Count > 1)
            {
                foreach (var StockDimension in listStockDimension)
                {
                    if (StockDimension.ddlAttributes.Items.Count > 1)
                    {
                        hasAttributes = true;
                        break;
                    }
                }
            }
            if (hasAttributes)
            {
                TABLEStockViewAttributes.Visible = true;
            }

            TRDimensionsHeader.Cells.Clear();

            for (byte i = 0; i < 9; i++)
            {
                if (i < listStockDimension.Count)
                { 
                    // Dimension names longer than 12 characters are cut to their first 13
                    // characters to fit the header cells.
                    AddCellWithLabel(ref TRDimensionsHeader, "cArticleStockDetailedListCell", "lblDimension" + i.ToString(), listStockDimension[i].lblDesignation.Text.Length < 13 ? listStockDimension[i].lblDesignation.Text : listStockDimension[i].lblDesignation.Text.Substring(0,13));
                }
                else
                {
                    AddCellWithLabel(ref TRDimensionsHeader, "cArticleStockDetailedListCell", "lblDimension" + i.ToString(), "&nbsp;");
                }
            }
            AddCellWithLabel(ref TRDimensionsHeader, "cArticleStockDetailedListCell", "lblDimensionStock", Resource.GetString("ArticleStockDetailedCurrent"));

            // Draws the rows of the current page and counts all lines into TableCountLines.
            AddDimension(1, new List<cAttribute>());

            // Integer ceiling of lines / page size, e.g. 30 lines gives (29/13)+1 = 3. With no
            // lines, -1/13 truncates to 0, so the pager shows "1 / 1".
            int TotalPages = ((TableCountLines - 1) / TablePageSize) + 1;
            Session[SESSION_POS_ARTICLESTOCKTOTALPAGES] = TotalPages;
            int CurrentPage = (int)Session[SESSION_POS_ARTICLESTOCKCURRENTPAGE];
            
            phPages.Controls.Clear();
            phPages.Controls.Add(new LiteralControl(string.Format("{0} / {1}", CurrentPage + 1, TotalPages)));
            panelPages.Update();
        }

        /// <summary>
        /// Lays out the first dimension as rows and the second as columns. The second dimension's
        /// "0" item becomes the left header column and the first dimension's "0" item gets no row.
        /// Selections in the attribute dropdowns are not applied in this layout.
        /// </summary>
        private void Draw2DTable(string StockFormat)
        {
            HtmlTableRow TRH = new HtmlTableRow();
            foreach (ListItem li2 in listStockDimension[1].ddlAttributes.Items)
            {
                if (li2.Value == "0")
                {
                    // The corner cell shows both dimension names as "first/second".
                    AddCellWithLabel(ref TRH, "cPOSTableArticleStockDetailedTableHeader", "lblHeader", string.Format("{0}/{1}", listStockDimension[0].lblDesignation.Text, listStockDimension[1].lblDesignation.Text));
                }
                else
                {
                    AddCellWithLabel(ref TRH, "cPOSTableArticleStockDetailedTableHeader", "lblDimension2Header" + li2.Value, li2.Text);
                }
            }
            TableArticleStockDetailedTable.Rows.Add(TRH);

            foreach (ListItem li1 in listStockDimension[0].ddlAttributes.Items)
            {
                if (li1.Value == "0")
                {
                    continue;
                }
                HtmlTableRow TRD = new HtmlTableRow();
                foreach (ListItem li2 in listStockDimension[1].ddlAttributes.Items)
                {
                    if (li2.Value == "0")
                    {
                        AddCellWithLabel(ref TRD, "cPOSTableArticleStockDetailedTableHeader", "lblDimension1Header" + li1.Value, li1.Text);
                    }
                    else
                    {
                        // The key is built with the first dimension then the second, the same
                        // order AddDimension uses.
                        List<cAttribute> Attributes = new List<cAttribute>();
                        Attributes.Add(new cAttribute(Convert.ToInt32(li1.Value), li1.Text));
                        Attributes.Add(new cAttribute(Convert.ToInt32(li2.Value), li2.Text));
                        double stock = GetStock(Attributes);

                        HtmlTableCell tdQuantity = new HtmlTableCell();
                        if (stock == 0)
                        {
                            tdQuantity.Attributes.Add("class", "cArticleStockDetailedListCellStock0");
                        }
                        else
                        {
                            tdQuantity.Attributes.Add("class", "cArticleStockDetailedListCell");
                        }
                        tdQuantity.Align = "right";
                        tdQuantity.Controls.Add(new LiteralControl(stock.ToString(StockFormat)));
                        TRD.Cells.Add(tdQuantity);
                    }
                }
                TableArticleStockDetailedTable.Rows.Add(TRD);
            }
        }

        /// <summary>
        /// Same as the overload below, without a tooltip.
        /// </summary>
        private void AddCellWithLabel(ref HtmlTableRow TR, string CellCSSClass, string UniqueID, string Text)
        {
            AddCellWithLabel(ref TR, CellCSSClass, UniqueID, Text, "");
        }

        /// <summary>
        /// The label ID is "lblCellContent" plus UniqueID, so callers pass attribute values to keep
        /// IDs distinct within a row. A tooltip is set only when a resource ID is given, and
        /// ResourceTools.UpdateTooltip is then applied to the label.
        /// </summary>
        private void AddCellWithLabel(ref HtmlTableRow TR, string CellCSSClass, string UniqueID, string Text, string TooltipResourceID)
        {
            HtmlTableCell td = new HtmlTableCell();
            td.Attributes.Add("class", CellCSSClass);
            td.Align = "center";

            Label lbl = new Label();
            lbl.ID = "lblCellContent" + UniqueID;
            lbl.CssClass = "spanStyle";
            lbl.Text = Text;
            if (!string.IsNullOrEmpty(TooltipResourceID))
            {
                lbl.ToolTip = TooltipResourceID;
                ResourceTools.UpdateTooltip(lbl, (WebUIBasePage)this.Page);
            }

            td.Controls.Add(lbl);

            TR.Cells.Add(td);
        }

        /// <summary>
        /// Clears the row first so repeated calls on postbacks do not add duplicate cells, then
        /// adds one cell per dimension dropdown.
        /// </summary>
        public static void DrawArticleStockDimensionAttributes(ref List<cStockDimension> listStockDimension, ref HtmlTableRow TRStockAttributes)
        {
            TRStockAttributes.Cells.Clear();
            foreach (cStockDimension sd in listStockDimension)
            {
                HTMLTools.AddCell(TRStockAttributes, "cArticleStockDimensionAttributeDropDownCell", sd.ddlAttributes);
            }

            // Pads with empty cells up to ten cells in total.
            for (int i = listStockDimension.Count; i < 10; i++)
            {
                Label lbl = new Label();
                lbl.Text = "";
                HTMLTools.AddCell(TRStockAttributes, "cArticleStockDimensionAttributeDropDownCellEmpty", lbl);
            }
        }

        /// <summary>
        /// Jumps to the last page using the total computed during the last flat-list drawing.
        /// </summary>
        protected void lnkLast_Click(object sender, EventArgs e)
        {
            int TotalPages = (int)Session[SESSION_POS_ARTICLESTOCKTOTALPAGES];
            int CurrentPage = (int)Session[SESSION_POS_ARTICLESTOCKCURRENTPAGE];

            CurrentPage = TotalPages - 1;
            Session[SESSION_POS_ARTICLESTOCKCURRENTPAGE] = CurrentPage;
            ShowStock();
        }

        /// <summary>
        /// Advances only while a later page exists.
        /// </summary>
        protected void lnkNext_Click(object sender, EventArgs e)
        {
            int TotalPages = (int)Session[SESSION_POS_ARTICLESTOCKTOTALPAGES];
            int CurrentPage = (int)Session[SESSION_POS_ARTICLESTOCKCURRENTPAGE];
            
            if (CurrentPage < TotalPages - 1)
            {
                CurrentPage++;
            }
            Session[SESSION_POS_ARTICLESTOCKCURRENTPAGE] = CurrentPage;
            ShowStock();
        }

        /// <summary>
        /// Never goes below page 0.
        /// </summary>
        protected void lnkPrev_Click(object sender, EventArgs e)
        {
            int CurrentPage = (int)Session[SESSION_POS_ARTICLESTOCKCURRENTPAGE];

            if (CurrentPage > 0)
            {
                CurrentPage--;
            }
            Session[SESSION_POS_ARTICLESTOCKCURRENTPAGE] = CurrentPage;
            ShowStock();
        }

        /// <summary>
        /// Returns to the first page and redraws.
        /// </summary>
        protected void lnkFirst_Click(object sender, EventArgs e)
        {
            int CurrentPage = 0;
            Session[SESSION_POS_ARTICLESTOCKCURRENTPAGE] = CurrentPage;
            ShowStock();
        }

        #endregion
    }
}
