/*
 * Lets the user pick the supplier for the document line being edited and sends the choice back to
 * the parent window. OnInit reads the document header and line from session and calls
 * LoadInformation, which builds one row per supplier with cost prices and last purchase date and
 * caches the list in session; the grid gets the name of the ArticleEntitiesListValues property and
 * the page's base type name. OnInit must run LoadInformation before Page_Load, whose column setup
 * reads EditingDocumentDetail.Article. Changing the dropdown drops the session cache and rebuilds
 * the list. Selecting a row turns its purchase-unit price back into a unit price and writes
 * entity, currency and price into the edited line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailEntity : WebUIBasePage
    {
        /// <summary>
        /// Chooses whether the list holds only the entities linked to the article or also every
        /// other active supplier; each value, cast to byte, is the dropdown item value
        /// (EntitiesFromArticle 0, AllSuppliers 1).
        /// </summary>
        enum eEntitiesInlist
        {
            EntitiesFromArticle,
            AllSuppliers
        }

        /// <summary>
        /// Business helpers are created in OnInit on each request, before LoadInformation, which
        /// uses bfCurrency and bfArticle.
        /// </summary>
        Web.BusinessFunctions.BFEntity bfEntity;
        Web.BusinessFunctions.BFArticle bfArticle;
        Web.BusinessFunctions.BFCurrency bfCurrency;

        /// <summary>
        /// The line being edited, read from session key "DocumentDetail"; the select command passes
        /// it by ref to SetEntityInDocumentDetail.
        /// </summary>
        cEditingDocumentDetail EditingDocumentDetail;
        DorneTia.DocumentHeader documentHeader;

        /// <summary>
        /// Used when the dropdown has no selection, which is the case during OnInit because its
        /// items are only added in Page_Load.
        /// </summary>
        eEntitiesInlist defaultEntitiesInlist = eEntitiesInlist.EntitiesFromArticle;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblEntitiesInList;
        protected global::System.Web.UI.WebControls.DropDownList ddlEntitiesInList;
        protected global::Web.WebUserControls.wucFileList wucFileList1;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// Each read calls LoadInformation, which returns straight away from the session cache once
        /// the list has been built, so repeated reads do not query the database again; its name is
        /// the string passed to InitList.
        /// </summary>
        public Dictionary<int, cArticleEntity>.ValueCollection ArticleEntitiesListValues
        {
            get
            {
                LoadInformation();
                return ArticleEntities.List.Values;
            }
        }

        /// <summary>
        /// Cell index that RowDataBound rewrites with the purchase unit code; it must follow the
        /// order of the AddField calls if columns are added, removed or moved.
        /// </summary>
        private class eColumn
        {
            public const int Unit = 8;
        }

        #region Events
        /// <summary>
        /// Runs before Page_Load on every request, so the fields filled by LoadInformation are
        /// ready for the column setup and the row handlers.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Ligar evento aos campos dos comandos do filelist
            wucFileList1.OnCommand += new Func<WebUserControls.wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            // These must exist before LoadInformation below, which prices each row through
            // bfCurrency and bfArticle.
            bfEntity = new Web.BusinessFunctions.BFEntity(CompanyDatabase, generalConfiguration);
            bfArticle = new Web.BusinessFunctions.BFArticle(CompanyDatabase, generalConfiguration);
            bfCurrency = new Web.BusinessFunctions.BFCurrency(CompanyDatabase);
            LoadInformation();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any message from an earlier request so only messages from this request are
            // shown.
            wucMessagePanel1.ClearMessage();

            // The dropdown items and grid columns are set up only on the first request; the row
            // handler further down is attached on every request.
            if (!IsPostBack)
            {
                ddlEntitiesInList.Items.Add(new ListItem(Resource.GetString(string.Format("DocumentIssueEntitiesInListEntitiesFromArticle", eEntitiesInlist.EntitiesFromArticle)), ((byte)eEntitiesInlist.EntitiesFromArticle).ToString()));
                ddlEntitiesInList.Items.Add(new ListItem(Resource.GetString(string.Format("DocumentIssueEntitiesInListAllSuppliers", eEntitiesInlist.AllSuppliers)), ((byte)eEntitiesInlist.AllSuppliers).ToString()));
                // Preselects the same default that LoadInformation used in OnInit, so the dropdown
                // matches the list already cached.
                Global.SetSafeDropdownValue(ref ddlEntitiesInList, (byte)defaultEntitiesInlist);

                cListField ListField;

                // Status column: its EnumItems map each eEntityIconColor name to an image tag, so
                // the row's EntityIconColor value is shown as a coloured icon.
                ListField = new WebUserControls.cListField
                {
                    DataField = "EntityIconColor",
                    HeaderText = Resource.GetString("ArticleEntityStatusHeader"),
                    Sortable = false,
                    FieldType = typeof(int),
                    InFilter = false,
                    HAlign = HorizontalAlign.Center,
                    Width = new Unit(40, UnitType.Pixel)
                };

                ListField.EnumItems = new ListItemCollection();
                AddEntityStatusColor(ref ListField, eEntityIconColor.Green);
                AddEntityStatusColor(ref ListField, eEntityIconColor.Yellow);
                AddEntityStatusColor(ref ListField, eEntityIconColor.Red);
                AddEntityStatusColor(ref ListField, eEntityIconColor.Black);

                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("IsPreferedEntity", Resource.GetString("ArticleEntityIsPreferedEntityHeader"), true, new Unit(15, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(bool), false);
                wucFileList1.AddField("EntityCode", Resource.GetString("ArticleEntityCodeHeader"), true, new Unit(55, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(int), true);
                wucFileList1.AddField("EntityName", Resource.GetString("ArticleEntityNameHeader"), true, new Unit(200, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("EntityArticleCode", Resource.GetString("ArticleEntityArticleCodeHeader"), true, new Unit(130, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("CurrencyCode", Resource.GetString("ArticleEntityCurrencyCodeHeader"), true, new Unit(40, UnitType.Pixel), HorizontalAlign.Center, "", "", CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies), typeof(string), false);
                // The flag here depends on the article's ArticleType being 3; it needs
                // EditingDocumentDetail loaded in OnInit, or this line fails.
                wucFileList1.AddField("GroupPrice", Resource.GetString("ArticleEntityGroupPriceHeader"), true, new Unit(40, UnitType.Pixel), HorizontalAlign.Center, "", "", (EditingDocumentDetail.Article.ArticleType == 3), typeof(string), false);
                wucFileList1.AddField("PurchaseUnitCode", Resource.GetString("ArticleEntityPurchaseUnitCodeHeader"), true, new Unit(40, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), false);
                // The designation gets no header and false where other columns pass true;
                // RowDataBound shows its text as the tooltip of the unit code cell.
                wucFileList1.AddField("PurchaseUnitDesignation", "", true, new Unit(40, UnitType.Pixel), HorizontalAlign.Center, "", "", false, typeof(string), false);
                wucFileList1.AddField("DateLastPurchase", Resource.GetString("ArticleEntityDateLastPurchaseHeader"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "{0:d}", "", true, typeof(DateTime), true);
                wucFileList1.AddField("FormatedGrossCostPrice", Resource.GetString("ArticleEntityGrossCostPriceHeader"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(decimal), false);
                wucFileList1.AddField("FormatedNetCostPrice", Resource.GetString("ArticleEntityNetCostPriceHeader"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(decimal), false);
                wucFileList1.AddField(ListField);
                // ASP.NET compiles the .aspx into a subclass of this class, so the base type's
                // full name is the name of this code-behind class.
                wucFileList1.strContextTypeName = (this.GetType().BaseType).FullName;

                // "ArticleEntitiesListValues" must match the property above, and "ID" is the key
                // the grid sends back as ItemID to wucFileList1_ControlCommand.
                wucFileList1.InitList("ArticleEntitiesListValues", "EntityName", "ID", false, false, true, null, 10, new Unit(100, UnitType.Percentage), false, true);
            }

            // Handlers are not kept between requests, so this is attached on postbacks too,
            // outside the first-request block.
            wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs>(RowDataBound);
        }

        /// <summary>
        /// Adds one icon choice: the image is ImagesPath + "Entity" + color name + "Small.png",
        /// with a tooltip keyed "EntityIcon" + color name; the item value is the enum name, which
        /// is how a row's EntityIconColor picks its icon.
        /// </summary>
        private void AddEntityStatusColor(ref cListField ListField, eEntityIconColor EntityIconColor)
        {
            ListField.EnumItems.Add(new ListItem(string.Format("<img src='{0}Entity{1}Small.png' {2} />", CurrentSession.Style.ImagesPath, bfEntity.GetColorName(EntityIconColor), ResourceTools.GetTooltipHTMLAttributes(string.Format("EntityIcon{0}", bfEntity.GetColorName(EntityIconColor)), this)), EntityIconColor.ToString()));
        }

        private void RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            // Looks the row up by its hidden ID column in the list LoadInformation built or
            // restored in OnInit.
            cArticleEntity ArticleEntity = ArticleEntities.GetFromID(Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "ID")));
            // The row with the most recent purchase gets an extra CSS class; mouseout restores the
            // combined class and mouseover keeps FileListRowSpecial next to the highlight, so
            // hovering does not hide the marking.
            if (ArticleEntity.IsLastestPurchase)
            {
                e.Row.CssClass += " FileListRowSpecial";
                e.Row.Attributes["onmouseout"] = "this.className='" + e.Row.CssClass + "';";
                e.Row.Attributes["onmouseover"] = "this.className='FileListHighLightRow FileListRowSpecial';";
            }
            // Shows the code with code and designation as tooltip, e.g. code "KG" and designation
            // "Kilogram" give the title "KG - Kilogram".
            e.Row.Cells[eColumn.Unit].Text = string.Format("<span title='{0} - {1}'>{0}</span>", ArticleEntity.PurchaseUnitCode, ArticleEntity.PurchaseUnitDesignation);
        }

        protected void ddlEntitiesInList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Without removing the cache, LoadInformation would return the list built for the
            // earlier choice unchanged.
            Session.Remove(SESSION_NAME_DETAIL_ENTITIES);
            LoadInformation();

            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Returns true for every command, handled or not.
        /// </summary>
        private bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case Web.WebUserControls.wucFileList.eCommandType.Select:
                {
                    cArticleEntity tmpArticleEntity = ArticleEntities.GetFromID(Convert.ToInt32(ItemID));

                    decimal CostPrice = 0;

                    // Row prices are per purchase unit (LoadInformation multiplies by the factor),
                    // so dividing by the factor gives a unit price again: a unit price of 2.50
                    // with factor 12 is listed as 30.00 and comes back as 30.00 / 12 = 2.50; a
                    // zero factor leaves the price at 0 instead of dividing by zero.
                    if (tmpArticleEntity.PurchaseUnitFactor != 0)
                    {
                        // A header PriceType of 7 takes the net cost price; any other value takes
                        // the gross one.
                        if (documentHeader.PriceType == 7)
                        {
                            CostPrice = tmpArticleEntity.NetCostPrice / (decimal)tmpArticleEntity.PurchaseUnitFactor;
                        }
                        else
                        {
                            CostPrice = tmpArticleEntity.GrossCostPrice / (decimal)tmpArticleEntity.PurchaseUnitFactor;
                        }
                    }

                    Web.BusinessFunctions.BFDocument bfDocument = new Web.BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);
                    // The currency ID may be null for a row without currency; the line object held
                    // in session is updated, not replaced by a copy from here.
                    bfDocument.SetEntityInDocumentDetail(documentHeader, ref EditingDocumentDetail, tmpArticleEntity.EntityID, tmpArticleEntity.CurrencyID, CostPrice);

                    // Runs RefreshEditingDetail in the parent window so it shows the values just
                    // written into the line.
                    Window.ExecuteJavascript(Window.ParentID, "RefreshEditingDetail()", Window.ID);
                }
                    break;
                case WebUserControls.wucFileList.eCommandType.Exit:
                {
                    Window.Close();
                }
                    break;
            }
            return true;
        }
        /// <summary>
        /// Reads the document and the line being edited from session and lists the suppliers of
        /// the line's article, or every active supplier, each with its article code, currency,
        /// price group, purchase unit, last purchase date and cost prices per purchase unit; the
        /// most recent purchase is marked. The list stays in session until the choice of entities
        /// changes.
        /// </summary>
        private void LoadInformation()
        {
            // Both session values are required; the list is only built or restored when both are
            // present.
            documentHeader = (DorneTia.DocumentHeader)Session["Document"];
            EditingDocumentDetail = (cEditingDocumentDetail)Session["DocumentDetail"];

            // Closes the window and stops before touching ArticleEntities, which keeps the empty
            // list from its field initializer.
            if (documentHeader == null || EditingDocumentDetail == null)
            {
                Window.Close();
                return;
            }

            // A cached list is reused as it is, with its prices and dates as computed when it was
            // built.
            if (Session[SESSION_NAME_DETAIL_ENTITIES] != null)
            {
                ArticleEntities = (cArticleEntities)Session[SESSION_NAME_DETAIL_ENTITIES];
                return;
            }

            // The posted dropdown value only counts after the dropdown has items, i.e. in the
            // change handler; in OnInit the default applies.
            eEntitiesInlist entitiesInList = ddlEntitiesInList.SelectedIndex >= 0 ? (eEntitiesInlist)Convert.ToByte(ddlEntitiesInList.SelectedValue) : defaultEntitiesInlist;
            int articleID = EditingDocumentDetail.ArticleID;

            ArticleEntities = new cArticleEntities();

            // Materialised into a list so the Any check in the AllSuppliers loop runs in memory
            // against these same links.
            List<ArticleEntity> articleEntities = CompanyDatabase.ArticleEntities.Where(ae => ae.ArticleID == articleID).ToList();
            foreach (ArticleEntity articleEntity in articleEntities)
            {
                // SingleOrDefault gives null when the link has no purchase unit, and the
                // constructor then uses factor 1 and empty unit texts.
                ArticleEntities.Add(new cArticleEntity(articleEntity, articleEntity.Entity, articleEntity.Currency, CompanyDatabase.Units.Where(u => u.ID == articleEntity.PurchaseUnitID).SingleOrDefault(), generalConfiguration));
            }

            // Adds, by name, every active supplier or customer-and-supplier not already linked to
            // the article; these rows have ID 0, so Add numbers them after the highest ID so far,
            // and they have no purchase unit and price group "A".
            if (entitiesInList == eEntitiesInlist.AllSuppliers)
            {
                foreach (Entity entity in CompanyDatabase.Entities.Where(e => e.IsActive && (e.EntityType == (byte)eEntityType.Supplier || e.EntityType == (byte)eEntityType.CustomerAndSupplier)).OrderBy(e => e.Name).ToList())
                {
                    if (!articleEntities.Any(ae => ae.EntityID == entity.ID))
                    {
                        ArticleEntities.Add(new cArticleEntity(entity, entity.Currency, null, generalConfiguration));
                    }
                }
            }

            // First pass: price every row and find the most recent purchase date among all rows.
            DateTime? latestPurchase = null;
            foreach (cArticleEntity articleEntity in ArticleEntities.List.Values)
            {
                int entityID = articleEntity.EntityID;
                // A row without currency is priced in the local currency.
                Currency currency = bfCurrency.GetCurrencyInfo(articleEntity.CurrencyID ?? generalConfiguration.LocalCurrencyID);
                // An empty price group falls back to group "A".
                ArticlePrice articlePrice = bfArticle.GetArticlePriceInfo(articleID, currency.ID, string.IsNullOrEmpty(articleEntity.GroupPrice) ? "A" : articleEntity.GroupPrice);

                // With no price found the row keeps its cost prices of 0; otherwise the unit price
                // is scaled to the purchase unit, e.g. 2.50 × factor 12 = 30.00.
                if (articlePrice != null)
                {
                    articleEntity.GrossCostPrice = articlePrice.GrossCostPrice * (decimal)articleEntity.PurchaseUnitFactor;
                    articleEntity.NetCostPrice = articlePrice.NetCostPrice * (decimal)articleEntity.PurchaseUnitFactor;
                }
                // Formatted with the number of decimals that the row's currency sets for article
                // prices.
                articleEntity.FormatedGrossCostPrice = articleEntity.GrossCostPrice.ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
                articleEntity.FormatedNetCostPrice = articleEntity.NetCostPrice.ToString(Global.GetValueStringFormat(currency.ArticleDecimals));

                // Date of the newest closed, non-deleted supplier document from this entity that
                // has a line for the article; the cast to DateTime? makes FirstOrDefault return
                // null when there is none.
                articleEntity.DateLastPurchase = (from dd in CompanyDatabase.DocumentDetails
                                                  join dh in CompanyDatabase.DocumentHeaders on dd.DocumentHeaderID equals dh.ID
                                                  where dd.ArticleID == articleID && dh.EntityID == entityID && dh.EntityType == (byte)eEntityType.Supplier && dh.IsClosed && !dh.IsDeleted
                                                  orderby dh.DocumentDate descending
                                                  select (DateTime?)dh.DocumentDate).FirstOrDefault();

                if (articleEntity.DateLastPurchase.HasValue && (!latestPurchase.HasValue || articleEntity.DateLastPurchase > latestPurchase))
                {
                    latestPurchase = articleEntity.DateLastPurchase;
                }
            }

            // Second pass, because the latest date is only known after the first; every row
            // sharing that date is marked, and none is marked when no row has a purchase.
            foreach (cArticleEntity articleEntity in ArticleEntities.List.Values)
            {
                articleEntity.IsLastestPurchase = latestPurchase.HasValue && articleEntity.DateLastPurchase == latestPurchase;
            }

            // Cached under a fixed key, so later requests reuse this list until the dropdown
            // change handler removes it.
            Session[SESSION_NAME_DETAIL_ENTITIES] = ArticleEntities;
        }
        #endregion

        #region Sessions
        /// <summary>
        /// Static field, so every page instance reads and writes the same session key.
        /// </summary>
        public static string SESSION_NAME_DETAIL_ENTITIES = "DocumentDetailEntities";
        public static string SESSION_NAME_DETAIL_ARTICLE_ENTITIES = "DocumentDetailArticleEntities";
        /// <summary>
        /// Replaced by LoadInformation on each request with the cached or newly built list.
        /// </summary>
        public cArticleEntities ArticleEntities = new cArticleEntities();

        /// <summary>
        /// One grid row: an entity with its link to the article (if any), currency, purchase unit
        /// and computed prices and dates.
        /// </summary>
        public class cArticleEntity
        {
            public int OriginalID = 0;
            public int ID = 0;
            public bool IsPreferedEntity = false;
            public int EntityID;
            public int EntityCode;
            public string EntityName = "";
            public string EntityArticleCode = "";
            public eEntityIconColor EntityIconColor;
            public string CurrencyCode = "";
            public int? CurrencyID;
            public string GroupPrice = "";
            public string PurchaseUnitCode = "";
            public string PurchaseUnitDesignation = "";
            public int? PurchaseUnitID;
            /// <summary>
            /// Multiplier from the article's unit to the purchase unit; the constructors set 1 when
            /// there is no unit, while the parameterless one leaves 0, which makes the select
            /// command use a price of 0.
            /// </summary>
            public double PurchaseUnitFactor = 0;
            public DateTime? DateLastPurchase;
            public bool IsLastestPurchase = false;
            public decimal GrossCostPrice = 0;
            public string FormatedGrossCostPrice = 0.ToString(Global.GetValueStringFormat(2));
            public decimal NetCostPrice = 0;
            public string FormatedNetCostPrice = 0.ToString(Global.GetValueStringFormat(2));

            public cArticleEntities ArticleEntities;

            public cArticleEntity()
            {
            }

            /// <summary>
            /// For a supplier not linked to the article: ID 0 makes Add assign a new key, and
            /// currency comes from the entity.
            /// </summary>
            public cArticleEntity(Entity entity, Currency currency, DorneTia.Unit purchaseUnit, GeneralConfiguration generalConfiguration)
            {
                OriginalID = 0;
                ID = 0;
                IsPreferedEntity = false;
                EntityID = entity.ID;
                EntityCode = entity.Code;
                EntityName = entity.Name;
                EntityArticleCode = "";
                EntityIconColor = Web.BusinessFunctions.BFEntity.GetEntityStatusColor(entity, generalConfiguration.SupplierLimitPercentage, generalConfiguration.CustomerLimitPercentage);
                GroupPrice = "A";
                CurrencyCode = (currency == null ? "" : currency.CurrencyCode);
                CurrencyID = (currency == null ? (int?)null : currency.ID);
                PurchaseUnitCode = (purchaseUnit == null ? "" : purchaseUnit.UnitCode);
                PurchaseUnitDesignation = (purchaseUnit == null ? "" : purchaseUnit.Designation);
                PurchaseUnitID = (purchaseUnit == null ? (int?)null : purchaseUnit.ID);
                PurchaseUnitFactor = (purchaseUnit == null ? 1 : purchaseUnit.AbsoluteValue);
            }

            /// <summary>
            /// For an existing link: ID is the link's database ID and becomes the dictionary key;
            /// CurrencyID comes from the link while CurrencyCode comes from the currency argument.
            /// </summary>
            public cArticleEntity(ArticleEntity articleEntity, Entity entity, Currency currency, DorneTia.Unit purchaseUnit, GeneralConfiguration generalConfiguration)
            {
                OriginalID = articleEntity.ID;
                ID = articleEntity.ID;
                IsPreferedEntity = articleEntity.IsPreferedEntity;
                EntityID = articleEntity.EntityID;
                EntityCode = entity.Code;
                EntityName = entity.Name;
                EntityArticleCode = articleEntity.EntityArticleCode;
                EntityIconColor = Web.BusinessFunctions.BFEntity.GetEntityStatusColor(entity, generalConfiguration.SupplierLimitPercentage, generalConfiguration.CustomerLimitPercentage);
                GroupPrice = articleEntity.GroupPrice;
                CurrencyCode = (currency == null ? "" : currency.CurrencyCode);
                CurrencyID = articleEntity.CurrencyID;
                PurchaseUnitCode = (purchaseUnit == null ? "" : purchaseUnit.UnitCode);
                PurchaseUnitDesignation = (purchaseUnit == null ? "" : purchaseUnit.Designation);
                PurchaseUnitID = articleEntity.PurchaseUnitID;
                PurchaseUnitFactor = (purchaseUnit == null ? 1 : purchaseUnit.AbsoluteValue);
            }
        }

        /// <summary>
        /// Rows keyed by ID, with LastID the highest key handed out so far.
        /// </summary>
        public class cArticleEntities
        {
            public int LastID = 0;

            public Dictionary<int, cArticleEntity> List = new Dictionary<int, cArticleEntity>();

            /// <summary>
            /// Keeps a higher ID as key and numbers ID 0 after the last one: adding IDs 5 and 9
            /// sets LastID to 9, then an ID 0 row gets ID 10 and key 10.
            /// </summary>
            public int Add(cArticleEntity tmpArticleEntity)
            {
                if (tmpArticleEntity.ID > LastID)
                {
                    LastID = tmpArticleEntity.ID;
                }
                else if (tmpArticleEntity.ID == 0)
                {
                    LastID += 1;
                    tmpArticleEntity.ID = LastID;
                }

                List.Add(LastID, tmpArticleEntity);
                return LastID;
            }

            /// <summary>
            /// Copies identity, entity, currency and unit fields but not prices, dates or flags,
            /// and stores the copy under the current LastID without changing it.
            /// </summary>
            public int AddCopy(cArticleEntity articleEntity)
            {
                cArticleEntity newArticleEntity = new cArticleEntity
                {
                    OriginalID = articleEntity.ID,
                    ID = articleEntity.ID,
                    IsPreferedEntity = articleEntity.IsPreferedEntity,
                    EntityID = articleEntity.EntityID,
                    EntityCode = articleEntity.EntityCode,
                    EntityName = articleEntity.EntityName,
                    EntityArticleCode = articleEntity.EntityArticleCode,
                    EntityIconColor = articleEntity.EntityIconColor,
                    GroupPrice = articleEntity.GroupPrice,
                    CurrencyCode = articleEntity.CurrencyCode,
                    CurrencyID = articleEntity.CurrencyID,
                    PurchaseUnitCode = articleEntity.PurchaseUnitCode,
                    PurchaseUnitDesignation = articleEntity.PurchaseUnitDesignation,
                    PurchaseUnitID = articleEntity.PurchaseUnitID,
                    PurchaseUnitFactor = articleEntity.PurchaseUnitFactor,
                };

                List.Add(LastID, newArticleEntity);
                return LastID;
            }

            /// <summary>
            /// Returns null when no row has this ID, since TryGetValue leaves the out value at its
            /// default.
            /// </summary>
            public cArticleEntity GetFromID(int ID)
            {
                cArticleEntity tmpArticleEntity;
                List.TryGetValue(ID, out tmpArticleEntity);
                return tmpArticleEntity;
            }

            /// <summary>
            /// First row with this entity code, or null if none.
            /// </summary>
            public cArticleEntity GetFromEntityCode(int EntityCode)
            {
                return (from ea in List.Values
                        where ea.EntityCode == EntityCode
                        select ea).FirstOrDefault();
            }

            /// <summary>
            /// Empties the list and restarts numbering, so the next ID 0 row gets ID 1.
            /// </summary>
            public void Reset()
            {
                LastID = 0;
                List.Clear();
            }
        }
        #endregion
    }
}
