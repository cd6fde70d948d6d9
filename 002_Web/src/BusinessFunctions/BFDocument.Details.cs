using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Web.MTransactions;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Document details: building them from articles, saving them with their taxes, batches,
    /// serial numbers and components, and the stock they move.
    /// </summary>
    public partial class BFDocument
    {
        /// <summary>
        /// Values that replace the ones SetDocumentDetailWithArticleInformation would take from the
        /// article; a null field keeps the article's value.
        /// </summary>
        public class cSetDocumentDetailOverwriteInformation
        {
            public int UserAccountID;
            public string TypedArticleCode;
            public string Designation;
            public string ShortDesignation;
            public string Remarks;
            /// <summary>
            /// Stock sign of the line ("+", "-" or "="); when null, the header's sign is used for
            /// stock-controlled, non-descriptive articles and "=" (no movement) otherwise.
            /// </summary>
            public string StockTransactionType;
            public ArticleMatrix ArticleMatrix;
            public ArticleIssueNumber ArticleIssueNumber;
            public int? UnitID;
            public double? UnitAbsoluteValue;
            public ePriceType? PriceType;
            /// <summary>
            /// Setting either price makes both explicit: the one left null becomes 0 and no price
            /// is looked up for the article.
            /// </summary>
            public decimal? UnitaryPriceWithoutTaxesBeforeDiscounts;
            public decimal? UnitaryPriceWithTaxesBeforeDiscounts;
            /// <summary>
            /// Setting either discount makes both explicit, the null one becoming 0, and the
            /// entity's discounts are then not read.
            /// </summary>
            public double? DiscountPercentage1;
            public double? DiscountPercentage2;
            public int? PromotionID;
            /// <summary>
            /// Any non-null value, None included, turns off the promotion lookup; PromotionID and
            /// this type are then copied to the detail as given.
            /// </summary>
            public ePromotionType? PromotionType;
            public double? Quantity;
            public double? QuantityX;
            public double? QuantityY;
            public double? QuantityZ;
            /// <summary>
            /// When null, it takes the detail's final Quantity; a Take X Pay Y promotion found by
            /// the lookup can change it afterwards.
            /// </summary>
            public double? QuantityForTotal;
            public bool? IsTare;
            public bool? IsDescriptive;
            public int? TaxExemptionReasonID;
            public int? EntityID;
            /// <summary>
            /// When given, these replace the article's sales or purchase taxes entirely rather than
            /// adding to them.
            /// </summary>
            public List<cEditingDocumentDetailTax> Taxes;
            public List<cEditingDocumentDetailBatch> DocumentDetailBatches;
            public List<DocumentDetailSerialNumber> DocumentDetailSerialNumbers;
            /// <summary>
            /// When given, the article's composition is not loaded, even for a composed article
            /// with no components yet.
            /// </summary>
            public List<cEditingDocumentDetailComponent> DocumentDetailCompositions;
            public List<cEditingMWISaleRelation> MWISaleRelations;
        }

        /// <summary>
        /// Result of RemoveDocumentDetail: each of its exits sets Code (not found, document not
        /// found, negative stock, exception or success), and DocumentDetailID echoes the requested
        /// ID so a caller removing several lines can match results to lines.
        /// </summary>
        public class cDocumentDetailRemoveResult
        {
            public eDocumentDetailRemoveResultCode Code = eDocumentDetailRemoveResultCode.NotDefined;
            public int DocumentDetailID;
        }

        #region Building a detail

        /// <summary>
        /// The price type a detail takes: the one asked for, else the document's, else the
        /// entity's, else the document type's when the document says so, else sales price 1.
        /// </summary>
        private ePriceType GetDetailPriceType(DocumentHeader DocumentHeader, ePriceType? PriceType)
        {
            // The price type passed in wins; otherwise the byte stored on the header is used, and
            // it may still be one of the deferring values handled below.
            ePriceType priceType = PriceType ?? (ePriceType)DocumentHeader.PriceType;
            int? entityID = DocumentHeader.EntityID;
            // Default defers to the entity; with no entity, or an entity ID that finds no row, the
            // value stays Default and ends as SalesPrice1 in the final step.
            if (priceType == ePriceType.Default && entityID.HasValue)
            {
                Entity entity = CompanyDatabase.Entities.SingleOrDefault(e => e.ID == entityID);
                if (entity != null)
                    priceType = (ePriceType)entity.PriceType;
            }
            // Checked after the entity step, so an entity whose own price type is
            // DefinedOnDocumentType also resolves to the document type's price type. Example:
            // header Default, entity DefinedOnDocumentType, document type SalesPrice3 gives
            // SalesPrice3.
            if (priceType == ePriceType.DefinedOnDocumentType)
                priceType = (ePriceType)GetDocumentTypeFromID(DocumentHeader.DocumentTypeID).PriceType;
            // The document type can itself hold Default or DefinedOnDocumentType; this fallback
            // makes sure the result is always a concrete price type.
            if (priceType == ePriceType.Default || priceType == ePriceType.DefinedOnDocumentType)
                priceType = ePriceType.SalesPrice1;
            return priceType;
        }

        /// <summary>
        /// Unit price of an article in the document's currency, for the price type; cost prices
        /// are without taxes.
        /// </summary>
        private decimal GetArticleUnitaryPrice(BFArticle bfArticle, int ArticleID, ArticleMatrix ArticleMatrix, int CurrencyID, ePriceType PriceType, bool TaxesIncluded)
        {
            // The matrix's price group picks the price row; without a matrix or with an empty
            // group the group "A" is used.
            string groupPrice = ArticleMatrix != null && !string.IsNullOrEmpty(ArticleMatrix.PriceGroup) ? ArticleMatrix.PriceGroup : "A";
            switch (PriceType)
            {
                // Cost price types read the cost fields of the article's price row and ignore
                // TaxesIncluded; a missing price row gives a price of 0.
                case ePriceType.AverageCost:
                case ePriceType.NetCost:
                case ePriceType.GrossCost:
                    ArticlePrice articlePrice = bfArticle.GetArticlePriceInfo(ArticleID, CurrencyID, groupPrice);
                    if (articlePrice == null)
                        return 0;
                    return PriceType == ePriceType.AverageCost ? articlePrice.AverageCostPrice : PriceType == ePriceType.NetCost ? articlePrice.NetCostPrice : articlePrice.GrossCostPrice;
                default:
                    // Sales price types are resolved by BFArticle, which gets the TaxesIncluded
                    // flag so it can return the price with or without taxes.
                    return bfArticle.GetArticlePriceInfo(ArticleID, CurrencyID, groupPrice, PriceType, TaxesIncluded);
            }
        }

        /// <summary>
        /// Fills an editing detail from an article for a document: designation, unit, price for
        /// the document's price type, the sales or purchase taxes of the article, discounts and
        /// stock sign, with the given values taking precedence; the totals are then calculated.
        /// </summary>
        public void SetDocumentDetailWithArticleInformation(CertificationTools.eCertificationCountry certificationCountry, ref DocumentHeader DocumentHeader, Currency DocumentCurrency, ref cEditingDocumentDetail EditingDocumentDetail, Article Article, cSetDocumentDetailOverwriteInformation Overwrite)
        {
            // A null argument means no overrides: every value comes from the article, the header
            // or the detail as it already is.
            if (Overwrite == null)
                Overwrite = new cSetDocumentDetailOverwriteInformation();

            // One BFArticle instance serves the tax, price and promotion lookups below.
            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
            DocumentType documentType = GetDocumentTypeFromID(DocumentHeader.DocumentTypeID);
            eEntityType entityType = (eEntityType)DocumentHeader.EntityType;
            // A supplier document counts as a purchase: the purchase unit and purchase taxes are
            // used and no promotion is looked up.
            bool isPurchase = entityType == eEntityType.Supplier;

            // An existing editing detail is filled in place, so fields this method doesn't set
            // (ID, SortOrder, relations) keep their values; the result goes back to the caller
            // through the ref parameter at the end.
            cEditingDocumentDetail detail = EditingDocumentDetail ?? new cEditingDocumentDetail();
            detail.ArticleID = Article.ID;
            detail.Article = Article;
            detail.TypedArticleCode = Overwrite.TypedArticleCode ?? Article.ArticleCode;
            detail.Designation = Overwrite.Designation ?? Article.Designation;
            // Matrix and issue number come only from the overrides, so refilling a detail without
            // them clears the ones it had.
            detail.ArticleMatrix = Overwrite.ArticleMatrix;
            detail.ArticleMatrixID = Overwrite.ArticleMatrix?.ID;
            detail.ArticleIssueNumber = Overwrite.ArticleIssueNumber;
            detail.ArticleIssueNumberID = Overwrite.ArticleIssueNumber?.ID;
            detail.ProductionType = (eArticleProductionType)Article.ProductionType;
            // Taken from the overrides or kept as it was; a descriptive detail below gets stock
            // sign "=" and no price lookup, promotion, entity discounts or recalculation.
            detail.IsDescriptive = Overwrite.IsDescriptive ?? detail.IsDescriptive;
            detail.Remarks = Overwrite.Remarks ?? detail.Remarks ?? "";
            // Example: an article with stock control on a header with "-" gives "-"; the same
            // article on a descriptive line, or an article without stock control, gives "=".
            detail.StockTransactionType = Overwrite.StockTransactionType ?? (Article.ShouldDoStockControl != 0 && !detail.IsDescriptive ? DocumentHeader.StockTransactionType : "=");
            detail.EntityID = Overwrite.EntityID ?? detail.EntityID;
            // Exemption reason by precedence: override, the detail's current value, then the
            // article's.
            detail.TaxExemptionReasonID = Overwrite.TaxExemptionReasonID ?? detail.TaxExemptionReasonID ?? Article.TaxExemptionReasonID;
            // A warehouse already set on the detail is kept; only an empty one takes the header's
            // source warehouse.
            detail.SourceWarehouseID = detail.SourceWarehouseID ?? DocumentHeader.SourceWarehouseID;

            // Purchases use the article's purchase unit and sales its sell unit, unless a unit is
            // given.
            int unitID = Overwrite.UnitID ?? (isPurchase ? Article.PurchaseUnitID : Article.SellUnitID);
            Unit unit = CompanyDatabase.Units.SingleOrDefault(u => u.ID == unitID);
            detail.UnitID = unitID;
            detail.Unit = unit;
            // UnitAbsoluteValue is how many base units one unit holds; it scales the price below
            // and the stock quantities in GetStockMovements. A unit that isn't found counts as 1.
            detail.UnitAbsoluteValue = Overwrite.UnitAbsoluteValue ?? unit?.AbsoluteValue ?? 1;

            // A zero quantity becomes 1, so a new detail starts at one unit; nonzero values,
            // negative ones included, are kept unless overridden.
            detail.QuantityX = Overwrite.QuantityX ?? (detail.QuantityX == 0 ? 1 : detail.QuantityX);
            detail.QuantityY = Overwrite.QuantityY ?? (detail.QuantityY == 0 ? 1 : detail.QuantityY);
            detail.QuantityZ = Overwrite.QuantityZ ?? (detail.QuantityZ == 0 ? 1 : detail.QuantityZ);
            detail.Quantity = Overwrite.Quantity ?? (detail.Quantity == 0 ? 1 : detail.Quantity);
            // Uses Quantity after the zero-to-one step above, so refilling a detail resets
            // QuantityForTotal to Quantity unless it is overridden.
            detail.QuantityForTotal = Overwrite.QuantityForTotal ?? detail.Quantity;
            detail.IsTare = Overwrite.IsTare ?? detail.IsTare;

            ePriceType priceType = GetDetailPriceType(DocumentHeader, Overwrite.PriceType);
            detail.PriceType = (byte)priceType;

            DateTime taxDate = DocumentHeader.DocumentDate;
            // Taxes valid on the document date, from the purchase or sales side of the article
            // according to the entity type.
            detail.DocumentDetailTaxFees = Overwrite.Taxes ?? bfArticle.GetArticleTaxes(Article.ID, isPurchase ? eTaxAppliesTo.PurchasesOnly : eTaxAppliesTo.SalesOnly, null, taxDate);

            // Both price fields are set from the overrides, the missing one as 0;
            // RecalculateDocumentDetailValues then works out the totals from them.
            if (Overwrite.UnitaryPriceWithoutTaxesBeforeDiscounts.HasValue || Overwrite.UnitaryPriceWithTaxesBeforeDiscounts.HasValue)
            {
                detail.UnitaryPriceWithoutTaxesBeforeDiscounts = Overwrite.UnitaryPriceWithoutTaxesBeforeDiscounts ?? 0;
                detail.UnitaryPriceWithTaxesBeforeDiscounts = Overwrite.UnitaryPriceWithTaxesBeforeDiscounts ?? 0;
            }
            else if (!detail.IsDescriptive)
            {
                // The price per base unit is scaled to the detail's unit. Example: 2.50 per base
                // unit with a unit of 12 gives 30.00. Only the field that matches PricesIncludeTax
                // is written; the other keeps its previous value.
                decimal price = GetArticleUnitaryPrice(bfArticle, Article.ID, detail.ArticleMatrix, DocumentHeader.DocumentCurrencyID, priceType, DocumentHeader.PricesIncludeTax) * (decimal)detail.UnitAbsoluteValue;
                if (DocumentHeader.PricesIncludeTax)
                    detail.UnitaryPriceWithTaxesBeforeDiscounts = price;
                else
                    detail.UnitaryPriceWithoutTaxesBeforeDiscounts = price;
            }

            // The article's current promotion is looked up only for sales, non-descriptive details
            // with no promotion type given. Otherwise the given promotion is copied, which resets
            // a previous promotion to None when none is given.
            if (!isPurchase && Overwrite.PromotionType == null && !detail.IsDescriptive)
            {
                // The promotion can depend on the document date, the terminal and the table, as
                // read from the header.
                Promotion promotion = bfArticle.GetPromotionInfo(Article.ID, DocumentHeader.DocumentDate, DocumentHeader.TerminalConfigurationID, DocumentHeader.TableNumber);
                if (promotion != null)
                    ApplyPromotion(detail, promotion);
            }
            else
            {
                detail.PromotionID = Overwrite.PromotionID;
                detail.PromotionType = Overwrite.PromotionType ?? ePromotionType.None;
            }

            if (Overwrite.DiscountPercentage1.HasValue || Overwrite.DiscountPercentage2.HasValue)
            {
                detail.DiscountPercentage1 = (float)(Overwrite.DiscountPercentage1 ?? 0);
                detail.DiscountPercentage2 = (float)(Overwrite.DiscountPercentage2 ?? 0);
            }
            else if (DocumentHeader.EntityID.HasValue && !detail.IsDescriptive)
            {
                int headerEntityID = DocumentHeader.EntityID.Value;
                Entity entity = CompanyDatabase.Entities.SingleOrDefault(e => e.ID == headerEntityID);
                if (entity != null)
                {
                    detail.DiscountPercentage1 = entity.DiscountPercentage1;
                    detail.DiscountPercentage2 = entity.DiscountPercentage2;
                }
            }
            // The document-level discount is copied onto the line so the recalculation can spread
            // it over the line's values.
            detail.DocumentDiscountPercentage = DocumentHeader.DocumentDiscountPercentage;
            // A user maximum of 100 means only the article's limit for this price type counts
            // here; suppliers get 100.
            detail.MaximumDiscountPercentage = GetMaximumDiscount(entityType, detail, 100);

            // Child lists are replaced whole when given and left as they are otherwise.
            if (Overwrite.DocumentDetailBatches != null)
                detail.DocumentDetailBatches = Overwrite.DocumentDetailBatches;
            if (Overwrite.DocumentDetailSerialNumbers != null)
                detail.DocumentDetailSerialNumbers = Overwrite.DocumentDetailSerialNumbers;
            if (Overwrite.MWISaleRelations != null)
                detail.MWISaleRelations = Overwrite.MWISaleRelations;
            if (Overwrite.DocumentDetailCompositions != null)
                detail.DocumentDetailCompositions = Overwrite.DocumentDetailCompositions;
            else if ((eArticleType)Article.ArticleType == eArticleType.Composition && !detail.DocumentDetailCompositions.Any())
            {
                List<cEditingDocumentDetailComponent> components = detail.DocumentDetailCompositions;
                LoadArticleComponents(DocumentHeader, ref components, detail.Quantity * detail.UnitAbsoluteValue, Article.ID, detail.SourceWarehouseID ?? DocumentHeader.SourceWarehouseID);
                detail.DocumentDetailCompositions = components;
            }

            // Descriptives are copied from the article only for a detail that has none, so ones
            // already chosen aren't duplicated.
            if (!detail.DocumentDetailDescriptives.Any())
            {
                foreach (int descriptiveID in CompanyDatabase.ArticleDescriptives.Where(ad => ad.ArticleID == Article.ID).Select(ad => ad.DescriptiveID))
                    detail.DocumentDetailDescriptives.Add(new cEditingDocumentDetailDescriptive() { DescriptiveID = descriptiveID });
            }

            // Totals are recalculated with the values set above; descriptive lines are skipped
            // since they carry no price.
            if (!detail.IsDescriptive)
                new BFDocumentCalculation(CompanyDatabase, generalConfiguration).RecalculateDocumentDetailValues(DocumentHeader, DocumentCurrency, ref detail, true);

            // Needed when the caller passed null: the detail created above reaches the caller only
            // through this assignment.
            EditingDocumentDetail = detail;
        }

        /// <summary>
        /// Copies the promotion's terms onto the detail; for Take X Pay Y the quantity used for the
        /// total is worked out from Quantity, TakeX and PayY by BFCalculation.
        /// </summary>
        private void ApplyPromotion(cEditingDocumentDetail detail, Promotion promotion)
        {
            detail.PromotionID = promotion.ID;
            detail.PromotionType = (ePromotionType)promotion.Type;
            detail.PromotionPriceType = promotion.PriceType;
            detail.PromotionDiscountPercentage = promotion.DiscountPercentage;
            detail.PromotionDiscountFixedAmount = promotion.DiscountFixedAmount;
            detail.PromotionTakeX = promotion.TakeX;
            detail.PromotionPayY = promotion.PayY;
            if (detail.PromotionType == ePromotionType.TakeXPayY)
                detail.QuantityForTotal = new BFCalculation(CompanyDatabase, generalConfiguration).CalculateQuantityForTotal(detail.Quantity, detail.PromotionTakeX, detail.PromotionPayY);
        }

        /// <summary>
        /// The components of a composed article for a parent quantity, each one with its own
        /// components, taking quantities from the article's composition.
        /// </summary>
        public void LoadArticleComponents(DocumentHeader DocumentHeader, ref List<cEditingDocumentDetailComponent> Components, double ParentTotalQuantity, int ArticleID, int WarehouseID)
        {
            // A null list is created; Clear then drops any earlier entries, so each call rebuilds
            // the list from the article's composition in SortOrder.
            if (Components == null)
                Components = new List<cEditingDocumentDetailComponent>();
            Components.Clear();

            // The composition rows are materialized first, since the loop runs further queries and
            // recursive calls while iterating.
            foreach (ArticleComposition composition in CompanyDatabase.ArticleCompositions.Where(ac => ac.ArticleID == ArticleID).OrderBy(ac => ac.SortOrder).ToList())
            {
                // Single throws when the component article doesn't exist; the exception goes to
                // the caller.
                Article component = CompanyDatabase.Articles.Single(a => a.ID == composition.ArticleComponentID);
                // The unit set on the composition, else the component's stock unit; an unknown
                // unit counts as an absolute value of 1.
                int unitID = composition.UnitID ?? component.StockUnitID;
                Unit unit = CompanyDatabase.Units.SingleOrDefault(u => u.ID == unitID);
                // ArticleID holds the composed article and ArticleComponentID the component
                // itself, which is the ID later used for prices and stock.
                cEditingDocumentDetailComponent editingComponent = new cEditingDocumentDetailComponent()
                {
                    ArticleID = ArticleID,
                    ArticleComponentID = component.ID,
                    ArticleType = (eArticleType)component.ArticleType,
                    ProductionType = (eArticleProductionType)component.ProductionType,
                    Designation = component.Designation,
                    FamilyID = component.FamilyID,
                    SubFamilyID = component.SubFamilyID,
                    SubSubFamilyID = component.SubSubFamilyID,
                    UnitID = unitID,
                    UnitAbsoluteValue = unit?.AbsoluteValue ?? 1,
                    Quantity = composition.Quantity,
                    QuantityX = composition.QuantityX,
                    QuantityY = composition.QuantityY,
                    QuantityZ = composition.QuantityZ,
                    ParentTotalQuantity = ParentTotalQuantity,
                    SortOrder = composition.SortOrder,
                    SourceWarehouseID = composition.WarehouseID ?? WarehouseID,
                    Print = composition.Print
                };
                // The price type for components comes from the general configuration, not from the
                // document's price type.
                SetDocumentDetailComponentValues(editingComponent, DocumentHeader.DocumentCurrencyID, (ePriceTypeOnComposition)generalConfiguration.CompositionSalePriceType);
                // A component that is itself composed gets its own components, with a parent
                // quantity of its quantity times this level's parent quantity. Example: parent 12
                // and component quantity 2 give its sub-components a parent quantity of 24.
                if ((eArticleType)component.ArticleType == eArticleType.Composition)
                {
                    // A property can't be passed by ref, so the list goes through a local and is
                    // stored back after the call.
                    List<cEditingDocumentDetailComponent> subComponents = editingComponent.DocumentDetailCompositionComponents;
                    LoadArticleComponents(DocumentHeader, ref subComponents, composition.Quantity * ParentTotalQuantity, component.ID, editingComponent.SourceWarehouseID);
                    editingComponent.DocumentDetailCompositionComponents = subComponents;
                }
                Components.Add(editingComponent);
            }
        }

        /// <summary>
        /// Unit price and total of a component, from the price the configuration names for
        /// compositions.
        /// </summary>
        public void SetDocumentDetailComponentValues(cEditingDocumentDetailComponent Component, int CurrencyID, ePriceTypeOnComposition PriceType)
        {
            // Components are always priced from price group "A" in the document's currency.
            ArticlePrice articlePrice = new BFArticle(CompanyDatabase, generalConfiguration).GetArticlePriceInfo(Component.ArticleComponentID, CurrencyID, "A");
            decimal price = 0;
            if (articlePrice != null)
            {
                // Sales prices are taken without taxes; any price type not listed falls back to
                // the gross cost price.
                switch (PriceType)
                {
                    case ePriceTypeOnComposition.SalesPrice1: price = articlePrice.SalesPrice1WithoutTaxesFees; break;
                    case ePriceTypeOnComposition.SalesPrice2: price = articlePrice.SalesPrice2WithoutTaxesFees; break;
                    case ePriceTypeOnComposition.SalesPrice3: price = articlePrice.SalesPrice3WithoutTaxesFees; break;
                    case ePriceTypeOnComposition.SalesPrice4: price = articlePrice.SalesPrice4WithoutTaxesFees; break;
                    case ePriceTypeOnComposition.SalesPrice5: price = articlePrice.SalesPrice5WithoutTaxesFees; break;
                    case ePriceTypeOnComposition.AverageCostPrice: price = articlePrice.AverageCostPrice; break;
                    case ePriceTypeOnComposition.AverageSalePrice: price = articlePrice.AverageSalePrice; break;
                    default: price = articlePrice.GrossCostPrice; break;
                }
            }
            // Example: 1.20 per base unit, absolute value 1, quantity 2 per parent and parent
            // quantity 12 give a unit price of 1.20 and a total of 28.80.
            Component.UnitaryPriceWithoutTaxes = price * (decimal)Component.UnitAbsoluteValue;
            Component.TotalWithoutTaxes = Component.UnitaryPriceWithoutTaxes * (decimal)(Component.Quantity * Component.ParentTotalQuantity);
        }

        /// <summary>
        /// Passes a detail's total quantity down to its components (and theirs).
        /// </summary>
        public void SetComponentParentQuantity(ref cEditingDocumentDetail EditingDocumentDetail)
        {
            // The detail's quantity in base units becomes each top component's parent quantity.
            // Example: 3 boxes of 6 give 18.
            double total = EditingDocumentDetail.Quantity * EditingDocumentDetail.UnitAbsoluteValue;
            foreach (cEditingDocumentDetailComponent component in EditingDocumentDetail.DocumentDetailCompositions)
            {
                component.ParentTotalQuantity = total;
                // A foreach variable can't be passed by ref, hence the local copy for the
                // recursive call.
                cEditingDocumentDetailComponent c = component;
                SetComponentParentQuantity(ref c);
            }
        }

        public void SetComponentParentQuantity(ref cEditingDocumentDetailComponent Component)
        {
            // Each level's total is its own quantity times its parent's, so a component of 2 under
            // a parent of 18 has 36, and that 36 becomes the parent quantity of its
            // sub-components.
            double total = Component.Quantity * Component.ParentTotalQuantity;
            // The total is recomputed from the stored unit price; prices are not read again from
            // the article.
            Component.TotalWithoutTaxes = Component.UnitaryPriceWithoutTaxes * (decimal)total;
            foreach (cEditingDocumentDetailComponent subComponent in Component.DocumentDetailCompositionComponents)
            {
                subComponent.ParentTotalQuantity = total;
                cEditingDocumentDetailComponent c = subComponent;
                SetComponentParentQuantity(ref c);
            }
        }

        /// <summary>
        /// Sets the supplier of a detail (purchase orders by supplier) and, when asked, its cost
        /// price from the supplier's article price.
        /// </summary>
        public void SetEntityInDocumentDetail(DocumentHeader DocumentHeader, ref cEditingDocumentDetail EditingDocumentDetail, int EntityID, bool UpdatePrices)
        {
            // The entity is set even when prices are left alone.
            EditingDocumentDetail.EntityID = EntityID;
            if (UpdatePrices)
            {
                int articleID = EditingDocumentDetail.ArticleID;
                // The article's link to this supplier supplies the currency and price group;
                // without a link the document currency and group "A" are used.
                ArticleEntity articleEntity = CompanyDatabase.ArticleEntities.FirstOrDefault(ae => ae.ArticleID == articleID && ae.EntityID == EntityID);
                int currencyID = articleEntity?.CurrencyID ?? DocumentHeader.DocumentCurrencyID;
                ArticlePrice articlePrice = new BFArticle(CompanyDatabase, generalConfiguration).GetArticlePriceInfo(EditingDocumentDetail.ArticleID, currencyID, articleEntity?.GroupPrice ?? "A");
                // A missing price row gives a cost of 0, which the overload below still writes as
                // the unit price.
                SetEntityInDocumentDetail(DocumentHeader, ref EditingDocumentDetail, EntityID, currencyID, articlePrice?.GrossCostPrice ?? 0);
            }
        }

        public void SetEntityInDocumentDetail(DocumentHeader DocumentHeader, ref cEditingDocumentDetail EditingDocumentDetail, int EntityID, int? CurrencyID, decimal CostPrice)
        {
            // Set again because this overload is also called directly, with a cost already known.
            EditingDocumentDetail.EntityID = EntityID;
            decimal price = CostPrice;
            // A null currency means the cost is already in the document currency; the purchase
            // conversion runs only for a different currency.
            if (CurrencyID.HasValue && CurrencyID.Value != DocumentHeader.DocumentCurrencyID)
            {
                BFCurrency bfCurrency = new BFCurrency(CompanyDatabase);
                price = new BFCalculation(CompanyDatabase, generalConfiguration).ConvertCurrency(bfCurrency.GetCurrencyInfo(CurrencyID.Value), CostPrice, bfCurrency.GetCurrencyInfo(DocumentHeader.DocumentCurrencyID), eCurrencyRoundType.Article, eCurrencyPriceType.Purchase);
            }
            // The cost is per base unit, so it is scaled to the detail's unit: a cost of 4.00 and
            // a unit of 6 give 24.00.
            EditingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts = price * (decimal)EditingDocumentDetail.UnitAbsoluteValue;
            Currency documentCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(DocumentHeader.DocumentCurrencyID);
            // Recalculates the detail, telling the calculation that the unit price without taxes
            // before discounts is the value the other values derive from.
            new BFDocumentCalculation(CompanyDatabase, generalConfiguration).RecalculateDocumentDetailValues(DocumentHeader, documentCurrency, ref EditingDocumentDetail, eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts);
        }

        /// <summary>
        /// The supplier an article is bought from in a document, by the given order of choice:
        /// preferred supplier, best price, last purchase, or the source one.
        /// </summary>
        public int? GetArticleEntity(int ArticleID, int? SourceEntityID, eEntityType EntityType, eEntitySelectionOrder[] SelectionOrder)
        {
            // Without a selection order the source entity is returned unchanged.
            if (SelectionOrder == null)
                return SourceEntityID;

            // The query is deferred; each rule below runs its own query against it.
            var articleEntities = CompanyDatabase.ArticleEntities.Where(ae => ae.ArticleID == ArticleID);
            // Rules are tried in the given order and the first that finds a supplier returns it; a
            // rule that finds nothing passes on to the next.
            foreach (eEntitySelectionOrder order in SelectionOrder)
            {
                switch (order)
                {
                    case eEntitySelectionOrder.Prefered:
                        ArticleEntity prefered = articleEntities.FirstOrDefault(ae => ae.IsPreferedEntity);
                        if (prefered != null) return prefered.EntityID;
                        break;
                    case eEntitySelectionOrder.BestPrice:
                        // Joins the supplier links with price rows of the same article, price
                        // group and currency (the local currency when the link has none) and takes
                        // the supplier with the lowest positive gross cost.
                        var best = (from ae in articleEntities
                                    join ap in CompanyDatabase.ArticlePrices on new { ae.ArticleID, CurrencyID = ae.CurrencyID ?? generalConfiguration.LocalCurrencyID, ae.GroupPrice } equals new { ap.ArticleID, ap.CurrencyID, ap.GroupPrice }
                                    where ap.GrossCostPrice > 0
                                    orderby ap.GrossCostPrice
                                    select ae.EntityID).FirstOrDefault();
                        // FirstOrDefault on an int gives 0 when nothing matched, so 0 means no
                        // supplier with a price.
                        if (best != 0) return best;
                        break;
                    case eEntitySelectionOrder.LastPurchase:
                        // The supplier of the most recent closed, not deleted supplier document
                        // that has this article; among documents of the same date the higher ID
                        // wins.
                        int? last = (from dd in CompanyDatabase.DocumentDetails
                                     join dh in CompanyDatabase.DocumentHeaders on dd.DocumentHeaderID equals dh.ID
                                     where dd.ArticleID == ArticleID && dh.EntityType == (byte)eEntityType.Supplier && dh.IsClosed && !dh.IsDeleted && dh.EntityID != null
                                     orderby dh.DocumentDate descending, dh.ID descending
                                     select dh.EntityID).FirstOrDefault();
                        if (last.HasValue) return last;
                        break;
                    case eEntitySelectionOrder.FromSource:
                        if (SourceEntityID.HasValue) return SourceEntityID;
                        break;
                    case eEntitySelectionOrder.None:
                        // None ends the search with no supplier, even when rules follow it in the
                        // array.
                        return null;
                }
            }
            // No rule found a supplier: the source entity, which may be null.
            return SourceEntityID;
        }

        #endregion

        #region Discounts

        /// <summary>
        /// The highest discount a user may give on a detail: the article's maximum for the
        /// entity's discount level, limited by the user's own maximum. Purchases have no limit.
        /// </summary>
        public float GetMaximumDiscount(eEntityType EntityType, cEditingDocumentDetail EditingDocumentDetail, float UserMaximumDiscountPercentage)
        {
            if (EntityType == eEntityType.Supplier)
                return 100;
            // An article that can't be found leaves the limit at 100, so only the user's maximum
            // applies.
            Article article = EditingDocumentDetail.Article ?? CompanyDatabase.Articles.SingleOrDefault(a => a.ID == EditingDocumentDetail.ArticleID);
            float maximum = 100;
            if (article != null)
            {
                // Extra and Hold lines use their own maxima; other lines use the maximum for their
                // price type, with SalesPrice1 and any price type not listed using the first
                // maximum.
                switch (EditingDocumentDetail.InternalType)
                {
                    case eDocumentDetailInternalType.Extra: maximum = article.MaximumDiscountPercentageExtra; break;
                    case eDocumentDetailInternalType.Hold: maximum = article.MaximumDiscountPercentageHold; break;
                    default:
                        switch ((ePriceType)EditingDocumentDetail.PriceType)
                        {
                            case ePriceType.SalesPrice2: maximum = article.MaximumDiscountPercentage2; break;
                            case ePriceType.SalesPrice3: maximum = article.MaximumDiscountPercentage3; break;
                            case ePriceType.SalesPrice4: maximum = article.MaximumDiscountPercentage4; break;
                            case ePriceType.SalesPrice5: maximum = article.MaximumDiscountPercentage5; break;
                            case ePriceType.SalesPrice6: maximum = article.MaximumDiscountPercentage6; break;
                            case ePriceType.SalesPrice7: maximum = article.MaximumDiscountPercentage7; break;
                            case ePriceType.SalesPrice8: maximum = article.MaximumDiscountPercentage8; break;
                            case ePriceType.SalesPrice9: maximum = article.MaximumDiscountPercentage9; break;
                            default: maximum = article.MaximumDiscountPercentage1; break;
                        }
                        break;
                }
                // An article without a maximum set (0) is not limited by it.
                if (maximum <= 0)
                    maximum = 100;
            }
            // Example: an article maximum of 30 and a user maximum of 20 give 20; an article
            // maximum of 0 counts as 100 and also gives 20.
            return Math.Min(maximum, UserMaximumDiscountPercentage);
        }

        /// <summary>
        /// The two discounts applied one after the other stay within the maximum.
        /// </summary>
        public bool AreValidDiscountPercentages(float DiscountPercentage1, float DiscountPercentage2, float MaximumDiscountPercentage)
        {
            // Each discount must lie between 0 and 100 on its own before the combined value is
            // checked.
            if (DiscountPercentage1 < 0 || DiscountPercentage2 < 0 || DiscountPercentage1 > 100 || DiscountPercentage2 > 100)
                return false;
            // The small tolerance absorbs float error, so discounts worked out to hit the maximum
            // exactly are still accepted.
            return GetCombinedDiscount(DiscountPercentage1, DiscountPercentage2) <= MaximumDiscountPercentage + 0.0001;
        }

        private static double GetCombinedDiscount(float DiscountPercentage1, float DiscountPercentage2)
        {
            // The second discount applies to what is left after the first. Example: 10% and 10%
            // give 100 - 90 * 90 / 100 = 19%.
            return 100 - (100 - DiscountPercentage1) * (100 - DiscountPercentage2) / 100;
        }

        /// <summary>
        /// Brings the discounts within the maximum: the first one down to the maximum, then the
        /// second one to what is left.
        /// </summary>
        public void FixDiscountPercentage(ref float DiscountPercentage1, ref float DiscountPercentage2, float MaximumDiscountPercentage)
        {
            // Valid discounts are left as they are.
            if (AreValidDiscountPercentages(DiscountPercentage1, DiscountPercentage2, MaximumDiscountPercentage))
                return;
            // The first discount is clamped into the range 0 to the maximum.
            DiscountPercentage1 = Math.Max(0, Math.Min(DiscountPercentage1, MaximumDiscountPercentage));
            // The largest second discount that keeps the combination at the maximum: 100 * (1 -
            // (100 - max) / (100 - first)). Example: maximum 20, first 10 gives 100 * (1 - 80 /
            // 90) = 11.11. A first discount of 100 would divide by zero, so the divisor becomes 1
            // then.
            double remaining = 100 * (1 - (100 - MaximumDiscountPercentage) / (100 - DiscountPercentage1 == 0 ? 1 : 100 - DiscountPercentage1));
            // Rounded down to two decimals so rounding can't push the combination over the maximum
            // (10% then 11.11% gives 19.999%); the second discount is never raised above what was
            // asked.
            DiscountPercentage2 = (float)Math.Max(0, Math.Min(DiscountPercentage2, Math.Floor(remaining * 100) / 100));
        }

        /// <summary>
        /// Sets the detail's discount from the fixed or quantity (rappel) discount policy of the
        /// article's and entity's discount levels.
        /// </summary>
        public void SetDiscountPercentageFromFixedAndRappelQuantityDiscountPolicy(DocumentHeader DocumentHeader, ref cEditingDocumentDetail EditingDocumentDetail)
        {
            // A document without an entity has no entity discount level, so nothing is changed.
            if (!DocumentHeader.EntityID.HasValue)
                return;
            int entityID = DocumentHeader.EntityID.Value;
            int articleID = EditingDocumentDetail.ArticleID;
            Entity entity = CompanyDatabase.Entities.SingleOrDefault(e => e.ID == entityID);
            Article article = EditingDocumentDetail.Article ?? CompanyDatabase.Articles.SingleOrDefault(a => a.ID == articleID);
            if (entity == null || article == null)
                return;
            // The policy is looked up by the article's and entity's discount levels and the
            // detail's quantity; when it gives no value the detail's discount stays as it was, and
            // only the first discount is ever set.
            double? discount = new BFDocumentCalculation(CompanyDatabase, generalConfiguration).GetDiscountPolicyDiscountPercentage(article.ArticleDiscountLevel, entity.DiscountLevel, null, EditingDocumentDetail.Quantity);
            if (discount.HasValue)
                EditingDocumentDetail.DiscountPercentage1 = (float)discount.Value;
        }

        #endregion

        #region Validations

        public bool DocumentHasDetails(int DocumentHeaderID)
        {
            return CompanyDatabase.DocumentDetails.Any(dd => dd.DocumentHeaderID == DocumentHeaderID);
        }

        /// <summary>
        /// Every non-descriptive detail names its entity (orders placed by supplier).
        /// </summary>
        public bool AllDetailsHaveEntity(int DocumentHeaderID)
        {
            // Descriptive lines don't need an entity, so they don't fail this check.
            return !CompanyDatabase.DocumentDetails.Any(dd => dd.DocumentHeaderID == DocumentHeaderID && !dd.IsDescriptive && dd.EntityID == null);
        }

        public bool ExistsInDocument(int DocumentHeaderID, int ArticleID, int? ArticleMatrixID, int? ArticleIssueNumberID, int? ExcludeDocumentDetailID = null)
        {
            // ExcludeDocumentDetailID lets the caller leave out the detail being edited so it
            // doesn't match itself.
            return CompanyDatabase.DocumentDetails.Any(dd => dd.DocumentHeaderID == DocumentHeaderID && dd.ArticleID == ArticleID && dd.ArticleMatrixID == ArticleMatrixID && dd.ArticleIssueNumberID == ArticleIssueNumberID
                                                          && (ExcludeDocumentDetailID == null || dd.ID != ExcludeDocumentDetailID));
        }

        /// <summary>
        /// The document's totals are consistent: the total is the sum of the value without taxes,
        /// the taxes and handling costs less the withholding, none of them negative.
        /// </summary>
        public bool HasValidTotals(DocumentHeader DocumentHeader)
        {
            // A negative total, base or tax amount fails straight away, whatever the other values
            // are.
            if (DocumentHeader.Total < 0 || DocumentHeader.TotalWithoutTaxesAfterDiscounts < 0 || DocumentHeader.TotalTaxesApplied < 0)
                return false;
            // Example: base 100 + taxes 23 + shipping 5 - withholding 0 + correction 0 - direct
            // discount 2 = 126; a total of 126.04 passes and 126.06 fails the 0.05 tolerance.
            decimal expected = DocumentHeader.TotalWithoutTaxesAfterDiscounts + DocumentHeader.TotalTaxesApplied + DocumentHeader.TotalHandlingShippingWithoutTaxes - DocumentHeader.TotalRetemptionAtSourceWithoutTaxes + DocumentHeader.TotalCorrection - DocumentHeader.DirectDiscountAmount;
            return Math.Abs(expected - DocumentHeader.Total) <= 0.05m;
        }

        /// <summary>
        /// A closed document can't be edited, nor one dated before an inventory of its warehouse.
        /// </summary>
        public eDocumentIsEditableResult CheckIfDocumentIsEditable(DocumentHeader DocumentHeader)
        {
            // Closed is checked first, so a closed document reports NoIsClosed even when an
            // inventory would also block it.
            if (DocumentHeader.IsClosed)
                return eDocumentIsEditableResult.NoIsClosed;
            // Only documents that move stock are checked; any inventory of the document's source
            // warehouse dated strictly after the document blocks editing.
            if (DocumentHeader.StockTransactionType != "=" && CompanyDatabase.InventoryHeaders.Any(ih => ih.WarehouseID == DocumentHeader.SourceWarehouseID && ih.InventoryDate > DocumentHeader.DocumentDate))
                return eDocumentIsEditableResult.NoHasInventoryAfter;
            return eDocumentIsEditableResult.Yes;
        }

        /// <summary>
        /// For electronic data interchange the detail's unit must have an EDI code.
        /// </summary>
        public bool HasCorrectUnitForEDIDocuments(Entity Entity, int UnitID)
        {
            // Entities without an electronic documents agreement, and no entity at all, accept any
            // unit.
            if (Entity == null || !Entity.HasAgreementToUseElectronicDocuments)
                return true;
            Unit unit = CompanyDatabase.Units.SingleOrDefault(u => u.ID == UnitID);
            // A unit that doesn't exist, or has no EDI code, fails.
            return unit != null && !string.IsNullOrEmpty(unit.EDICode);
        }

        /// <summary>
        /// For electronic data interchange every percentage tax of the detail must be of a kind
        /// an EDI code can describe.
        /// </summary>
        public bool HasCorrectTaxForEDIDocuments(Entity Entity, IEnumerable<cEditingDocumentDetailTax> DocumentDetailTaxFees)
        {
            if (Entity == null || !Entity.HasAgreementToUseElectronicDocuments)
                return true;
            // At least one tax is required; percentage taxes must carry an EDI code type and other
            // tax types pass. A null or empty list fails.
            return DocumentDetailTaxFees != null && DocumentDetailTaxFees.Any() && DocumentDetailTaxFees.All(t => t.Type != eTaxFeeType.Percentage || t.TaxFeeRateEDICodeType.HasValue);
        }

        public bool HasCorrectTaxForEDIDocuments(Entity Entity, IEnumerable<DocumentDetailTaxFee> DocumentDetailTaxFees)
        {
            // Converts stored tax rows to editing taxes so the same rule checks saved details.
            return HasCorrectTaxForEDIDocuments(Entity, new BFTax(CompanyDatabase, generalConfiguration).GetEditingDocumentDetailTaxesFromDocumentDetailTaxFees(DocumentDetailTaxFees.ToList()));
        }

        /// <summary>
        /// The detail can go into the document: an active article available in the document's
        /// service zone, a quantity, and stock for it when the document takes stock out.
        /// </summary>
        public bool IsValidEditingDocumentDetailForDocument(cApplicationInfo ApplicationInfo, DocumentHeader DocumentHeader, cEditingDocumentDetail EditingDocumentDetail, DateTime WorkingDate)
        {
            // Descriptive lines carry no article quantity or stock, so they are always accepted.
            if (EditingDocumentDetail.IsDescriptive)
                return true;
            Article article = EditingDocumentDetail.Article ?? CompanyDatabase.Articles.SingleOrDefault(a => a.ID == EditingDocumentDetail.ArticleID);
            // Zero quantity is refused; a negative quantity passes this check.
            if (article == null || !article.IsActive || EditingDocumentDetail.Quantity == 0)
                return false;
            // A stored detail (ID above 0) is checked as a replacement, so the stock it already
            // took counts as given back; a new one is checked as an insertion.
            if (EditingDocumentDetail.ID > 0)
                return HasEnoughStockForReplacingDocumentDetail(DocumentHeader, EditingDocumentDetail.ID, EditingDocumentDetail);
            return HasEnoughStockForInsertingDocumentDetail(DocumentHeader, EditingDocumentDetail);
        }

        /// <summary>
        /// A serial number may appear once only among the details being edited together.
        /// </summary>
        public bool IsValidEditingDocumentDetailForOtherEditingDocumentDetails(cEditingDocumentDetail EditingDocumentDetail, IEnumerable<cEditingDocumentDetail> OtherEditingDocumentDetails)
        {
            if (EditingDocumentDetail == null || OtherEditingDocumentDetails == null)
                return true;
            // Serial numbers are compared in upper case, so "ab1" and "AB1" clash; a null serial
            // counts as an empty string.
            HashSet<string> serialNumbers = new HashSet<string>(EditingDocumentDetail.DocumentDetailSerialNumbers.Select(s => (s.SerialNumber ?? "").ToUpper()));
            // Only other details of the same article are compared; the detail itself is skipped by
            // reference, since a new one has no ID yet.
            foreach (cEditingDocumentDetail other in OtherEditingDocumentDetails.Where(o => !ReferenceEquals(o, EditingDocumentDetail) && o.ArticleID == EditingDocumentDetail.ArticleID))
            {
                if (other.DocumentDetailSerialNumbers.Any(s => serialNumbers.Contains((s.SerialNumber ?? "").ToUpper())))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Serial numbers of an article given for a document that can't be used there: already on
        /// another detail of the same document (the excluded details aside) or, when the document
        /// takes the article out of stock, not in stock.
        /// </summary>
        public List<string> GetInvalidSerialNumbersForDocument(int DocumentHeaderID, int ArticleID, string[] SerialNumbers, int[] ExcludeDocumentDetailIDs = null)
        {
            List<string> invalid = new List<string>();
            // No serial numbers means nothing invalid.
            if (SerialNumbers == null || SerialNumbers.Length == 0)
                return invalid;
            int[] exclude = ExcludeDocumentDetailIDs ?? new int[0];

            // Serial numbers already used in this document for this article, on its own lines and
            // on components of composed lines, leaving out the excluded details (the ones being
            // replaced).
            var used = (from ddsn in CompanyDatabase.DocumentDetailSerialNumbers
                        join dd in CompanyDatabase.DocumentDetails on ddsn.DocumentDetailID equals dd.ID
                        where dd.DocumentHeaderID == DocumentHeaderID && dd.ArticleID == ArticleID && !exclude.Contains(dd.ID)
                        select ddsn.SerialNumber.ToUpper()).ToList();
            used.AddRange((from ddcsn in CompanyDatabase.DocumentDetailCompositionSerialNumbers
                           join ddc in CompanyDatabase.DocumentDetailCompositions on ddcsn.DocumentDetailCompositionID equals ddc.ID
                           join dd in CompanyDatabase.DocumentDetails on ddc.DocumentDetailID equals dd.ID
                           where dd.DocumentHeaderID == DocumentHeaderID && ddc.ArticleComponentID == ArticleID && !exclude.Contains(dd.ID)
                           select ddcsn.SerialNumber.ToUpper()).ToList());

            DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.SingleOrDefault(dh => dh.ID == DocumentHeaderID);
            // The stock check runs only for documents that take stock out; a header that isn't
            // found skips it.
            bool takesOut = documentHeader != null && documentHeader.StockTransactionType == "-";
            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);

            foreach (string serialNumber in SerialNumbers.Select(s => (s ?? "").ToUpper()))
            {
                // A serial already used, or given twice in the input, is invalid. Example: "ab1"
                // and "AB1" both fail and are both added as "AB1".
                if (used.Contains(serialNumber) || SerialNumbers.Count(s => (s ?? "").ToUpper() == serialNumber) > 1)
                {
                    invalid.Add(serialNumber);
                    continue;
                }
                if (takesOut)
                {
                    // For a stock-out document the serial must exist for this article and have
                    // stock of at least 1 in the source warehouse.
                    ArticleSerialNumber articleSerialNumber = CompanyDatabase.ArticleSerialNumbers.FirstOrDefault(asn => asn.ArticleID == ArticleID && asn.SerialNumber.ToUpper() == serialNumber);
                    if (articleSerialNumber == null || bfArticle.GetStock(documentHeader.SourceWarehouseID, ArticleID, null, null, null, articleSerialNumber.ID, null) < 1)
                        invalid.Add(serialNumber);
                }
            }
            // Duplicates from the input are merged; the serials come back in upper case.
            return invalid.Distinct().ToList();
        }

        #endregion

        #region Stock

        /// <summary>
        /// One quantity in base units of an article variant, batch or serial number in one
        /// warehouse; the direction (in or out) is added later by the caller.
        /// </summary>
        private class cStockMovement
        {
            public int ArticleID;
            public int? ArticleMatrixID;
            public int? ArticleIssueNumberID;
            public int? ArticleBatchID;
            public int? ArticleSerialNumberID;
            public int WarehouseID;
            public double Quantity;
        }

        /// <summary>
        /// The quantities (in base units) a detail takes out of each warehouse, per batch and
        /// serial number when it has them; composed articles take out their components instead.
        /// </summary>
        private List<cStockMovement> GetStockMovements(DocumentHeader DocumentHeader, int ArticleID, int? ArticleMatrixID, int? ArticleIssueNumberID, int? SourceWarehouseID, string StockTransactionType, double Quantity, double UnitAbsoluteValue,
                                                       IEnumerable<cEditingDocumentDetailBatch> Batches, IEnumerable<DocumentDetailSerialNumber> SerialNumbers, IEnumerable<cEditingDocumentDetailComponent> Components)
        {
            List<cStockMovement> movements = new List<cStockMovement>();
            // A line with "=" moves nothing.
            if (StockTransactionType == "=")
                return movements;
            // The detail's own warehouse, else the header's source warehouse.
            int warehouseID = SourceWarehouseID ?? DocumentHeader.SourceWarehouseID;
            Article article = CompanyDatabase.Articles.SingleOrDefault(a => a.ID == ArticleID);
            if (article == null)
                return movements;

            // A composed article moves its components instead of itself: each component recurses
            // with its own warehouse, a quantity of its quantity times the parent quantity, its
            // batches and serials and its sub-components. Example: 2 per unit, parent 12, unit 1
            // gives 24.
            if (Components != null && Components.Any() && (eArticleType)article.ArticleType == eArticleType.Composition)
            {
                foreach (cEditingDocumentDetailComponent component in Components)
                    movements.AddRange(GetStockMovements(DocumentHeader, component.ArticleComponentID, null, null, component.SourceWarehouseID, StockTransactionType, component.Quantity * component.ParentTotalQuantity, component.UnitAbsoluteValue,
                                                         component.DocumentDetailCompositionBatches.Select(b => new cEditingDocumentDetailBatch() { ArticleBatchID = b.ArticleBatchID, Quantity = b.Quantity }),
                                                         component.DocumentDetailCompositionSerialNumbers.Select(s => new DocumentDetailSerialNumber() { ArticleSerialNumberID = s.ArticleSerialNumberID, SerialNumber = s.SerialNumber }),
                                                         component.DocumentDetailCompositionComponents));
                return movements;
            }
            // Checked after the composition branch, so a composed article without stock control
            // still moves its components; other articles without stock control move nothing.
            if (article.ShouldDoStockControl == 0)
                return movements;

            // Batches take precedence over serial numbers: each batch moves its own quantity times
            // the unit factor (5 boxes of 12 gives 60), and the detail's Quantity is not used
            // then.
            if (Batches != null && Batches.Any())
            {
                foreach (cEditingDocumentDetailBatch batch in Batches)
                    movements.Add(new cStockMovement() { ArticleID = ArticleID, ArticleMatrixID = ArticleMatrixID, ArticleIssueNumberID = ArticleIssueNumberID, ArticleBatchID = batch.ArticleBatchID, WarehouseID = warehouseID, Quantity = batch.Quantity * UnitAbsoluteValue });
            }
            else if (SerialNumbers != null && SerialNumbers.Any())
            {
                // Each serial number moves exactly one base unit, whatever the detail's unit.
                foreach (DocumentDetailSerialNumber serialNumber in SerialNumbers)
                    movements.Add(new cStockMovement() { ArticleID = ArticleID, ArticleMatrixID = ArticleMatrixID, ArticleIssueNumberID = ArticleIssueNumberID, ArticleSerialNumberID = serialNumber.ArticleSerialNumberID, WarehouseID = warehouseID, Quantity = 1 });
            }
            else
            {
                // No batches or serials: one movement of Quantity times the unit factor, so 3
                // boxes of 12 give 36.
                movements.Add(new cStockMovement() { ArticleID = ArticleID, ArticleMatrixID = ArticleMatrixID, ArticleIssueNumberID = ArticleIssueNumberID, WarehouseID = warehouseID, Quantity = Quantity * UnitAbsoluteValue });
            }
            return movements;
        }

        private List<cStockMovement> GetStockMovements(DocumentHeader DocumentHeader, cEditingDocumentDetail Detail)
        {
            return GetStockMovements(DocumentHeader, Detail.ArticleID, Detail.ArticleMatrixID, Detail.ArticleIssueNumberID, Detail.SourceWarehouseID, Detail.StockTransactionType, Detail.Quantity, Detail.UnitAbsoluteValue,
                                     Detail.DocumentDetailBatches, Detail.DocumentDetailSerialNumbers, Detail.DocumentDetailCompositions);
        }

        /// <summary>
        /// Checks that taking the movements out (and, when replacing, putting back what the old
        /// detail took) leaves no article that forbids negative stock below zero.
        /// </summary>
        private bool HasEnoughStock(DocumentHeader DocumentHeader, List<cStockMovement> Out, List<cStockMovement> GivenBack)
        {
            // The failure list is rebuilt on each check, so callers only see the failures of the
            // last check; when the configuration allows negative stock, nothing is checked.
            listArticleWithoutEnoughStockForOperation = new List<cArticleWithoutEnoughStock>();
            if (generalConfiguration.TransactionatedWithNegativeStock)
                return true;

            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
            // Movements with the same article, variant, batch, serial and warehouse are summed
            // first, so two lines of the same batch are checked together.
            foreach (var group in Out.GroupBy(m => new { m.ArticleID, m.ArticleMatrixID, m.ArticleIssueNumberID, m.ArticleBatchID, m.ArticleSerialNumberID, m.WarehouseID }))
            {
                // Single throws for an unknown article; an article that allows negative stock is
                // skipped.
                Article article = CompanyDatabase.Articles.Single(a => a.ID == group.Key.ArticleID);
                if (article.TransactionatelWithNegativeStock)
                    continue;
                double required = group.Sum(m => m.Quantity);
                // The quantity the old detail took out of the same key, which goes back before the
                // new quantity comes out.
                double givenBack = GivenBack.Where(m => m.ArticleID == group.Key.ArticleID && m.ArticleMatrixID == group.Key.ArticleMatrixID && m.ArticleIssueNumberID == group.Key.ArticleIssueNumberID
                                                     && m.ArticleBatchID == group.Key.ArticleBatchID && m.ArticleSerialNumberID == group.Key.ArticleSerialNumberID && m.WarehouseID == group.Key.WarehouseID).Sum(m => m.Quantity);
                double stock = bfArticle.GetStock(group.Key.WarehouseID, group.Key.ArticleID, group.Key.ArticleMatrixID, group.Key.ArticleIssueNumberID, group.Key.ArticleBatchID, group.Key.ArticleSerialNumberID, null);
                // Rounded to six decimals to ignore float noise. Example: stock 5, given back 2,
                // required 7 gives 0 and passes; required 7.5 gives -0.5 and is listed.
                if (Math.Round(stock + givenBack - required, 6) < 0)
                {
                    listArticleWithoutEnoughStockForOperation.Add(new cArticleWithoutEnoughStock()
                    {
                        ArticleID = article.ID,
                        ArticleCode = article.ArticleCode,
                        WarehouseID = group.Key.WarehouseID,
                        ArticleMatrixID = group.Key.ArticleMatrixID,
                        ArticleIssueNumberID = group.Key.ArticleIssueNumberID,
                        ArticleBatchID = group.Key.ArticleBatchID,
                        ArticleSerialNumberID = group.Key.ArticleSerialNumberID,
                        CurrentStock = stock,
                        RequiredQuantity = required
                    });
                }
            }
            return !listArticleWithoutEnoughStockForOperation.Any();
        }

        public bool HasEnoughStockForInsertingDocumentDetail(DocumentHeader DocumentHeader, cEditingDocumentDetail EditingDocumentDetail)
        {
            // Only stock-out lines are checked; any other sign passes with an empty failure list.
            if (EditingDocumentDetail.StockTransactionType != "-")
            {
                listArticleWithoutEnoughStockForOperation = new List<cArticleWithoutEnoughStock>();
                return true;
            }
            return HasEnoughStock(DocumentHeader, GetStockMovements(DocumentHeader, EditingDocumentDetail), new List<cStockMovement>());
        }

        public bool HasEnoughStockForReplacingDocumentDetail(DocumentHeader DocumentHeader, int DocumentDetailID, cEditingDocumentDetail EditingDocumentDetail)
        {
            List<cStockMovement> givenBack = new List<cStockMovement>();
            cEditingDocumentDetail existing;
            // The stored detail's movements count as given back only when it took stock out; a
            // stored detail that can't be loaded gives nothing back.
            if (LoadFromDocumentDetailID(DocumentDetailID, out existing) && existing.StockTransactionType == "-")
                givenBack = GetStockMovements(DocumentHeader, existing);
            if (EditingDocumentDetail.StockTransactionType != "-")
            {
                listArticleWithoutEnoughStockForOperation = new List<cArticleWithoutEnoughStock>();
                return true;
            }
            return HasEnoughStock(DocumentHeader, GetStockMovements(DocumentHeader, EditingDocumentDetail), givenBack);
        }

        /// <summary>
        /// Moves the stock of a detail: in or out of its warehouse (and the opposite way in the
        /// target warehouse of a transfer), or back when reverting.
        /// </summary>
        internal void SetDocumentDetailStock(bool UpdateStock, DocumentHeader DocumentHeader, cEditingDocumentDetail Detail, bool Revert)
        {
            // Returns without moving when stock updates are off, the line is descriptive, or its
            // sign is "=" or empty.
            if (!UpdateStock || Detail.IsDescriptive || Detail.StockTransactionType == "=" || string.IsNullOrEmpty(Detail.StockTransactionType))
                return;
            // Reverting swaps the sign: a "+" line is taken back out with "-", and a "-" line is
            // put back with "+".
            string stockTransactionType = Revert ? (Detail.StockTransactionType == "+" ? "-" : "+") : Detail.StockTransactionType;
            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
            foreach (cStockMovement movement in GetStockMovements(DocumentHeader, Detail))
            {
                // The header's target warehouse, transaction type and entity type go with each
                // movement so BFArticle can move a transfer's stock into the target warehouse as
                // well.
                bfArticle.SetStock(UpdateStock, movement.ArticleID, movement.WarehouseID, DocumentHeader.TargetWarehouseID, movement.Quantity, movement.ArticleMatrixID, movement.ArticleIssueNumberID, movement.ArticleBatchID, movement.ArticleSerialNumberID,
                                   stockTransactionType, (eTransactionType)DocumentHeader.TransactionType, (eEntityType)DocumentHeader.EntityType);
            }
        }

        /// <summary>
        /// Stores on the detail the stock of its article in the warehouse, as it is now; with
        /// IncludeDetailQuantity the detail's own quantity is counted back in.
        /// </summary>
        public void UpdateCurrentAvailableStockInDocumentDetail(int WarehouseID, DocumentDetail DocumentDetail, bool IncludeDetailQuantity = false)
        {
            if (DocumentDetail == null)
                return;
            // Reads the stock of the detail's own warehouse when it has one, else of the given
            // warehouse.
            double stock = new BFArticle(CompanyDatabase, generalConfiguration).GetStock(DocumentDetail.SourceWarehouseID ?? WarehouseID, DocumentDetail.ArticleID, DocumentDetail.ArticleMatrixID, DocumentDetail.ArticleIssueNumberID, null, null, DocumentDetail.UnitID);
            // For a stock-out line this adds its quantity back, so the figure is the stock before
            // this line. Example: stock 8 after a line of 2 gives 10.
            if (IncludeDetailQuantity && DocumentDetail.StockTransactionType == "-")
                stock += DocumentDetail.Quantity;
            // The stored row is looked up and committed at once, so the value is saved even when
            // the object passed in is not the tracked row.
            DocumentDetail stored = CompanyDatabase.DocumentDetails.SingleOrDefault(dd => dd.ID == DocumentDetail.ID);
            if (stored != null)
            {
                stored.QuantityInStock = stock;
                CompanyDatabase.SubmitChanges();
            }
            DocumentDetail.QuantityInStock = stock;
        }

        /// <summary>
        /// Editing details only get the value in memory; nothing is saved.
        /// </summary>
        public void UpdateCurrentAvailableStockInDocumentDetail(int WarehouseID, cEditingDocumentDetail EditingDocumentDetail)
        {
            EditingDocumentDetail.QuantityInStock = new BFArticle(CompanyDatabase, generalConfiguration).GetStock(EditingDocumentDetail.SourceWarehouseID ?? WarehouseID, EditingDocumentDetail.ArticleID, EditingDocumentDetail.ArticleMatrixID, EditingDocumentDetail.ArticleIssueNumberID, null, null, EditingDocumentDetail.UnitID);
        }

        #endregion

        #region Saving details

        public int GetDocumentLastDocumentDetailSortOrder(int DocumentHeaderID)
        {
            // The cast to int? makes Max return null on a document with no details instead of
            // throwing, so an empty document gives 0.
            return CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == DocumentHeaderID).Max(dd => (int?)dd.SortOrder) ?? 0;
        }

        /// <summary>
        /// The detail IDs in the order they are shown and printed; food and beverage documents
        /// keep each menu's components and each article's extras right under it.
        /// </summary>
        public List<int> GetOrderedDocumentDetails(int DocumentHeaderID, bool GroupChildDetails)
        {
            // The rows are loaded before sorting, so the order by SortOrder and then ID is done in
            // memory.
            var details = CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == DocumentHeaderID).Select(dd => new { dd.ID, dd.SortOrder, dd.ParentDocumentDetailID }).ToList().OrderBy(dd => dd.SortOrder).ThenBy(dd => dd.ID).ToList();
            if (!GroupChildDetails)
                return details.Select(dd => dd.ID).ToList();

            List<int> result = new List<int>();
            Action<int> addWithChildren = null;
            // Each detail is added and then its children in SortOrder, depth first. Example: A(1),
            // C(2), B(3, child of A) give A, B, C.
            addWithChildren = id =>
            {
                result.Add(id);
                foreach (var child in details.Where(dd => dd.ParentDocumentDetailID == id))
                    addWithChildren(child.ID);
            };
            // A detail is a root when it has no parent or its parent isn't in this document (after
            // a move or a removal), so no detail is lost from the list.
            foreach (var detail in details.Where(dd => dd.ParentDocumentDetailID == null || !details.Any(p => p.ID == dd.ParentDocumentDetailID)))
                addWithChildren(detail.ID);
            return result;
        }

        /// <summary>
        /// Reads a saved detail, with its taxes, batches, serial numbers, components, relations
        /// and descriptives, into an editing detail.
        /// </summary>
        public bool LoadFromDocumentDetailID(int DocumentDetailID, out cEditingDocumentDetail EditingDocumentDetail)
        {
            // A detail that isn't found gives false with a null out value.
            DocumentDetail documentDetail = CompanyDatabase.DocumentDetails.SingleOrDefault(dd => dd.ID == DocumentDetailID);
            EditingDocumentDetail = null;
            if (documentDetail == null)
                return false;
            EditingDocumentDetail = LoadFromDocumentDetail(documentDetail);
            return true;
        }

        public cEditingDocumentDetail LoadFromDocumentDetail(DocumentDetail dd)
        {
            cEditingDocumentDetail e = new cEditingDocumentDetail()
            {
                ID = dd.ID,
                ArticleID = dd.ArticleID,
                Article = dd.Article,
                TypedArticleCode = dd.TypedArticleCode,
                Designation = dd.Designation,
                ArticleMatrixID = dd.ArticleMatrixID,
                ArticleMatrix = dd.ArticleMatrix,
                ArticleIssueNumberID = dd.ArticleIssueNumberID,
                ArticleIssueNumber = dd.ArticleIssueNumber,
                ProductionType = (eArticleProductionType)dd.ProductionType,
                Remarks = dd.Remarks,
                UnitID = dd.UnitID,
                Unit = dd.Unit,
                UnitAbsoluteValue = dd.UnitAbsoluteValue,
                UnitaryPriceWithoutTaxesBeforeDiscounts = dd.UnitaryPriceWithoutTaxesBeforeDiscounts,
                UnitaryPriceWithTaxesBeforeDiscounts = dd.UnitaryPriceWithTaxesBeforeDiscounts,
                DiscountPercentage1 = dd.DiscountPercentage1,
                DiscountPercentage2 = dd.DiscountPercentage2,
                DocumentDiscountPercentage = dd.DocumentDiscountPercentage,
                DocumentDiscountValueWithoutTaxes = dd.DocumentDiscountValueWithoutTaxes,
                PriceType = dd.PriceType,
                UnitaryPriceWithoutTaxesAfterDiscounts = dd.UnitaryPriceWithoutTaxesAfterDiscounts,
                UnitaryPriceWithTaxesAfterDiscounts = dd.UnitaryPriceWithTaxesAfterDiscounts,
                UnitaryRetemptionAtSourceWithoutTaxes = dd.UnitaryRetemptionAtSourceWithoutTaxes,
                QuantityX = dd.QuantityX,
                QuantityY = dd.QuantityY,
                QuantityZ = dd.QuantityZ,
                Quantity = dd.Quantity,
                QuantityForTotal = dd.QuantityForTotal,
                TotalWithoutTaxesBeforeDiscounts = dd.TotalWithoutTaxesBeforeDiscounts,
                TotalWithTaxesBeforeDiscounts = dd.TotalWithTaxesBeforeDiscounts,
                TotalWithoutTaxes = dd.TotalWithoutTaxes,
                TotalAppliedTaxes = dd.TotalAppliedTaxes,
                TotaRetemptionAtSourceWithoutTaxes = dd.TotaRetemptionAtSourceWithoutTaxes,
                TotalWithTaxes = dd.TotalWithTaxes,
                DeliveredQuantity = dd.DeliveredQuantity,
                IsTare = dd.IsTare,
                IsDescriptive = dd.IsDescriptive,
                StockTransactionType = dd.StockTransactionType,
                SortOrder = dd.SortOrder,
                PromotionID = dd.PromotionID,
                PromotionType = (ePromotionType)dd.PromotionType,
                PromotionPriceType = dd.PromotionPriceType,
                PromotionTakeX = dd.PromotionTakeX,
                PromotionPayY = dd.PromotionPayY,
                PromotionDiscountPercentage = dd.PromotionDiscountPercentage,
                PromotionDiscountFixedAmount = dd.PromotionDiscountFixedAmount,
                TaxExemptionReasonID = dd.TaxExemptionReasonID,
                IsCanceled = dd.IsCanceled,
                RequestCancelReasonID = dd.RequestCancelReasonID,
                IsRequested = dd.IsRequested,
                TableSplitNumber = dd.TableSplitNumber,
                QuantityInStock = dd.QuantityInStock,
                ParentDocumentDetailID = dd.ParentDocumentDetailID,
                InternalType = (eDocumentDetailInternalType)dd.InternalType,
                StartGroup = dd.StartGroup,
                SourceWarehouseID = dd.SourceWarehouseID,
                EntityID = dd.EntityID,
                QuestionID = dd.QuestionID
            };

            BFTax bfTax = new BFTax(CompanyDatabase, generalConfiguration);
            // Only top-level tax rows are passed: CreateDocumentDetailTaxFee stores each tax on
            // tax both under its parent and in the detail's own collection, so this collection
            // holds every level.
            e.DocumentDetailTaxFees = bfTax.GetEditingDocumentDetailTaxesFromDocumentDetailTaxFees(dd.DocumentDetailTaxFees.Where(t => t.ParentDocumentDetailTaxFeeID == null).ToList());
            foreach (DocumentDetailTotalTaxesFee t in dd.DocumentDetailTotalTaxesFees)
            {
                e.DocumentDetailTotalTaxesFees.Add(new cEditingTaxValues()
                {
                    TaxFeeID = t.TaxFeeID,
                    Behavior = (eTaxBehavior)t.TaxBehavior,
                    TotalAffected = t.TotalAffected,
                    Type = (eTaxFeeType)t.Type,
                    Percentage = t.Percentage,
                    FixedAmount = t.FixedAmount,
                    Total = t.Total,
                    SAFTDesignationID = t.SAFTDesignationID,
                    SAFTLocation = t.SAFTLocation,
                    Designation = t.Designation,
                    UnitDesignation = t.UnitDesignation,
                    AccountTotalAffected = t.AccountTotalAffected,
                    CalculationType = (eTaxFeeRateCalculationType)t.CalculationType,
                    EDICodeType = (eTaxFeeRateEDICodeType?)t.EDICodeType,
                    QuantityInBaseUnit = t.QuantityInBaseUnit
                });
            }
            // New objects are built for each child row so editing them doesn't change the stored
            // rows.
            foreach (DocumentDetailBatch b in dd.DocumentDetailBatches)
                e.DocumentDetailBatches.Add(new cEditingDocumentDetailBatch() { ArticleBatchID = b.ArticleBatchID, ArticleBatch = b.ArticleBatch, Quantity = b.Quantity, QuantityX = b.QuantityX, QuantityY = b.QuantityY, QuantityZ = b.QuantityZ });
            foreach (DocumentDetailSerialNumber s in dd.DocumentDetailSerialNumbers)
                e.DocumentDetailSerialNumbers.Add(new DocumentDetailSerialNumber() { ArticleSerialNumberID = s.ArticleSerialNumberID, SerialNumber = s.SerialNumber });
            foreach (DocumentDetailRelation r in dd.DocumentDetailRelations)
                e.DocumentDetailRelations.Add(new cEditingDocumentDetailRelation() { SourceDocumentDetailID = r.SourceDocumentDetailID, Quantity = r.Quantity, QuantityX = r.QuantityX, QuantityY = r.QuantityY, QuantityZ = r.QuantityZ, SourceIsFromOrder = r.SourceIsFromOrder, SourceDocumentReference = r.SourceDocumentReference });
            foreach (DocumentDetailDescriptive d in dd.DocumentDetailDescriptives)
                e.DocumentDetailDescriptives.Add(new cEditingDocumentDetailDescriptive() { DescriptiveID = d.DescriptiveID });
            foreach (MWISaleRelation m in dd.MWISaleRelations)
                e.MWISaleRelations.Add(new cEditingMWISaleRelation() { MWISaleID = m.MWISaleID, Quantity = m.Quantity, BalanceTransactionType = m.BalanceTransactionType });
            // Only top-level components are taken, since CreateComponent also adds sub-components
            // to the detail's list; LoadComponent rebuilds the levels below from each component.
            foreach (DocumentDetailComposition c in dd.DocumentDetailCompositions.Where(c => c.ParentDocumentDetailCompositionID == null))
                e.DocumentDetailCompositions.Add(LoadComponent(c));
            return e;
        }

        private cEditingDocumentDetailComponent LoadComponent(DocumentDetailComposition c)
        {
            cEditingDocumentDetailComponent component = new cEditingDocumentDetailComponent()
            {
                ID = c.ID,
                ArticleID = c.ArticleID,
                ArticleComponentID = c.ArticleComponentID,
                ArticleType = (eArticleType)c.ArticleType,
                ProductionType = (eArticleProductionType)c.ProductionType,
                Designation = c.Designation,
                FamilyID = c.FamilyID,
                SubFamilyID = c.SubFamilyID,
                SubSubFamilyID = c.SubSubFamilyID,
                SubSubSubFamilyID = c.SubSubSubFamilyID,
                UnitID = c.UnitID,
                UnitAbsoluteValue = c.UnitAbsoluteValue,
                Quantity = c.Quantity,
                QuantityX = c.QuantityX,
                QuantityY = c.QuantityY,
                QuantityZ = c.QuantityZ,
                ParentTotalQuantity = c.ParentTotalQuantity,
                UnitaryPriceWithoutTaxes = c.UnitaryPriceWithoutTaxes,
                TotalWithoutTaxes = c.TotalWithoutTaxes,
                SortOrder = c.SortOrder,
                SourceWarehouseID = c.SourceWarehouseID,
                Print = c.Print,
                QuantityInStock = c.QuantityInStock
            };
            foreach (DocumentDetailCompositionBatch b in c.DocumentDetailCompositionBatches)
                component.DocumentDetailCompositionBatches.Add(new cEditingDocumentDetailComponentBatch() { ID = b.ID, ArticleBatchID = b.ArticleBatchID, ArticleBatch = b.ArticleBatch, Quantity = b.Quantity, QuantityX = b.QuantityX, QuantityY = b.QuantityY, QuantityZ = b.QuantityZ });
            foreach (DocumentDetailCompositionSerialNumber s in c.DocumentDetailCompositionSerialNumbers)
                component.DocumentDetailCompositionSerialNumbers.Add(new DocumentDetailCompositionSerialNumber() { ArticleSerialNumberID = s.ArticleSerialNumberID, SerialNumber = s.SerialNumber });
            // Recurses through the sub-components, giving the same tree that CreateComponent
            // wrote.
            foreach (DocumentDetailComposition sub in c.DocumentDetailCompositions)
                component.DocumentDetailCompositionComponents.Add(LoadComponent(sub));
            return component;
        }

        /// <summary>
        /// Copies an editing detail onto a stored detail (and creates its child rows).
        /// </summary>
        private void CopyToDocumentDetail(cEditingDocumentDetail e, DocumentDetail dd)
        {
            // Type, family and short designation always come from the article; Single throws when
            // neither the detail nor the database has it.
            Article article = e.Article ?? CompanyDatabase.Articles.Single(a => a.ID == e.ArticleID);
            dd.ArticleID = e.ArticleID;
            dd.TypedArticleCode = e.TypedArticleCode ?? article.ArticleCode;
            dd.Designation = e.Designation ?? article.Designation;
            dd.ShortDesignation = article.ShortDesignation ?? "";
            dd.ArticleMatrixID = e.ArticleMatrixID;
            dd.ArticleType = article.ArticleType;
            dd.ProductionType = (byte)e.ProductionType;
            dd.FamilyID = article.FamilyID;
            dd.SubFamilyID = article.SubFamilyID;
            dd.SubSubFamilyID = article.SubSubFamilyID;
            dd.Remarks = e.Remarks ?? "";
            dd.UnitID = e.UnitID;
            dd.UnitAbsoluteValue = e.UnitAbsoluteValue;
            // A missing stock sign is stored as "=", so such a line moves no stock.
            dd.StockTransactionType = e.StockTransactionType ?? "=";
            dd.UnitaryPriceWithoutTaxesBeforeDiscounts = e.UnitaryPriceWithoutTaxesBeforeDiscounts;
            dd.UnitaryPriceWithTaxesBeforeDiscounts = e.UnitaryPriceWithTaxesBeforeDiscounts;
            dd.DiscountPercentage1 = e.DiscountPercentage1;
            dd.DiscountPercentage2 = e.DiscountPercentage2;
            dd.DocumentDiscountPercentage = e.DocumentDiscountPercentage;
            dd.DocumentDiscountValueWithoutTaxes = e.DocumentDiscountValueWithoutTaxes;
            dd.PriceType = e.PriceType;
            dd.UnitaryPriceWithoutTaxesAfterDiscounts = e.UnitaryPriceWithoutTaxesAfterDiscounts;
            dd.UnitaryPriceWithTaxesAfterDiscounts = e.UnitaryPriceWithTaxesAfterDiscounts;
            dd.UnitaryRetemptionAtSourceWithoutTaxes = e.UnitaryRetemptionAtSourceWithoutTaxes;
            dd.QuantityX = e.QuantityX;
            dd.QuantityY = e.QuantityY;
            dd.QuantityZ = e.QuantityZ;
            dd.Quantity = e.Quantity;
            dd.QuantityForTotal = e.QuantityForTotal;
            dd.TotalWithoutTaxesBeforeDiscounts = e.TotalWithoutTaxesBeforeDiscounts;
            dd.TotalWithTaxesBeforeDiscounts = e.TotalWithTaxesBeforeDiscounts;
            dd.TotalWithoutTaxes = e.TotalWithoutTaxes;
            dd.TotalAppliedTaxes = e.TotalAppliedTaxes;
            dd.TotaRetemptionAtSourceWithoutTaxes = e.TotaRetemptionAtSourceWithoutTaxes;
            dd.TotalWithTaxes = e.TotalWithTaxes;
            dd.DeliveredQuantity = e.DeliveredQuantity;
            dd.IsTare = e.IsTare;
            dd.ArticleIssueNumberID = e.ArticleIssueNumberID;
            dd.IsDescriptive = e.IsDescriptive;
            dd.SortOrder = e.SortOrder;
            dd.PromotionID = e.PromotionID;
            dd.PromotionType = (byte)e.PromotionType;
            dd.PromotionPriceType = e.PromotionPriceType;
            dd.PromotionDiscountPercentage = e.PromotionDiscountPercentage;
            dd.PromotionTakeX = e.PromotionTakeX;
            dd.PromotionPayY = e.PromotionPayY;
            dd.PromotionDiscountFixedAmount = e.PromotionDiscountFixedAmount;
            dd.TaxExemptionReasonID = e.TaxExemptionReasonID;
            dd.IsCanceled = e.IsCanceled;
            dd.RequestCancelReasonID = e.RequestCancelReasonID;
            dd.IsRequested = e.IsRequested;
            dd.TableSplitNumber = e.TableSplitNumber;
            dd.QuantityInStock = e.QuantityInStock;
            dd.ParentDocumentDetailID = e.ParentDocumentDetailID;
            dd.InternalType = (byte)e.InternalType;
            dd.StartGroup = e.StartGroup;
            dd.SourceWarehouseID = e.SourceWarehouseID;
            dd.EntityID = e.EntityID;
            dd.QuestionID = e.QuestionID;

            // Child rows are only added here, never removed, so a replacement must delete the old
            // ones first (DeleteDocumentDetailChildren in ReplaceDocumentDetail).
            foreach (cEditingDocumentDetailTax tax in e.DocumentDetailTaxFees)
                dd.DocumentDetailTaxFees.Add(CreateDocumentDetailTaxFee(tax, dd));
            foreach (cEditingTaxValues t in e.DocumentDetailTotalTaxesFees)
            {
                dd.DocumentDetailTotalTaxesFees.Add(new DocumentDetailTotalTaxesFee()
                {
                    TaxBehavior = (byte)t.Behavior,
                    TaxFeeID = t.TaxFeeID,
                    Type = (byte)t.Type,
                    Percentage = t.Percentage,
                    FixedAmount = t.FixedAmount,
                    TotalAffected = t.TotalAffected,
                    Total = t.Total,
                    SAFTDesignationID = t.SAFTDesignationID,
                    SAFTLocation = t.SAFTLocation,
                    AccountTotalAffected = t.AccountTotalAffected,
                    Designation = t.Designation,
                    UnitDesignation = t.UnitDesignation,
                    CalculationType = (byte)t.CalculationType,
                    QuantityInBaseUnit = t.QuantityInBaseUnit,
                    EDICodeType = (byte?)t.EDICodeType
                });
            }
            foreach (cEditingDocumentDetailBatch b in e.DocumentDetailBatches)
                dd.DocumentDetailBatches.Add(new DocumentDetailBatch() { ArticleBatchID = b.ArticleBatchID, Quantity = b.Quantity, QuantityX = b.QuantityX, QuantityY = b.QuantityY, QuantityZ = b.QuantityZ });
            foreach (DocumentDetailSerialNumber s in e.DocumentDetailSerialNumbers)
            {
                // A serial number without an ID is looked up for the article by BFArticle; the ID
                // found is written back to the editing detail, so the stock movements made after
                // saving can use it.
                int? serialID = s.ArticleSerialNumberID ?? new BFArticle(CompanyDatabase, generalConfiguration).GetArticleSerialNumber(e.ArticleID, s.SerialNumber, true)?.ID;
                dd.DocumentDetailSerialNumbers.Add(new DocumentDetailSerialNumber() { SerialNumber = s.SerialNumber, ArticleSerialNumberID = serialID });
                s.ArticleSerialNumberID = serialID;
            }
            // Relations with no source detail are not stored.
            foreach (cEditingDocumentDetailRelation r in e.DocumentDetailRelations.Where(r => r.SourceDocumentDetailID.HasValue))
                dd.DocumentDetailRelations.Add(new DocumentDetailRelation() { SourceDocumentDetailID = r.SourceDocumentDetailID.Value, Quantity = r.Quantity, QuantityX = r.QuantityX, QuantityY = r.QuantityY, QuantityZ = r.QuantityZ, SourceIsFromOrder = r.SourceIsFromOrder, SourceDocumentReference = r.SourceDocumentReference });
            foreach (cEditingDocumentDetailDescriptive d in e.DocumentDetailDescriptives)
                dd.DocumentDetailDescriptives.Add(new DocumentDetailDescriptive() { DescriptiveID = d.DescriptiveID });
            foreach (cEditingMWISaleRelation m in e.MWISaleRelations)
                dd.MWISaleRelations.Add(new MWISaleRelation() { MWISaleID = m.MWISaleID, Quantity = m.Quantity, BalanceTransactionType = m.BalanceTransactionType });
            // Components start at the top level with no parent; CreateComponent builds the levels
            // below.
            foreach (cEditingDocumentDetailComponent c in e.DocumentDetailCompositions)
                dd.DocumentDetailCompositions.Add(CreateComponent(c, dd, null));
        }

        private DocumentDetailTaxFee CreateDocumentDetailTaxFee(cEditingDocumentDetailTax tax, DocumentDetail dd)
        {
            // Copies one tax onto a new row; taxes applied on this tax become child rows below.
            DocumentDetailTaxFee taxFee = new DocumentDetailTaxFee()
            {
                TaxFeeID = tax.TaxFeeID,
                Type = (byte)tax.Type,
                TaxablePercentageOfPrice = tax.TaxablePercentageOfPrice,
                ApplyOrder = tax.ApplyOrder,
                IncludePreviousTaxesFees = tax.IncludePreviousTaxesFees,
                Percentage = tax.Percentage,
                FixedAmount = tax.FixedAmount,
                SAFTDesignationID = tax.SAFTDesignationID,
                SAFTLocation = tax.SAFTLocation,
                Designation = tax.Designation,
                UnitDesignation = tax.UnitDesignation,
                CalculationType = (byte)tax.CalculationType,
                EDICodeType = (byte?)tax.TaxFeeRateEDICodeType
            };
            // Each tax on tax goes both under its parent row and straight into the detail's
            // collection, which is why loading reads only rows with no parent.
            foreach (cEditingDocumentDetailTax taxOnTax in tax.TaxesOnTax)
            {
                DocumentDetailTaxFee child = CreateDocumentDetailTaxFee(taxOnTax, dd);
                taxFee.DocumentDetailTaxFees.Add(child);
                dd.DocumentDetailTaxFees.Add(child);
            }
            return taxFee;
        }

        /// <summary>
        /// Builds one component row and, recursively, its sub-components, each added to its parent
        /// and to the detail's collection as well.
        /// </summary>
        private DocumentDetailComposition CreateComponent(cEditingDocumentDetailComponent c, DocumentDetail dd, DocumentDetailComposition parent)
        {
            DocumentDetailComposition composition = new DocumentDetailComposition()
            {
                ArticleID = c.ArticleID,
                ArticleComponentID = c.ArticleComponentID,
                ArticleType = (byte)c.ArticleType,
                ProductionType = (byte)c.ProductionType,
                Designation = c.Designation,
                FamilyID = c.FamilyID,
                SubFamilyID = c.SubFamilyID,
                SubSubFamilyID = c.SubSubFamilyID,
                SubSubSubFamilyID = c.SubSubSubFamilyID,
                UnitID = c.UnitID,
                UnitAbsoluteValue = c.UnitAbsoluteValue,
                Quantity = c.Quantity,
                QuantityX = c.QuantityX,
                QuantityY = c.QuantityY,
                QuantityZ = c.QuantityZ,
                ParentTotalQuantity = c.ParentTotalQuantity,
                SortOrder = c.SortOrder,
                SourceWarehouseID = c.SourceWarehouseID,
                Print = c.Print,
                UnitaryPriceWithoutTaxes = c.UnitaryPriceWithoutTaxes,
                TotalWithoutTaxes = c.TotalWithoutTaxes,
                QuantityInStock = c.QuantityInStock
            };
            foreach (cEditingDocumentDetailComponentBatch b in c.DocumentDetailCompositionBatches)
                composition.DocumentDetailCompositionBatches.Add(new DocumentDetailCompositionBatch() { ArticleBatchID = b.ArticleBatchID, Quantity = b.Quantity, QuantityX = b.QuantityX, QuantityY = b.QuantityY, QuantityZ = b.QuantityZ });
            foreach (DocumentDetailCompositionSerialNumber s in c.DocumentDetailCompositionSerialNumbers)
                composition.DocumentDetailCompositionSerialNumbers.Add(new DocumentDetailCompositionSerialNumber() { ArticleSerialNumberID = s.ArticleSerialNumberID, SerialNumber = s.SerialNumber });
            foreach (cEditingDocumentDetailComponent sub in c.DocumentDetailCompositionComponents)
            {
                DocumentDetailComposition child = CreateComponent(sub, dd, composition);
                composition.DocumentDetailCompositions.Add(child);
                dd.DocumentDetailCompositions.Add(child);
            }
            return composition;
        }

        /// <summary>
        /// Adds a detail to a document: stores it with its child rows and moves its stock; the
        /// callers recalculate the document's totals.
        /// </summary>
        public void InsertDocumentDetail(bool UpdateStock, DocumentHeader DocumentHeader, ref cEditingDocumentDetail EditingDocumentDetail, DateTime CurrentDateTime)
        {
            DocumentDetail newDocumentDetail;
            InsertDocumentDetail(UpdateStock, DocumentHeader, ref EditingDocumentDetail, CurrentDateTime, out newDocumentDetail);
        }

        public void InsertDocumentDetail(bool UpdateStock, DocumentHeader DocumentHeader, ref cEditingDocumentDetail EditingDocumentDetail, DateTime CurrentDateTime, out DocumentDetail NewDocumentDetail)
        {
            // A SortOrder of 0 means "append": with the last line at 5 the new one gets 6.
            if (EditingDocumentDetail.SortOrder == 0)
                EditingDocumentDetail.SortOrder = GetDocumentLastDocumentDetailSortOrder(DocumentHeader.ID) + 1;
            // An empty stock sign takes the header's sign, unlike CopyToDocumentDetail, which
            // stores "=" for a null sign.
            if (string.IsNullOrEmpty(EditingDocumentDetail.StockTransactionType))
                EditingDocumentDetail.StockTransactionType = DocumentHeader.StockTransactionType;

            NewDocumentDetail = new DocumentDetail() { DocumentHeaderID = DocumentHeader.ID };
            CopyToDocumentDetail(EditingDocumentDetail, NewDocumentDetail);
            CompanyDatabase.DocumentDetails.InsertOnSubmit(NewDocumentDetail);
            // The row is submitted before the stock move so the generated ID exists and can go
            // back to the editing detail.
            CompanyDatabase.SubmitChanges();
            EditingDocumentDetail.ID = NewDocumentDetail.ID;

            // Stock moves after the row is stored; the history is written only for table
            // documents, as AddDocumentDetailHistory decides.
            SetDocumentDetailStock(UpdateStock, DocumentHeader, EditingDocumentDetail, false);
            AddDocumentDetailHistory(NewDocumentDetail.ID, DocumentHeader, eDocumentDetailHistoryOperationType.Request, CurrentDateTime);
        }

        /// <summary>
        /// Replaces a stored detail by the editing one: the old stock movement is undone, the
        /// detail and its child rows rewritten, the new stock moved and the totals recalculated.
        /// False (with LastException) when it fails.
        /// </summary>
        public bool ReplaceDocumentDetail(bool UpdateStock, DocumentHeader DocumentHeader, int DocumentDetailID, ref cEditingDocumentDetail EditingDocumentDetail, DateTime CurrentDateTime)
        {
            DocumentDetail modifiedDocumentDetail;
            return ReplaceDocumentDetail(UpdateStock, DocumentHeader, DocumentDetailID, ref EditingDocumentDetail, CurrentDateTime, out modifiedDocumentDetail);
        }

        public bool ReplaceDocumentDetail(bool UpdateStock, DocumentHeader DocumentHeader, int DocumentDetailID, ref cEditingDocumentDetail EditingDocumentDetail, DateTime CurrentDateTime, out DocumentDetail ModifiedDocumentDetail)
        {
            ModifiedDocumentDetail = null;
            try
            {
                // Single throws for a missing detail; the catch below turns that into false.
                DocumentDetail documentDetail = CompanyDatabase.DocumentDetails.Single(dd => dd.ID == DocumentDetailID);
                // The stored state is read before anything changes, so reverting it puts back
                // exactly the stock the old version moved.
                cEditingDocumentDetail previous = LoadFromDocumentDetail(documentDetail);
                SetDocumentDetailStock(UpdateStock, DocumentHeader, previous, true);

                // Old child rows are deleted and submitted first because CopyToDocumentDetail only
                // adds rows; without this every child row would appear twice.
                DeleteDocumentDetailChildren(documentDetail);
                CompanyDatabase.SubmitChanges();

                EditingDocumentDetail.ID = DocumentDetailID;
                CopyToDocumentDetail(EditingDocumentDetail, documentDetail);
                CompanyDatabase.SubmitChanges();

                // The new version's stock is moved and the document's totals recalculated, which
                // InsertDocumentDetail leaves to its callers.
                SetDocumentDetailStock(UpdateStock, DocumentHeader, EditingDocumentDetail, false);
                new BFDocumentCalculation(CompanyDatabase, generalConfiguration).RecalculateDocumentValues(DocumentHeader);
                ModifiedDocumentDetail = documentDetail;
                return true;
            }
            catch (Exception ex)
            {
                // The exception is kept in LastException and reported as false instead of being
                // thrown.
                LastException = ex;
                return false;
            }
        }

        private void DeleteDocumentDetailChildren(DocumentDetail documentDetail)
        {
            // Deletes every child row of a detail; the composition list holds every level of
            // components, so their batches and serial numbers go too.
            CompanyDatabase.DocumentDetailTaxFees.DeleteAllOnSubmit(documentDetail.DocumentDetailTaxFees);
            CompanyDatabase.DocumentDetailTotalTaxesFees.DeleteAllOnSubmit(documentDetail.DocumentDetailTotalTaxesFees);
            CompanyDatabase.DocumentDetailBatches.DeleteAllOnSubmit(documentDetail.DocumentDetailBatches);
            CompanyDatabase.DocumentDetailSerialNumbers.DeleteAllOnSubmit(documentDetail.DocumentDetailSerialNumbers);
            CompanyDatabase.DocumentDetailRelations.DeleteAllOnSubmit(documentDetail.DocumentDetailRelations);
            CompanyDatabase.DocumentDetailDescriptives.DeleteAllOnSubmit(documentDetail.DocumentDetailDescriptives);
            CompanyDatabase.MWISaleRelations.DeleteAllOnSubmit(documentDetail.MWISaleRelations);
            foreach (DocumentDetailComposition composition in documentDetail.DocumentDetailCompositions)
            {
                CompanyDatabase.DocumentDetailCompositionBatches.DeleteAllOnSubmit(composition.DocumentDetailCompositionBatches);
                CompanyDatabase.DocumentDetailCompositionSerialNumbers.DeleteAllOnSubmit(composition.DocumentDetailCompositionSerialNumbers);
            }
            CompanyDatabase.DocumentDetailCompositions.DeleteAllOnSubmit(documentDetail.DocumentDetailCompositions);
        }

        /// <summary>
        /// Removes a detail: its stock is put back (refused when that would leave negative stock
        /// and CheckStock is asked), its child rows and the detail deleted and the totals
        /// recalculated.
        /// </summary>
        public cDocumentDetailRemoveResult RemoveDocumentDetail(bool UpdateStock, int DocumentDetailID, DateTime CurrentDateTime, bool CheckStock)
        {
            cDocumentDetailRemoveResult result = new cDocumentDetailRemoveResult() { DocumentDetailID = DocumentDetailID };
            try
            {
                DocumentDetail documentDetail = CompanyDatabase.DocumentDetails.SingleOrDefault(dd => dd.ID == DocumentDetailID);
                if (documentDetail == null)
                {
                    result.Code = eDocumentDetailRemoveResultCode.DocumentDetailNotFound;
                    return result;
                }
                DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.SingleOrDefault(dh => dh.ID == documentDetail.DocumentHeaderID);
                if (documentHeader == null)
                {
                    result.Code = eDocumentDetailRemoveResultCode.DocumentNotFound;
                    return result;
                }

                // The stored detail is turned into an editing one because GetStockMovements and
                // SetDocumentDetailStock work on that form.
                cEditingDocumentDetail editing = LoadFromDocumentDetail(documentDetail);
                // A canceled request already gave its stock back when it was canceled.
                bool moveStock = UpdateStock && !documentDetail.IsCanceled;
                // Removing a detail that brought stock in takes that stock out again.
                if (CheckStock && moveStock && editing.StockTransactionType == "+" && !HasEnoughStock(documentHeader, GetStockMovements(documentHeader, editing), new List<cStockMovement>()))
                {
                    // Refused before anything is changed, with the failing articles in
                    // listArticleWithoutEnoughStockForOperation.
                    result.Code = eDocumentDetailRemoveResultCode.StockNegative;
                    return result;
                }
                // Puts back the stock the line moved; when moveStock is false,
                // SetDocumentDetailStock does nothing.
                SetDocumentDetailStock(moveStock, documentHeader, editing, true);

                // Lines that hung under this one (extras, menu parts) are kept as top-level lines
                // rather than deleted.
                foreach (DocumentDetail child in CompanyDatabase.DocumentDetails.Where(dd => dd.ParentDocumentDetailID == DocumentDetailID))
                    child.ParentDocumentDetailID = null;
                CompanyDatabase.DocumentDetailHistories.DeleteAllOnSubmit(documentDetail.DocumentDetailHistories);
                DeleteDocumentDetailChildren(documentDetail);
                CompanyDatabase.DocumentDetails.DeleteOnSubmit(documentDetail);
                // All deletions go in a single SubmitChanges before the totals are recalculated.
                CompanyDatabase.SubmitChanges();

                new BFDocumentCalculation(CompanyDatabase, generalConfiguration).RecalculateDocumentValues(documentHeader);
                result.Code = eDocumentDetailRemoveResultCode.Success;
            }
            catch (Exception ex)
            {
                LastException = ex;
                result.Code = eDocumentDetailRemoveResultCode.Exception;
            }
            return result;
        }

        /// <summary>
        /// A stored detail the editing one can be added to: same article, matrix, issue number,
        /// unit, prices, discounts and taxes, no batches or serial numbers.
        /// </summary>
        public int? GetDocumentDetailWithSameStructure(DocumentHeader DocumentHeader, cEditingDocumentDetail EditingDocumentDetail)
        {
            // Lines with batches or serial numbers, and descriptive lines, are never merged.
            if (EditingDocumentDetail.DocumentDetailBatches.Any() || EditingDocumentDetail.DocumentDetailSerialNumbers.Any() || EditingDocumentDetail.IsDescriptive)
                return null;
            // Prices, discounts and tare must match exactly, since merging adds quantities and
            // keeps the stored line's prices.
            var candidates = CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == DocumentHeader.ID && dd.ArticleID == EditingDocumentDetail.ArticleID && dd.ArticleMatrixID == EditingDocumentDetail.ArticleMatrixID
                                                                      && dd.ArticleIssueNumberID == EditingDocumentDetail.ArticleIssueNumberID && dd.UnitID == EditingDocumentDetail.UnitID && !dd.IsDescriptive
                                                                      && dd.UnitaryPriceWithoutTaxesBeforeDiscounts == EditingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts && dd.UnitaryPriceWithTaxesBeforeDiscounts == EditingDocumentDetail.UnitaryPriceWithTaxesBeforeDiscounts
                                                                      && dd.DiscountPercentage1 == EditingDocumentDetail.DiscountPercentage1 && dd.DiscountPercentage2 == EditingDocumentDetail.DiscountPercentage2 && dd.IsTare == EditingDocumentDetail.IsTare
                                                                      && !dd.DocumentDetailBatches.Any() && !dd.DocumentDetailSerialNumbers.Any()).ToList();
            // Tax IDs are sorted on both sides so order doesn't matter: [1, 3] matches stored [3,
            // 1], but [1] doesn't match [1, 1].
            List<int> taxIDs = EditingDocumentDetail.DocumentDetailTaxFees.Select(t => t.TaxFeeID).OrderBy(id => id).ToList();
            foreach (DocumentDetail candidate in candidates)
            {
                if (candidate.DocumentDetailTaxFees.Where(t => t.ParentDocumentDetailTaxFeeID == null).Select(t => t.TaxFeeID).OrderBy(id => id).SequenceEqual(taxIDs))
                    return candidate.ID;
            }
            return null;
        }

        /// <summary>
        /// Adds the quantities (and relations) of an imported detail to an existing detail of
        /// the same structure, and recalculates it.
        /// </summary>
        public void JoinDetailsIntoExistingDocumentDetail(bool updateStock, DocumentHeader DocumentHeader, Currency DocumentCurrency, int ExistingDocumentDetailID, ref cEditingDocumentDetail importingEditingDocumentDetail, DateTime currentWorkingDateTime)
        {
            cEditingDocumentDetail existing;
            if (!LoadFromDocumentDetailID(ExistingDocumentDetailID, out existing))
                return;
            // Both quantities are added and the imported relations appended, so the merged line
            // keeps the links to every source line.
            existing.Quantity += importingEditingDocumentDetail.Quantity;
            existing.QuantityForTotal += importingEditingDocumentDetail.QuantityForTotal;
            existing.DocumentDetailRelations.AddRange(importingEditingDocumentDetail.DocumentDetailRelations);
            existing.MWISaleRelations.AddRange(importingEditingDocumentDetail.MWISaleRelations);
            // Components get parent quantities and totals for the new quantity before the line is
            // recalculated and saved.
            SetComponentParentQuantity(ref existing);
            new BFDocumentCalculation(CompanyDatabase, generalConfiguration).RecalculateDocumentDetailValues(DocumentHeader, DocumentCurrency, ref existing);
            ReplaceDocumentDetail(updateStock, DocumentHeader, ExistingDocumentDetailID, ref existing, currentWorkingDateTime);
            // The merged detail goes back to the caller through the ref parameter in place of the
            // imported one.
            importingEditingDocumentDetail = existing;
        }

        /// <summary>
        /// Links imported details to the detail they belong to (extras and menu components under
        /// their article), given as pairs of original detail and new detail.
        /// </summary>
        public void UpdateParentDocumentDetailID(int DocumentHeaderID, Dictionary<int, int> LinkedDetails)
        {
            // The keys are source detail IDs and the values the IDs of the new details made from
            // them.
            if (LinkedDetails == null || !LinkedDetails.Any())
                return;
            // The parent of each source detail that has one, keyed by the source detail's ID.
            var sourceParents = CompanyDatabase.DocumentDetails.Where(dd => LinkedDetails.Keys.Contains(dd.ID) && dd.ParentDocumentDetailID != null).ToDictionary(dd => dd.ID, dd => dd.ParentDocumentDetailID.Value);
            foreach (var link in LinkedDetails)
            {
                int sourceParentID;
                int newParentID;
                if (sourceParents.TryGetValue(link.Key, out sourceParentID) && LinkedDetails.TryGetValue(sourceParentID, out newParentID))
                {
                    // Only details of the given document are changed.
                    DocumentDetail newDetail = CompanyDatabase.DocumentDetails.SingleOrDefault(dd => dd.ID == link.Value && dd.DocumentHeaderID == DocumentHeaderID);
                    if (newDetail != null)
                        newDetail.ParentDocumentDetailID = newParentID;
                }
            }
            CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// Moves details to another document (a split of a table or a new document made from
        /// some details), with their stock when asked, and recalculates both documents.
        /// </summary>
        public void MoveDocumentDetails(List<int> DocumentDetailIDs, int TargetDocumentHeaderID, bool UpdateStock, bool RecalculateDocuments)
        {
            // Single throws when the target document doesn't exist.
            DocumentHeader target = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == TargetDocumentHeaderID);
            List<int> sourceHeaderIDs = new List<int>();
            // Moved details are appended after the target's last line, keeping their order from
            // the source by SortOrder.
            int sortOrder = GetDocumentLastDocumentDetailSortOrder(TargetDocumentHeaderID);
            foreach (DocumentDetail detail in CompanyDatabase.DocumentDetails.Where(dd => DocumentDetailIDs.Contains(dd.ID)).OrderBy(dd => dd.SortOrder).ToList())
            {
                DocumentHeader source = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == detail.DocumentHeaderID);
                if (!sourceHeaderIDs.Contains(source.ID))
                    sourceHeaderIDs.Add(source.ID);
                if (UpdateStock)
                {
                    // Stock is reverted with the source header and applied with the target header,
                    // so each document's warehouses and transaction type decide the movement.
                    cEditingDocumentDetail editing = LoadFromDocumentDetail(detail);
                    SetDocumentDetailStock(true, source, editing, true);
                    SetDocumentDetailStock(true, target, editing, false);
                }
                detail.DocumentHeaderID = TargetDocumentHeaderID;
                detail.SortOrder = ++sortOrder;
                // Every moved detail gets a Transfer history entry stamped with the current time,
                // whether or not the documents are table documents.
                CompanyDatabase.DocumentDetailHistories.InsertOnSubmit(new DocumentDetailHistory()
                {
                    DocumentDetailID = detail.ID,
                    UserAccountID = target.UserAccountID,
                    TerminalConfigurationID = target.TerminalConfigurationID,
                    OperationType = (byte)eDocumentDetailHistoryOperationType.Transfer,
                    OperationDate = DateTime.Now,
                    SourceDocumentHeaderID = source.ID,
                    SourceTableNumber = source.TableNumber,
                    SourceTableSplitNumber = source.TableSplitNumber,
                    TargetDocumentHeaderID = target.ID,
                    TargetTableNumber = target.TableNumber,
                    TargetTableSplitNumber = target.TableSplitNumber
                });
            }
            // A single SubmitChanges saves the moves and the history entries.
            CompanyDatabase.SubmitChanges();

            if (RecalculateDocuments)
            {
                BFDocumentCalculation bfCalc = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);
                foreach (int sourceHeaderID in sourceHeaderIDs)
                    bfCalc.RecalculateDocumentValues(sourceHeaderID);
                bfCalc.RecalculateDocumentValues(target);
            }
        }

        private void AddDocumentDetailHistory(int DocumentDetailID, DocumentHeader DocumentHeader, eDocumentDetailHistoryOperationType OperationType, DateTime OperationDate)
        {
            // Only table documents keep the history of their details (who requested, moved or
            // changed what).
            if (!DocumentHeader.TableNumber.HasValue)
                return;
            // The history entry is committed at once, separately from the caller's changes.
            CompanyDatabase.DocumentDetailHistories.InsertOnSubmit(new DocumentDetailHistory()
            {
                DocumentDetailID = DocumentDetailID,
                UserAccountID = DocumentHeader.UserAccountID,
                TerminalConfigurationID = DocumentHeader.TerminalConfigurationID,
                OperationType = (byte)OperationType,
                OperationDate = OperationDate,
                SourceDocumentHeaderID = DocumentHeader.ID,
                SourceTableNumber = DocumentHeader.TableNumber,
                SourceTableSplitNumber = DocumentHeader.TableSplitNumber
            });
            CompanyDatabase.SubmitChanges();
        }

        #endregion

        #region Descriptives

        /// <summary>
        /// The descriptives of a detail, or of its article when the detail has none of its own.
        /// </summary>
        public IQueryable<Descriptive> GetDocumentDetailDescriptivesQuery(int DocumentDetailID, int ArticleID)
        {
            // The descriptives stored on the detail, all of them whatever their Print flag.
            var own = from ddd in CompanyDatabase.DocumentDetailDescriptives
                      join d in CompanyDatabase.Descriptives on ddd.DescriptiveID equals d.ID
                      where ddd.DocumentDetailID == DocumentDetailID
                      select d;
            if (own.Any())
                return own.OrderBy(d => d.Code);
            // Only the article's descriptives marked for printing are used as the fallback; both
            // lists are sorted by Code.
            return (from ad in CompanyDatabase.ArticleDescriptives
                    join d in CompanyDatabase.Descriptives on ad.DescriptiveID equals d.ID
                    where ad.ArticleID == ArticleID && ad.Print
                    select d).OrderBy(d => d.Code);
        }

        public string GetFormatedDocumentDetailDescriptives(int DocumentDetailID, int ArticleID)
        {
            // Designations are joined with ", ", giving an empty string when there are none.
            return string.Join(", ", GetDocumentDetailDescriptivesQuery(DocumentDetailID, ArticleID).Select(d => d.Designation).ToList());
        }

        #endregion

        #region Article transactions

        /// <summary>
        /// Stock transactions of articles: each document detail (or component of a composed
        /// detail) of documents that match the filter, and inventory lines, in base units.
        /// </summary>
        public List<cArticleTransaction> GetListOfArticleTransactions(cListOfArticleTransactionsFilter Filter)
        {
            List<cArticleTransaction> result = new List<cArticleTransaction>();

            // Header filters go on this shared query, so both the detail and the component
            // transactions below obey them.
            var details = from dd in CompanyDatabase.DocumentDetails
                          join dh in CompanyDatabase.DocumentHeaders on dd.DocumentHeaderID equals dh.ID
                          select new { dd, dh };
            if (Filter.IsDeleted.HasValue) details = details.Where(x => x.dh.IsDeleted == Filter.IsDeleted.Value);
            if (Filter.IsClosed.HasValue) details = details.Where(x => x.dh.IsClosed == Filter.IsClosed.Value);
            if (Filter.OnlyIfAffectedStock == true) details = details.Where(x => x.dd.StockTransactionType != "=");
            if (Filter.StartDate.HasValue) details = details.Where(x => x.dh.DocumentDate >= Filter.StartDate.Value);
            if (Filter.EndDate.HasValue) details = details.Where(x => x.dh.DocumentDate <= Filter.EndDate.Value);
            if (Filter.ListWarehouseIDs != null && Filter.ListWarehouseIDs.Any())
                details = details.Where(x => Filter.ListWarehouseIDs.Contains(x.dd.SourceWarehouseID ?? x.dh.SourceWarehouseID) || (x.dh.TargetWarehouseID != null && Filter.ListWarehouseIDs.Contains(x.dh.TargetWarehouseID.Value)));
            if (Filter.AllowedDocumentTransactionTypes != null)
            {
                List<byte> types = Filter.AllowedDocumentTransactionTypes.Select(t => (byte)t).ToList();
                details = details.Where(x => types.Contains(x.dh.TransactionType));
            }
            if (Filter.DocumentDetailInternalTypes != null)
            {
                List<byte> internalTypes = Filter.DocumentDetailInternalTypes.Select(t => (byte)t).ToList();
                details = details.Where(x => internalTypes.Contains(x.dd.InternalType));
            }

            // Article filters apply to the detail's own article; components are filtered on their
            // component article further down.
            var direct = details;
            if (Filter.ArticleID.HasValue) direct = direct.Where(x => x.dd.ArticleID == Filter.ArticleID.Value);
            if (Filter.ArticleMatrixID.HasValue) direct = direct.Where(x => x.dd.ArticleMatrixID == Filter.ArticleMatrixID.Value);
            if (Filter.ArticleIssueNumberID.HasValue) direct = direct.Where(x => x.dd.ArticleIssueNumberID == Filter.ArticleIssueNumberID.Value);
            // The prefilter from GetArticlesIDsWithTransactionsForFilter limits details to
            // articles known to have detail transactions.
            if (Filter.ArticleIDsInTransactions != null) direct = direct.Where(x => Filter.ArticleIDsInTransactions.TransactionList.Contains(x.dd.ArticleID));

            foreach (var x in direct.ToList())
            {
                result.Add(new cArticleTransaction()
                {
                    Type = eArticleTransactionType.DocumentDetail,
                    Date = x.dh.DocumentDate,
                    ArticleID = x.dd.ArticleID,
                    MainArticleID = x.dd.ArticleID,
                    ProductionType = (eArticleProductionType)x.dd.ProductionType,
                    Batches = x.dd.DocumentDetailBatches.Select(b => new cArticleTransactionBatch() { ArticleBatchID = b.ArticleBatchID, QuantityInBaseUnit = b.Quantity * x.dd.UnitAbsoluteValue }).ToList(),
                    SerialNumbers = x.dd.DocumentDetailSerialNumbers.Select(s => new cArticleTransactionSerialNumber() { ArticleSerialNumberID = s.ArticleSerialNumberID, SerialNumber = s.SerialNumber, QuantityInBaseUnit = 1 }).ToList(),
                    SourceWarehouseID = x.dd.SourceWarehouseID ?? x.dh.SourceWarehouseID,
                    TargetWarehouseID = x.dh.TargetWarehouseID,
                    TransactionType = (eTransactionType)x.dh.TransactionType,
                    EntityType = (eEntityType)x.dh.EntityType,
                    StockTransactionType = x.dd.StockTransactionType,
                    QuantityInBaseUnit = x.dd.Quantity * x.dd.UnitAbsoluteValue,
                    Quantity = x.dd.Quantity,
                    Unit = x.dd.Unit,
                    UnitaryPriceWithoutTaxesAfterDiscountsInBaseUnit = x.dd.UnitAbsoluteValue == 0 ? 0 : x.dd.UnitaryPriceWithoutTaxesAfterDiscounts / (decimal)x.dd.UnitAbsoluteValue,
                    CurrencyID = x.dh.DocumentCurrencyID,
                    DocumentTypeID = x.dh.DocumentTypeID,
                    InternalType = (eDocumentDetailInternalType)x.dd.InternalType,
                    DocumentDetailID = x.dd.ID
                });
            }

            // Components are joined to the already filtered details, so they share the header
            // filters.
            var components = from ddc in CompanyDatabase.DocumentDetailCompositions
                             join x in details on ddc.DocumentDetailID equals x.dd.ID
                             select new { ddc, x.dd, x.dh };
            if (Filter.ArticleID.HasValue) components = components.Where(c => c.ddc.ArticleComponentID == Filter.ArticleID.Value);
            if (Filter.ArticleIDsInTransactions != null) components = components.Where(c => Filter.ArticleIDsInTransactions.ComponentTransactionsList.Contains(c.ddc.ArticleComponentID));
            // Components carry no matrix or issue number, so filtering by either leaves no
            // component transactions.
            if (Filter.ArticleMatrixID.HasValue || Filter.ArticleIssueNumberID.HasValue)
                components = components.Where(c => false);

            foreach (var c in components.ToList())
            {
                // Example: 2 per unit of a parent with 12 base units gives 24, then scaled by the
                // component's own unit factor.
                double quantity = c.ddc.Quantity * c.ddc.ParentTotalQuantity;
                result.Add(new cArticleTransaction()
                {
                    Type = eArticleTransactionType.DocumentDetailComposition,
                    Date = c.dh.DocumentDate,
                    ArticleID = c.ddc.ArticleComponentID,
                    MainArticleID = c.dd.ArticleID,
                    ProductionType = (eArticleProductionType)c.ddc.ProductionType,
                    Batches = c.ddc.DocumentDetailCompositionBatches.Select(b => new cArticleTransactionBatch() { ArticleBatchID = b.ArticleBatchID, QuantityInBaseUnit = b.Quantity * c.ddc.UnitAbsoluteValue }).ToList(),
                    SerialNumbers = c.ddc.DocumentDetailCompositionSerialNumbers.Select(s => new cArticleTransactionSerialNumber() { ArticleSerialNumberID = s.ArticleSerialNumberID, SerialNumber = s.SerialNumber, QuantityInBaseUnit = 1 }).ToList(),
                    SourceWarehouseID = c.ddc.SourceWarehouseID,
                    TargetWarehouseID = c.dh.TargetWarehouseID,
                    TransactionType = (eTransactionType)c.dh.TransactionType,
                    EntityType = (eEntityType)c.dh.EntityType,
                    StockTransactionType = c.dd.StockTransactionType,
                    QuantityInBaseUnit = quantity * c.ddc.UnitAbsoluteValue,
                    Quantity = quantity,
                    Unit = c.ddc.Unit,
                    UnitaryPriceWithoutTaxesAfterDiscountsInBaseUnit = c.ddc.UnitAbsoluteValue == 0 ? 0 : c.ddc.UnitaryPriceWithoutTaxes / (decimal)c.ddc.UnitAbsoluteValue,
                    CurrencyID = c.dh.DocumentCurrencyID,
                    DocumentTypeID = c.dh.DocumentTypeID,
                    InternalType = (eDocumentDetailInternalType)c.dd.InternalType,
                    DocumentDetailID = c.dd.ID,
                    ParentDocumentDetailCompositionID = c.ddc.ParentDocumentDetailCompositionID
                });
            }

            if (Filter.IncludeInventory)
            {
                // Only closed inventories count; the document filters (deleted, closed,
                // transaction types) don't apply to them.
                var inventory = from id in CompanyDatabase.InventoryDetails
                                join ih in CompanyDatabase.InventoryHeaders on id.InventoryHeaderID equals ih.ID
                                where ih.IsClosed
                                select new { id, ih };
                if (Filter.StartDate.HasValue) inventory = inventory.Where(i => i.ih.InventoryDate >= Filter.StartDate.Value);
                if (Filter.EndDate.HasValue) inventory = inventory.Where(i => i.ih.InventoryDate <= Filter.EndDate.Value);
                if (Filter.ListWarehouseIDs != null && Filter.ListWarehouseIDs.Any()) inventory = inventory.Where(i => Filter.ListWarehouseIDs.Contains(i.ih.WarehouseID));
                if (Filter.ArticleID.HasValue) inventory = inventory.Where(i => i.id.ArticleID == Filter.ArticleID.Value);
                if (Filter.ArticleMatrixID.HasValue) inventory = inventory.Where(i => i.id.ArticleMatrixID == Filter.ArticleMatrixID.Value);
                if (Filter.IgnoreInventoryHeaderID.HasValue) inventory = inventory.Where(i => i.ih.ID != Filter.IgnoreInventoryHeaderID.Value);
                if (Filter.ArticleIDsInTransactions != null) inventory = inventory.Where(i => Filter.ArticleIDsInTransactions.InventoryTransactionsList.Contains(i.id.ArticleID));

                foreach (var i in inventory.ToList())
                {
                    // Example: previous 10, new 7, factor 1 gives "-" with 3; no change gives "+"
                    // with 0.
                    double difference = (i.id.NewQuantity - i.id.PreviousQuantity) * i.id.UnitAbsoluteValue;
                    result.Add(new cArticleTransaction()
                    {
                        Type = eArticleTransactionType.Inventory,
                        Date = i.ih.InventoryDate,
                        ArticleID = i.id.ArticleID,
                        MainArticleID = i.id.ArticleID,
                        SourceWarehouseID = i.ih.WarehouseID,
                        StockTransactionType = difference >= 0 ? "+" : "-",
                        PreviousQuantityInBaseUnit = i.id.PreviousQuantity * i.id.UnitAbsoluteValue,
                        PreviousQuantity = i.id.PreviousQuantity,
                        QuantityInBaseUnit = Math.Abs(difference),
                        Quantity = Math.Abs(i.id.NewQuantity - i.id.PreviousQuantity),
                        Unit = i.id.Unit,
                        Batches = new List<cArticleTransactionBatch>(),
                        SerialNumbers = new List<cArticleTransactionSerialNumber>()
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// The articles that have transactions matching the filter (documents, components and
        /// inventories), so later per-article queries only look where there is something.
        /// </summary>
        public ArticleIDsInTransactions GetArticlesIDsWithTransactionsForFilter(cListOfArticleTransactionsFilter Filter)
        {
            // A copy of the filter without any article filter, so every article with a matching
            // transaction is collected.
            ArticleIDsInTransactions result = new ArticleIDsInTransactions();
            cListOfArticleTransactionsFilter filter = new cListOfArticleTransactionsFilter()
            {
                IsDeleted = Filter.IsDeleted,
                IsClosed = Filter.IsClosed,
                OnlyIfAffectedStock = Filter.OnlyIfAffectedStock,
                StartDate = Filter.StartDate,
                EndDate = Filter.EndDate,
                ListWarehouseIDs = Filter.ListWarehouseIDs,
                AllowedDocumentTransactionTypes = Filter.AllowedDocumentTransactionTypes,
                DocumentDetailInternalTypes = Filter.DocumentDetailInternalTypes,
                IgnoreInventoryHeaderID = Filter.IgnoreInventoryHeaderID,
                IncludeInventory = Filter.IncludeInventory
            };
            foreach (cArticleTransaction transaction in GetListOfArticleTransactions(filter))
            {
                // Each article is listed under the kind of transaction it has: document lines,
                // components, or anything else as inventory; Contains keeps each list free of
                // duplicates.
                List<int> list = transaction.Type == eArticleTransactionType.DocumentDetail ? result.TransactionList : transaction.Type == eArticleTransactionType.DocumentDetailComposition ? result.ComponentTransactionsList : result.InventoryTransactionsList;
                if (!list.Contains(transaction.ArticleID))
                    list.Add(transaction.ArticleID);
            }
            return result;
        }

        #endregion
    }
}
