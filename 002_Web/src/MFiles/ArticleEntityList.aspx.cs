/*
 * Keeps an article's supplier or customer relationships in a cArticleEntities object in the
 * session and lets the user view and change them there without touching the database. When the
 * session has no copy, OnInit copies the stored relationships and their prices into one, and every
 * later request works on that copy. The file list control reads the rows through
 * ArticleEntitiesListValues. Select and Insert open the relationship edit window with the
 * article's query string values. Delete changes an entry's type or Status in place and refreshes
 * the list, and each entry's Status tells the saver whether it was inserted, updated, deleted or
 * left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.MFiles
{
    /// <summary>
    /// Supplier and customer list of the article edit page. The article's relationships with
    /// entities are edited in a session copy under SESSION_NAME_ARTICLE_ENTITIES, shared with the
    /// relationship edit window, and the article edit page saves them on confirm. The page lists
    /// the relationships of the type it was opened for (ArticleEntityType), those of both kinds
    /// included.
    /// </summary>
    public partial class ArticleEntityList : WebUIBasePage
    {
        /// <summary>
        /// OnInit loads only when this entry is missing, so anyone opening the page for another
        /// article has to clear it first, or the previous article's relationships are shown and
        /// edited.
        /// </summary>
        public const string SESSION_NAME_ARTICLE_ENTITIES = "ArticleEntities";

        /// <summary>
        /// Set again from the query string on every request in OnInit, because a field is not kept
        /// between postbacks. It chooses the supplier-only columns, the list filter, the edit
        /// window titles and what a removal leaves.
        /// </summary>
        private eArticleEntityType articleEntityType;

        public override string PageOptionID
        {
            get { return "fileArticles"; }
        }

        /// <summary>
        /// The list's rows: the file list reads them by this name from a page of this type, so it
        /// shows what the edit window left in the session.
        /// </summary>
        public IEnumerable<cArticleEntity> ArticleEntitiesListValues
        {
            get
            {
                // A missing or lost session entry gives an empty array, so the list renders with
                // no rows instead of failing on null.
                cArticleEntities articleEntities = Session[SESSION_NAME_ARTICLE_ENTITIES] as cArticleEntities;
                return articleEntities != null ? (IEnumerable<cArticleEntity>)articleEntities.List.Values : new cArticleEntity[0];
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // With a lost session the base page handles the request, so the command handler, the
            // type and the session copy are left as they are.
            if (SessionLost) return;

            // Hooked on every request during Init, so the handler is attached before the list
            // raises the command of a postback.
            wucFileList1.OnCommand += wucFileList1_ControlCommand;
            // A missing parameter gives Convert.ToByte(null), which is 0. A non-numeric value or
            // one outside 0 to 255 throws.
            articleEntityType = (eArticleEntityType)Convert.ToByte(Request.QueryString["ArticleEntityType"]);

            // Loads only when the session holds no copy, so postbacks and returns from the edit
            // window keep the edits made so far.
            if (Session[SESSION_NAME_ARTICLE_ENTITIES] == null)
            {
                LoadArticleEntities();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (SessionLost) return;

            // Cleared on each load, so a message shows only on the request that set it.
            wucMessagePanel1.ClearMessage();
            // Columns and list set-up happen on the first request only. The filter given to
            // InitList keeps rows whose Deleted is false and whose type is this page's kind or
            // both kinds, so a row marked deleted drops out at the next refresh.
            if (!IsPostBack)
            {
                // Passed where the code and name columns get true, for the preferred flag through
                // the last purchase date column, so a customer list gets false there.
                bool supplier = articleEntityType == eArticleEntityType.Supplier;

                // Hidden key column holding the list ID given by cArticleEntities.Add, which
                // Select and Delete receive back as ItemID.
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("EntityCode", Resource.GetString("ArticleEntityCodeHeader"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(int), true);
                wucFileList1.AddField("EntityName", Resource.GetString("ArticleEntityNameHeader"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("IsPreferedEntity", Resource.GetString("ArticleEntityIsPreferedEntityHeader"), false, new Unit(60, UnitType.Pixel), HorizontalAlign.Center, "", "", supplier, typeof(bool));
                wucFileList1.AddField("EntityArticleCode", Resource.GetString("ArticleEntityArticleCodeHeader"), true, new Unit(90, UnitType.Pixel), HorizontalAlign.Left, "", "", supplier, typeof(string), supplier);
                wucFileList1.AddField("CurrencyCode", Resource.GetString("ArticleEntityCurrencyCodeHeader"), false, new Unit(50, UnitType.Pixel), HorizontalAlign.Center, "", "", supplier, typeof(string));
                wucFileList1.AddField("GroupPrice", Resource.GetString("ArticleEntityGroupPriceHeader"), false, new Unit(40, UnitType.Pixel), HorizontalAlign.Center, "", "", supplier, typeof(string));
                wucFileList1.AddField("PurchaseUnitCode", Resource.GetString("ArticleEntityPurchaseUnitCodeHeader"), false, new Unit(50, UnitType.Pixel), HorizontalAlign.Center, "", "", supplier, typeof(string));
                wucFileList1.AddField("FormatedGrossCostPrice", Resource.GetString("ArticleEntityGrossCostPriceHeader"), false, new Unit(80, UnitType.Pixel), HorizontalAlign.Right, "", "", supplier, typeof(string));
                wucFileList1.AddField("FormatedNetCostPrice", Resource.GetString("ArticleEntityNetCostPriceHeader"), false, new Unit(80, UnitType.Pixel), HorizontalAlign.Right, "", "", supplier, typeof(string));
                // The culture's short date pattern goes into the format string, so for a pattern
                // of dd/MM/yyyy the column format is {0:dd/MM/yyyy}.
                wucFileList1.AddField("DateLastPurchase", Resource.GetString("ArticleEntityDateLastPurchaseHeader"), true, new Unit(80, UnitType.Pixel), HorizontalAlign.Center, "{0:" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", supplier, typeof(DateTime));
                // An ASPX page runs as a generated class derived from this code-behind class, so
                // BaseType names this class, on which the file list looks up
                // ArticleEntitiesListValues.
                wucFileList1.strContextTypeName = GetType().BaseType.FullName;

                // Insert and delete only change the session copy, so both follow the edit right.
                wucFileList1.InitList("ArticleEntitiesListValues", "EntityName", "ID", false, PageOptionAccess.CanEdit, true, null, wucFileList1.iPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanEdit, true,
                    string.Format("!Deleted && (ArticleEntityType == {0} || ArticleEntityType == {1})", (byte)articleEntityType, (byte)eArticleEntityType.CustomerAndSupplier));
            }
        }

        /// <summary>
        /// Reads the relationships of the article being edited or cloned, with their prices, into
        /// the session copy. A clone's prices get no stored ID, so the article edit page saves them
        /// for the new article.
        /// </summary>
        private void LoadArticleEntities()
        {
            // Stays empty when no article ID is given, so a new article starts with no
            // relationships.
            cArticleEntities articleEntities = new cArticleEntities();

            if (PageOperationID.HasValue)
            {
                // Used only for each entity's status color.
                BFEntity bfEntity = new BFEntity(CompanyDatabase, generalConfiguration);
                // Reads every stored relationship of the article whatever its type; the list
                // filter, not this load, picks the kind shown.
                foreach (DorneTia.ArticleEntity stored in CompanyDatabase.ArticleEntities.Where(ae => ae.ArticleID == PageOperationID.Value).ToList())
                {
                    DorneTia.Entity entity = stored.Entity;
                    cArticleEntity articleEntity = new cArticleEntity
                    {
                        OriginalID = stored.ID,
                        EntityID = stored.EntityID,
                        EntityCode = entity.Code,
                        EntityName = entity.Name,
                        EntityIconColor = bfEntity.GetEntityStatusColor(entity),
                        ArticleEntityType = stored.Type,
                        IsPreferedEntity = stored.IsPreferedEntity,
                        EntityArticleCode = stored.EntityArticleCode,
                        CurrencyID = stored.CurrencyID,
                        CurrencyCode = stored.Currency != null ? stored.Currency.CurrencyCode : null,
                        GroupPrice = stored.GroupPrice,
                        PurchaseUnitID = stored.PurchaseUnitID,
                        TradeAgreementStartDate = stored.TradeAgreementStartDate,
                        TradeAgreementEndDate = stored.TradeAgreementEndDate,
                        SellTradeAgreementUnitID = stored.SellTradeAgreementUnitID,
                        SellTradeAgreementStartDate = stored.SellTradeAgreementStartDate,
                        SellTradeAgreementEndDate = stored.SellTradeAgreementEndDate,
                        TradeAgreement1LowerBound = stored.TradeAgreement1LowerBound,
                        TradeAgreement1UpperBound = stored.TradeAgreement1UpperBound,
                        TradeAgreement1Discount1 = stored.TradeAgreement1Discount1,
                        TradeAgreement1Discount2 = stored.TradeAgreement1Discount2,
                        TradeAgreement2LowerBound = stored.TradeAgreement2LowerBound,
                        TradeAgreement2UpperBound = stored.TradeAgreement2UpperBound,
                        TradeAgreement2Discount1 = stored.TradeAgreement2Discount1,
                        TradeAgreement2Discount2 = stored.TradeAgreement2Discount2,
                        TradeAgreement3LowerBound = stored.TradeAgreement3LowerBound,
                        TradeAgreement3UpperBound = stored.TradeAgreement3UpperBound,
                        TradeAgreement3Discount1 = stored.TradeAgreement3Discount1,
                        TradeAgreement3Discount2 = stored.TradeAgreement3Discount2,
                        TradeAgreement4LowerBound = stored.TradeAgreement4LowerBound,
                        TradeAgreement4UpperBound = stored.TradeAgreement4UpperBound,
                        TradeAgreement4Discount1 = stored.TradeAgreement4Discount1,
                        TradeAgreement4Discount2 = stored.TradeAgreement4Discount2,
                        TradeAgreement5LowerBound = stored.TradeAgreement5LowerBound,
                        TradeAgreement5UpperBound = stored.TradeAgreement5UpperBound,
                        TradeAgreement5Discount1 = stored.TradeAgreement5Discount1,
                        TradeAgreement5Discount2 = stored.TradeAgreement5Discount2,
                        SellTradeAgreement1LowerBound = stored.SellTradeAgreement1LowerBound,
                        SellTradeAgreement1UpperBound = stored.SellTradeAgreement1UpperBound,
                        SellTradeAgreement1Discount1 = stored.SellTradeAgreement1Discount1,
                        SellTradeAgreement1Discount2 = stored.SellTradeAgreement1Discount2,
                        SellTradeAgreement2LowerBound = stored.SellTradeAgreement2LowerBound,
                        SellTradeAgreement2UpperBound = stored.SellTradeAgreement2UpperBound,
                        SellTradeAgreement2Discount1 = stored.SellTradeAgreement2Discount1,
                        SellTradeAgreement2Discount2 = stored.SellTradeAgreement2Discount2,
                        SellTradeAgreement3LowerBound = stored.SellTradeAgreement3LowerBound,
                        SellTradeAgreement3UpperBound = stored.SellTradeAgreement3UpperBound,
                        SellTradeAgreement3Discount1 = stored.SellTradeAgreement3Discount1,
                        SellTradeAgreement3Discount2 = stored.SellTradeAgreement3Discount2,
                        SellTradeAgreement4LowerBound = stored.SellTradeAgreement4LowerBound,
                        SellTradeAgreement4UpperBound = stored.SellTradeAgreement4UpperBound,
                        SellTradeAgreement4Discount1 = stored.SellTradeAgreement4Discount1,
                        SellTradeAgreement4Discount2 = stored.SellTradeAgreement4Discount2,
                        SellTradeAgreement5LowerBound = stored.SellTradeAgreement5LowerBound,
                        SellTradeAgreement5UpperBound = stored.SellTradeAgreement5UpperBound,
                        SellTradeAgreement5Discount1 = stored.SellTradeAgreement5Discount1,
                        SellTradeAgreement5Discount2 = stored.SellTradeAgreement5Discount2
                    };

                    // Unit1 is the purchase unit, Unit the sell trade agreement unit.
                    if (stored.Unit1 != null)
                    {
                        articleEntity.PurchaseUnitCode = stored.Unit1.UnitCode;
                        articleEntity.PurchaseUnitDesignation = stored.Unit1.Designation;
                    }
                    if (stored.Unit != null)
                    {
                        articleEntity.SellTradeAgreementUnitCode = stored.Unit.UnitCode;
                        articleEntity.SellTradeAgreementUnitDesignation = stored.Unit.Designation;
                    }

                    // Prices are filed by currency ID and then by price group, and the inner
                    // dictionary is created for the first price of each currency. Two prices with
                    // the same currency and group leave only the later one.
                    foreach (DorneTia.ArticleEntityPrice price in stored.ArticleEntityPrices)
                    {
                        Dictionary<string, cArticleEntityPrice> groupPrices;
                        if (!articleEntity.dicPrices.TryGetValue(price.CurrencyID, out groupPrices))
                        {
                            groupPrices = new Dictionary<string, cArticleEntityPrice>();
                            articleEntity.dicPrices.Add(price.CurrencyID, groupPrices);
                        }
                        // Only an Edit operation keeps the stored price ID, and any other
                        // operation with an ID gives 0. Null sales price bounds are stored as 0.
                        groupPrices[price.GroupPrice] = new cArticleEntityPrice
                        {
                            ID = PageOperation == ePageOperation.Edit ? price.ID : 0,
                            CurrencyID = price.CurrencyID,
                            GroupPrice = price.GroupPrice,
                            GrossCostPrice = price.GrossCostPrice,
                            NetCostPrice = price.NetCostPrice,
                            DateLastPurchase = price.DateLastPurchase,
                            DateLastPriceUpdate = price.DateLastPriceUpdate,
                            TradeAgreementFromGrossCostPrice = price.TradeAgreementFromGrossCostPrice,
                            TradeAgreementToGrossCostPrice = price.TradeAgreementToGrossCostPrice,
                            TradeAgreementFromSalesPriceWithoutTaxesFees = price.TradeAgreementFromSalesPriceWithoutTaxesFees ?? 0,
                            TradeAgreementToSalesPriceWithoutTaxesFees = price.TradeAgreementToSalesPriceWithoutTaxesFees ?? 0,
                            TradeAgreementFromSalesPriceWithTaxesFees = price.TradeAgreementFromSalesPriceWithTaxesFees ?? 0,
                            TradeAgreementToSalesPriceWithTaxesFees = price.TradeAgreementToSalesPriceWithTaxesFees ?? 0
                        };
                    }

                    // The list shows the cost prices of the relationship's currency and group in
                    // its purchase unit, as the edit window leaves them.
                    Dictionary<string, cArticleEntityPrice> currencyPrices;
                    cArticleEntityPrice currentPrice;
                    // The currency, the group and a matching price must all be present; otherwise
                    // DateLastPurchase and both formatted prices stay null and those cells are
                    // empty.
                    if (stored.CurrencyID.HasValue && stored.GroupPrice != null && articleEntity.dicPrices.TryGetValue(stored.CurrencyID.Value, out currencyPrices) && currencyPrices.TryGetValue(stored.GroupPrice, out currentPrice))
                    {
                        articleEntity.DateLastPurchase = currentPrice.DateLastPurchase;
                        // The formatted prices also need the purchase unit and the currency;
                        // without them only the date is set.
                        if (stored.Unit1 != null && stored.Currency != null)
                        {
                            // A gross cost price of 2.5 and a purchase unit AbsoluteValue of 12
                            // give 30, written with the format Global.GetValueStringFormat returns
                            // for the currency's ArticleDecimals.
                            articleEntity.FormatedGrossCostPrice = (currentPrice.GrossCostPrice * (decimal)stored.Unit1.AbsoluteValue).ToString(Global.GetValueStringFormat(stored.Currency.ArticleDecimals));
                            articleEntity.FormatedNetCostPrice = (currentPrice.NetCostPrice * (decimal)stored.Unit1.AbsoluteValue).ToString(Global.GetValueStringFormat(stored.Currency.ArticleDecimals));
                        }
                    }

                    // Add gives IDs 1, 2, 3 and so on in load order and sets Status to Inserted,
                    // which is why the status is reset just after.
                    articleEntities.Add(articleEntity);
                    // Read from the database, the relationship is not new.
                    articleEntity.Status = eObjectStatus.Unchanged;
                }
            }

            // Stored even when empty, so OnInit does not load again on the following requests.
            Session[SESSION_NAME_ARTICLE_ENTITIES] = articleEntities;
        }

        /// <summary>
        /// Handles the list's commands and returns true for every command, known or not.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            bool supplier = articleEntityType == eArticleEntityType.Supplier;
            // The relationship window takes the article (0 while it is not stored), its type, unit
            // type and default unit, and the kind of relationship, as the article edit page gave
            // them to this list.
            string parameters = string.Format("ArticleID={0}&ArticleType={1}&UnitTypeID={2}&UnitID={3}&ArticleEntityType={4}",
                PageOperation == ePageOperation.Edit ? PageOperationID.Value : 0, Request.QueryString["ArticleType"], Request.QueryString["UnitTypeID"], Request.QueryString["UnitID"], (byte)articleEntityType);

            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // ItemID is the list ID from the hidden column, not the stored row's
                    // OriginalID. The window opens 600 by 400, with the supplier or customer
                    // title.
                    Window.Open("ArticleEntityEdit", supplier ? "|ArticleSupplierEditTitle" : "|ArticleCustomerEditTitle", string.Format("{0}ArticleEntityEdit.aspx?id={1}&{2}", CurrentSession.Path.HTTP.MFiles, ItemID, parameters), 600, 400);
                    break;
                case wucFileList.eCommandType.Insert:
                    // Same window and parameters, but with no id.
                    Window.Open("ArticleEntityEdit", supplier ? "|ArticleSupplierInsertTitle" : "|ArticleCustomerInsertTitle", string.Format("{0}ArticleEntityEdit.aspx?{1}", CurrentSession.Path.HTTP.MFiles, parameters), 600, 400);
                    break;
                case wucFileList.eCommandType.Delete:
                    // ItemID is converted to int here, so a non-numeric value throws.
                    RemoveArticleEntity(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    // Any other command only clears the message panel.
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Takes the relationship of this list's type away in the session copy: one of both kinds
        /// stays as the other kind, any other is marked deleted for the article edit page to remove.
        /// </summary>
        private void RemoveArticleEntity(int ID)
        {
            // GetFromID gives null for an unknown ID; then nothing changes, but the list is still
            // refreshed.
            cArticleEntity articleEntity = ((cArticleEntities)Session[SESSION_NAME_ARTICLE_ENTITIES]).GetFromID(ID);
            if (articleEntity != null)
            {
                if (articleEntity.ArticleEntityType == (byte)eArticleEntityType.CustomerAndSupplier)
                {
                    // Removed from a supplier list, a both-kinds relationship becomes Customer;
                    // removed from a customer list, it becomes Supplier.
                    articleEntity.ArticleEntityType = (byte)(articleEntityType == eArticleEntityType.Supplier ? eArticleEntityType.Customer : eArticleEntityType.Supplier);
                    // The preferred flag is a supplier-only column, so it is cleared when the
                    // supplier side goes. Removing the customer side keeps it.
                    if (articleEntityType == eArticleEntityType.Supplier) articleEntity.IsPreferedEntity = false;
                    articleEntity.Status = eObjectStatus.Updated;
                }
                else
                {
                    articleEntity.Status = eObjectStatus.Deleted;
                }
            }
            // Rebinds from the session copy, so a row now marked deleted or of the other kind
            // leaves the list at once.
            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// The prices of a relationship for one currency and price group. ID is the stored row's
        /// ID, 0 when there is none.
        /// </summary>
        public class cArticleEntityPrice
        {
            public int ID;
            public int CurrencyID;
            public string GroupPrice;
            public decimal GrossCostPrice;
            public decimal NetCostPrice;
            public DateTime? DateLastPurchase;
            public DateTime? DateLastPriceUpdate;
            /// <summary>
            /// These four and the four sales price bounds below hold 0 where the load found no
            /// stored value.
            /// </summary>
            public decimal TradeAgreementFromGrossCostPrice;
            public decimal TradeAgreementToGrossCostPrice;
            public decimal TradeAgreementFromSalesPriceWithoutTaxesFees;
            public decimal TradeAgreementToSalesPriceWithoutTaxesFees;
            public decimal TradeAgreementFromSalesPriceWithTaxesFees;
            public decimal TradeAgreementToSalesPriceWithTaxesFees;
        }

        /// <summary>
        /// One relationship of the article with a supplier or customer (ArticleEntityType). ID is
        /// the key in the list, OriginalID the stored row's ID, 0 for a new relationship. The
        /// prices are kept by currency ID and then by price group.
        /// </summary>
        public class cArticleEntity
        {
            public int ID;
            public int OriginalID;
            public int EntityID;
            public int EntityCode;
            public string EntityName;
            /// <summary>
            /// Set on load from BFEntity.GetEntityStatusColor for the entity.
            /// </summary>
            public eEntityIconColor EntityIconColor;
            /// <summary>
            /// Byte value of eArticleEntityType, compared against the enum cast to byte here and in
            /// the list filter.
            /// </summary>
            public byte ArticleEntityType;
            public bool IsPreferedEntity;
            public string EntityArticleCode;
            public int? CurrencyID;
            public string CurrencyCode;
            public string GroupPrice;
            public int? PurchaseUnitID;
            public string PurchaseUnitCode;
            public string PurchaseUnitDesignation;
            /// <summary>
            /// Text already formatted for the list and scaled to the purchase unit; null when no
            /// price matches the relationship's currency and group.
            /// </summary>
            public string FormatedGrossCostPrice;
            public string FormatedNetCostPrice;
            public DateTime? DateLastPurchase;
            public DateTime? TradeAgreementStartDate;
            public DateTime? TradeAgreementEndDate;
            public int? SellTradeAgreementUnitID;
            public string SellTradeAgreementUnitCode;
            public string SellTradeAgreementUnitDesignation;
            public DateTime? SellTradeAgreementStartDate;
            public DateTime? SellTradeAgreementEndDate;
            public double? TradeAgreement1LowerBound;
            public double? TradeAgreement1UpperBound;
            public float? TradeAgreement1Discount1;
            public float? TradeAgreement1Discount2;
            public double? TradeAgreement2LowerBound;
            public double? TradeAgreement2UpperBound;
            public float? TradeAgreement2Discount1;
            public float? TradeAgreement2Discount2;
            public double? TradeAgreement3LowerBound;
            public double? TradeAgreement3UpperBound;
            public float? TradeAgreement3Discount1;
            public float? TradeAgreement3Discount2;
            public double? TradeAgreement4LowerBound;
            public double? TradeAgreement4UpperBound;
            public float? TradeAgreement4Discount1;
            public float? TradeAgreement4Discount2;
            public double? TradeAgreement5LowerBound;
            public double? TradeAgreement5UpperBound;
            public float? TradeAgreement5Discount1;
            public float? TradeAgreement5Discount2;
            public double? SellTradeAgreement1LowerBound;
            public double? SellTradeAgreement1UpperBound;
            public float? SellTradeAgreement1Discount1;
            public float? SellTradeAgreement1Discount2;
            public double? SellTradeAgreement2LowerBound;
            public double? SellTradeAgreement2UpperBound;
            public float? SellTradeAgreement2Discount1;
            public float? SellTradeAgreement2Discount2;
            public double? SellTradeAgreement3LowerBound;
            public double? SellTradeAgreement3UpperBound;
            public float? SellTradeAgreement3Discount1;
            public float? SellTradeAgreement3Discount2;
            public double? SellTradeAgreement4LowerBound;
            public double? SellTradeAgreement4UpperBound;
            public float? SellTradeAgreement4Discount1;
            public float? SellTradeAgreement4Discount2;
            public double? SellTradeAgreement5LowerBound;
            public double? SellTradeAgreement5UpperBound;
            public float? SellTradeAgreement5Discount1;
            public float? SellTradeAgreement5Discount2;
            /// <summary>
            /// Read through Deleted by the list filter and the lookups. Add sets Inserted, the load
            /// resets it to Unchanged, and RemoveArticleEntity sets Updated or Deleted.
            /// </summary>
            public eObjectStatus Status;
            /// <summary>
            /// Maps currency ID to price group to price. The relationship's own CurrencyID and
            /// GroupPrice pick the price the list shows.
            /// </summary>
            public Dictionary<int, Dictionary<string, cArticleEntityPrice>> dicPrices = new Dictionary<int, Dictionary<string, cArticleEntityPrice>>();

            /// <summary>
            /// Named in the list's filter string as !Deleted, so renaming it changes which rows
            /// show.
            /// </summary>
            public bool Deleted
            {
                get { return Status == eObjectStatus.Deleted; }
            }

            /// <summary>
            /// A relationship of both kinds counts as a supplier and as a customer one.
            /// </summary>
            public bool IsOfType(eArticleEntityType type)
            {
                // For an entry of both kinds, IsOfType(Supplier) and IsOfType(Customer) are both
                // true; a Customer entry gives false for Supplier.
                return ArticleEntityType == (byte)type || ArticleEntityType == (byte)eArticleEntityType.CustomerAndSupplier;
            }
        }

        /// <summary>
        /// The relationships of the article, keyed by ID. New relationships take the next ID after
        /// the highest one in the list.
        /// </summary>
        public class cArticleEntities
        {
            /// <summary>
            /// Keyed by the list ID that Add gives each entry.
            /// </summary>
            public Dictionary<int, cArticleEntity> List = new Dictionary<int, cArticleEntity>();
            /// <summary>
            /// Highest ID given so far; Add never hands out a value at or below it.
            /// </summary>
            public int LastID;

            /// <summary>
            /// Adds a new relationship, marked as inserted, and returns its ID.
            /// </summary>
            public int Add(cArticleEntity articleEntity)
            {
                // With keys 1, 2 and 5 and LastID 3, the new ID is Math.Max(3, 5) + 1 = 6. An
                // empty list with LastID 0 gives 1.
                LastID = Math.Max(LastID, List.Keys.DefaultIfEmpty(0).Max()) + 1;
                articleEntity.ID = LastID;
                // Callers adding entries that are already stored must reset Status afterwards, as
                // LoadArticleEntities does.
                articleEntity.Status = eObjectStatus.Inserted;
                // The new ID is above every existing key, so Dictionary.Add cannot meet a
                // duplicate key here.
                List.Add(LastID, articleEntity);
                return LastID;
            }

            public cArticleEntity GetFromID(int ID)
            {
                cArticleEntity articleEntity;
                // TryGetValue leaves null when the ID is absent, which the method returns.
                List.TryGetValue(ID, out articleEntity);
                return articleEntity;
            }

            /// <summary>
            /// The live relationship of the given kind with the entity of that code, or null.
            /// </summary>
            public cArticleEntity GetFromEntityCode(eArticleEntityType type, int EntityCode)
            {
                // Entries marked deleted are skipped, so a removed relationship with the same
                // entity code is not a match.
                return List.Values.FirstOrDefault(ae => !ae.Deleted && ae.IsOfType(type) && ae.EntityCode == EntityCode);
            }

            /// <summary>
            /// The live relationship of the given kind whose entity article code is the given one,
            /// compared without case, or null.
            /// </summary>
            public cArticleEntity GetFromArticleCode(eArticleEntityType type, string ArticleCode)
            {
                // OrdinalIgnoreCase makes ab-1 match AB-1, and two null codes count as equal.
                return List.Values.FirstOrDefault(ae => !ae.Deleted && ae.IsOfType(type) && string.Equals(ae.EntityArticleCode, ArticleCode, StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}
