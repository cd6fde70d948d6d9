/*
 * Handles article availability by service zone and warehouse, gathers allergen names across nested
 * article compositions, and saves article prices with an optional history record. Availability
 * checks read active service zones and their Type 0 zone-article rows, and read a zone's list type
 * to decide whether those rows include or exclude articles. The allergen path first collects the
 * article and all its nested components, then joins those IDs against the allergen tables into one
 * newline-separated string. Saving prices finds or creates the row keyed by article, currency and
 * price group, compares the old and new values before overwriting them, submits, and only then
 * writes a history snapshot. The nested classes are plain data holders for matrices, descriptives
 * and price edits.
 */
namespace Web.BusinessFunctions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DorneTia;

    public partial class BFArticle
    {
        /// <summary>
        /// Rebuilds the lookup from scratch on each call, keeping only zone-article rows whose Type
        /// is 0 and keying each by GetServiceZoneArticleKey. Dictionary.Add throws if two rows
        /// produce the same key, so that key must be unique among Type 0 rows.
        /// </summary>
        public void CacheServiceZoneArticles()
        {
            // A new dictionary replaces the old one, so entries cached by an earlier call do not
            // survive a refresh.
            dicCachedServiceZoneArticles = new Dictionary<string, ServiceZoneArticle>();
            foreach (var cached in CompanyDatabase.ServiceZoneArticles.Where(sza => sza.Type == (int)0))
            {
                dicCachedServiceZoneArticles.Add(GetServiceZoneArticleKey(cached), cached);
            }
        }

        /// <summary>
        /// Returns true as soon as any active service zone linked to one of the given warehouses
        /// reports the article as available, and false when the warehouse list is empty, no active
        /// zone matches, or no matching zone accepts the article.
        /// </summary>
        public bool IsAvailableForWarehouses(int articleID, List<int> warehouseIDs)
        {
            var sequence = from sz in CompanyDatabase.ServiceZones
                           where sz.IsActive && warehouseIDs.Contains(sz.WarehouseID)
                           select new
                           {
                               sz.ID,
                               sz.ArticleListType,
                           };

            // Distinct on the anonymous (ID, ArticleListType) pair keeps the same zone from being
            // checked twice.
            foreach (var item in sequence.Distinct())
            {
                // The stored list type is cast back to the enum so IsAvailableForServiceZone can
                // decide whether the zone's rows include or exclude the article.
                if (IsAvailableForServiceZone(item.ID, (eServiceZoneArticleListType)item.ArticleListType, articleID))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the union of articles available in the requested zones. Requested IDs with no
        /// matching zone are ignored, and an empty request gives an empty list. For example, with
        /// articles 1 to 5, zone A listing {3,5} and zone B of the except-selected type listing
        /// {2}: A adds 3 and 5, B adds 1, 3, 4 and 5, and the result is {1,3,4,5}.
        /// </summary>
        public List<int> GetSortedArticleIDsAvailabeInServiceZones(List<int> serviceZoneIDs)
        {
            var articleIDs = new List<int>();

            foreach (var serviceZone in CompanyDatabase.ServiceZones.Where(sz => serviceZoneIDs.Contains(sz.ID)))
            {
                // The query is deferred, so it is run against the database once for the Any check
                // and again when its IDs are used.
                var query = from serviceZoneArticle in CompanyDatabase.ServiceZoneArticles
                            where serviceZoneArticle.ServiceZoneID == serviceZone.ID && serviceZoneArticle.Type == (int)0
                            select serviceZoneArticle.ArticleID;

                // In this list type the zone's rows are exclusions, so availability is every
                // article minus the listed ones. In any other type the rows themselves are the
                // available articles.
                if (serviceZone.ArticleListType == (byte)eServiceZoneArticleListType.AllAvailableExceptSelected)
                {
                    if (!query.Any())
                    {
                        // If any requested zone of this list type has no Type 0 rows, the
                        // whole call returns null rather than a list. Callers must check for null,
                        // and IDs already gathered from earlier zones are discarded.
                        return null;
                    }

                    // Except works as a set difference, so article IDs come out without duplicates
                    // even before the final Distinct.
                    articleIDs.AddRange(CompanyDatabase.Articles.Select(a => a.ID).Except(query));
                }
                else
                {
                    articleIDs.AddRange(query);
                }
            }

            // Several zones can add the same article, so duplicates are removed before an
            // ascending sort gives a stable order for callers.
            articleIDs = articleIDs.Distinct().ToList();
            articleIDs.Sort();
            return articleIDs;
        }

        /// <summary>
        /// Starts the list with the article itself and, if it is a composition, adds every
        /// component at any depth. For example, article 10 made of 11 and 12, where 12 is itself
        /// made of 11, collects 10, 11, 12 and 11, which Distinct reduces to 10, 11 and 12.
        /// </summary>
        public List<int> GetArticleIDsForAllergenics(int articleID)
        {
            var returnList = new List<int>();
            returnList.Add(articleID);
            var articleInfo = GetArticleInfo(articleID);

            if (articleInfo.ArticleType == (int)eArticleType.Composition)
            {
                GetArticleComponentsIDsForAllergenics(ref returnList, articleID);
            }

            return returnList.Distinct().ToList();
        }

        /// <summary>
        /// Walks the tree depth-first, adding each component before descending into it when it is
        /// itself a composition. Components shared by several branches are added more than once,
        /// and the caller removes them.
        /// </summary>
        private void GetArticleComponentsIDsForAllergenics(ref List<int> articleIDs, int articleID)
        {
            var articleComposition = CompanyDatabase.ArticleCompositions.Where(ac => ac.ArticleID == articleID);
            foreach (var component in articleComposition)
            {
                articleIDs.Add(component.ArticleComponentID);
                var articleInfo = GetArticleInfo(component.ArticleComponentID);
                if (articleInfo.ArticleType == (int)eArticleType.Composition)
                {
                    GetArticleComponentsIDsForAllergenics(ref articleIDs, component.ArticleComponentID);
                }
            }
        }

        /// <summary>
        /// Expands the article into itself plus all nested components, so allergens of ingredients
        /// count toward the parent article.
        /// </summary>
        public string GetArticleAllergenicsDesignation(int articleID)
        {
            return GetArticleAllergenicsDesignation(GetArticleIDsForAllergenics(articleID));
        }

        /// <summary>
        /// Joins allergens to the article-allergen link rows for the given IDs and selects their
        /// designations. Distinct makes an allergen shared by several components appear once, and
        /// the lines are joined with Environment.NewLine. With no matches the result is an empty
        /// string.
        /// </summary>
        public string GetArticleAllergenicsDesignation(List<int> articleIDs)
        {
            var queryArticleAllergenics = from al in CompanyDatabase.Allergenics
                                          join aal in CompanyDatabase.ArticleAllergenics on al.ID equals aal.AllergenicID
                                          where articleIDs.Contains(aal.ArticleID)
                                          orderby al.Designation
                                          select al.Designation;

            return String.Join(Environment.NewLine, queryArticleAllergenics.Distinct());
        }

        /// <summary>
        /// The price row is identified by article, currency and price group together. Editing a
        /// different group or currency for the same article creates or updates a separate row.
        /// </summary>
        public void SaveArticlePrices(DateTime currentWorkingDateTime, int userACcountID, cArticlePrice changedArticlePrice, eArticlePriceChangeLocation location)
        {
            ArticlePrice articlePrice = CompanyDatabase.ArticlePrices.Where(ap => ap.ArticleID == changedArticlePrice.ArticleID
                && ap.CurrencyID == changedArticlePrice.CurrencyID && ap.GroupPrice == changedArticlePrice.GroupPrice).FirstOrDefault();

            // No stored row for this key, so a new entity is created with only its key fields set.
            // Its price fields still hold their initial values when compared below.
            if (articlePrice == null)
            {
                articlePrice = new ArticlePrice();
                articlePrice.ArticleID = changedArticlePrice.ArticleID;
                articlePrice.CurrencyID = changedArticlePrice.CurrencyID;
                articlePrice.GroupPrice = changedArticlePrice.GroupPrice;
            }

            // History is tracked only for the local currency, and the comparison must happen here,
            // before the new values are copied over the entity, or it would always find no change.
            bool isPriceHistoryChange = false;
            if (articlePrice.CurrencyID == generalConfiguration.LocalCurrencyID)
            {
                isPriceHistoryChange = ChangedPrices(articlePrice, changedArticlePrice);
            }

            // Every cost and sales price field is overwritten, whether or not it changed.
            // AverageCostPrice on the edit object is not carried over.
            articlePrice.GrossCostPrice = changedArticlePrice.GrossCostPrice;
            articlePrice.NetCostPrice = changedArticlePrice.NetCostPrice;
            articlePrice.SalesPrice1WithoutTaxesFees = changedArticlePrice.SalesPrice1WithoutTaxesFees;
            articlePrice.SalesPrice2WithoutTaxesFees = changedArticlePrice.SalesPrice2WithoutTaxesFees;
            articlePrice.SalesPrice3WithoutTaxesFees = changedArticlePrice.SalesPrice3WithoutTaxesFees;
            articlePrice.SalesPrice4WithoutTaxesFees = changedArticlePrice.SalesPrice4WithoutTaxesFees;
            articlePrice.SalesPrice5WithoutTaxesFees = changedArticlePrice.SalesPrice5WithoutTaxesFees;
            articlePrice.SalesPrice6WithoutTaxesFees = changedArticlePrice.SalesPrice6WithoutTaxesFees;
            articlePrice.SalesPrice7WithoutTaxesFees = changedArticlePrice.SalesPrice7WithoutTaxesFees;
            articlePrice.SalesPrice8WithoutTaxesFees = changedArticlePrice.SalesPrice8WithoutTaxesFees;
            articlePrice.SalesPrice9WithoutTaxesFees = changedArticlePrice.SalesPrice9WithoutTaxesFees;
            articlePrice.SalesPriceExtraWithoutTaxesFees = changedArticlePrice.SalesPriceExtraWithoutTaxesFees;
            articlePrice.SalesPriceHoldWithoutTaxesFees = changedArticlePrice.SalesPriceHoldWithoutTaxesFees;
            articlePrice.SalesPrice1WithTaxesFees = changedArticlePrice.SalesPrice1WithTaxesFees;
            articlePrice.SalesPrice2WithTaxesFees = changedArticlePrice.SalesPrice2WithTaxesFees;
            articlePrice.SalesPrice3WithTaxesFees = changedArticlePrice.SalesPrice3WithTaxesFees;
            articlePrice.SalesPrice4WithTaxesFees = changedArticlePrice.SalesPrice4WithTaxesFees;
            articlePrice.SalesPrice5WithTaxesFees = changedArticlePrice.SalesPrice5WithTaxesFees;
            articlePrice.SalesPrice6WithTaxesFees = changedArticlePrice.SalesPrice6WithTaxesFees;
            articlePrice.SalesPrice7WithTaxesFees = changedArticlePrice.SalesPrice7WithTaxesFees;
            articlePrice.SalesPrice8WithTaxesFees = changedArticlePrice.SalesPrice8WithTaxesFees;
            articlePrice.SalesPrice9WithTaxesFees = changedArticlePrice.SalesPrice9WithTaxesFees;
            articlePrice.SalesPriceExtraWithTaxesFees = changedArticlePrice.SalesPriceExtraWithTaxesFees;
            articlePrice.SalesPriceHoldWithTaxesFees = changedArticlePrice.SalesPriceHoldWithTaxesFees;

            // An ID of zero or less marks an entity that has not been stored yet, so only then is
            // it queued for insert. Existing rows are tracked and saved by the submit that
            // follows.
            if (articlePrice.ID <= 0)
            {
                CompanyDatabase.ArticlePrices.InsertOnSubmit(articlePrice);
            }
            CompanyDatabase.SubmitChangesResolveConflict();

            // The history row is written after the price submit and committed in its own
            // SubmitChanges, so it records the values just saved.
            if (isPriceHistoryChange)
            {
                KeepChangesHistory(currentWorkingDateTime, userACcountID, articlePrice, location);
            }

        }

        /// <summary>
        /// Returns true if any of the 24 compared fields differs: gross and net cost plus the nine
        /// numbered, extra and hold sales prices, each with and without taxes and fees.
        /// AverageCostPrice is not part of the comparison.
        /// </summary>
        private bool ChangedPrices(ArticlePrice savedArticlePrice, cArticlePrice editedArticlePrice)
        {
            return savedArticlePrice.GrossCostPrice != editedArticlePrice.GrossCostPrice
                            || savedArticlePrice.NetCostPrice != editedArticlePrice.NetCostPrice
                            || savedArticlePrice.SalesPrice1WithoutTaxesFees != editedArticlePrice.SalesPrice1WithoutTaxesFees
                            || savedArticlePrice.SalesPrice2WithoutTaxesFees != editedArticlePrice.SalesPrice2WithoutTaxesFees
                            || savedArticlePrice.SalesPrice3WithoutTaxesFees != editedArticlePrice.SalesPrice3WithoutTaxesFees
                            || savedArticlePrice.SalesPrice4WithoutTaxesFees != editedArticlePrice.SalesPrice4WithoutTaxesFees
                            || savedArticlePrice.SalesPrice5WithoutTaxesFees != editedArticlePrice.SalesPrice5WithoutTaxesFees
                            || savedArticlePrice.SalesPrice6WithoutTaxesFees != editedArticlePrice.SalesPrice6WithoutTaxesFees
                            || savedArticlePrice.SalesPrice7WithoutTaxesFees != editedArticlePrice.SalesPrice7WithoutTaxesFees
                            || savedArticlePrice.SalesPrice8WithoutTaxesFees != editedArticlePrice.SalesPrice8WithoutTaxesFees
                            || savedArticlePrice.SalesPrice9WithoutTaxesFees != editedArticlePrice.SalesPrice9WithoutTaxesFees
                            || savedArticlePrice.SalesPriceExtraWithoutTaxesFees != editedArticlePrice.SalesPriceExtraWithoutTaxesFees
                            || savedArticlePrice.SalesPriceHoldWithoutTaxesFees != editedArticlePrice.SalesPriceHoldWithoutTaxesFees
                            || savedArticlePrice.SalesPrice1WithTaxesFees != editedArticlePrice.SalesPrice1WithTaxesFees
                            || savedArticlePrice.SalesPrice2WithTaxesFees != editedArticlePrice.SalesPrice2WithTaxesFees
                            || savedArticlePrice.SalesPrice3WithTaxesFees != editedArticlePrice.SalesPrice3WithTaxesFees
                            || savedArticlePrice.SalesPrice4WithTaxesFees != editedArticlePrice.SalesPrice4WithTaxesFees
                            || savedArticlePrice.SalesPrice5WithTaxesFees != editedArticlePrice.SalesPrice5WithTaxesFees
                            || savedArticlePrice.SalesPrice6WithTaxesFees != editedArticlePrice.SalesPrice6WithTaxesFees
                            || savedArticlePrice.SalesPrice7WithTaxesFees != editedArticlePrice.SalesPrice7WithTaxesFees
                            || savedArticlePrice.SalesPrice8WithTaxesFees != editedArticlePrice.SalesPrice8WithTaxesFees
                            || savedArticlePrice.SalesPrice9WithTaxesFees != editedArticlePrice.SalesPrice9WithTaxesFees
                            || savedArticlePrice.SalesPriceExtraWithTaxesFees != editedArticlePrice.SalesPriceExtraWithTaxesFees
                            || savedArticlePrice.SalesPriceHoldWithTaxesFees != editedArticlePrice.SalesPriceHoldWithTaxesFees;
        }

        /// <summary>
        /// Stores a full snapshot of the saved price row with the change date, user and where the
        /// change was made. The location enum is stored as a byte, and the row is committed at once
        /// by its own SubmitChanges.
        /// </summary>
        private void KeepChangesHistory(DateTime changedDate, int userAccountID, ArticlePrice articlePrice, eArticlePriceChangeLocation location)
        {
            CompanyDatabase.ArticleHistories.InsertOnSubmit(new ArticleHistory
            {
                ArticleID = articlePrice.ArticleID,

                ChangeDate = changedDate,
                UserAccountID = userAccountID,

                CurrencyID = articlePrice.CurrencyID,
                GroupPrice = articlePrice.GroupPrice,
                GrossCostPrice = articlePrice.GrossCostPrice,
                NetCostPrice = articlePrice.NetCostPrice,
                SalesPrice1WithoutTaxesFees = articlePrice.SalesPrice1WithoutTaxesFees,
                SalesPrice2WithoutTaxesFees = articlePrice.SalesPrice2WithoutTaxesFees,
                SalesPrice3WithoutTaxesFees = articlePrice.SalesPrice3WithoutTaxesFees,
                SalesPrice4WithoutTaxesFees = articlePrice.SalesPrice4WithoutTaxesFees,
                SalesPrice5WithoutTaxesFees = articlePrice.SalesPrice5WithoutTaxesFees,
                SalesPrice6WithoutTaxesFees = articlePrice.SalesPrice6WithoutTaxesFees,
                SalesPrice7WithoutTaxesFees = articlePrice.SalesPrice7WithoutTaxesFees,
                SalesPrice8WithoutTaxesFees = articlePrice.SalesPrice8WithoutTaxesFees,
                SalesPrice9WithoutTaxesFees = articlePrice.SalesPrice9WithoutTaxesFees,
                SalesPriceExtraWithoutTaxesFees = articlePrice.SalesPriceExtraWithoutTaxesFees,
                SalesPriceHoldWithoutTaxesFees = articlePrice.SalesPriceHoldWithoutTaxesFees,
                SalesPrice1WithTaxesFees = articlePrice.SalesPrice1WithTaxesFees,
                SalesPrice2WithTaxesFees = articlePrice.SalesPrice2WithTaxesFees,
                SalesPrice3WithTaxesFees = articlePrice.SalesPrice3WithTaxesFees,
                SalesPrice4WithTaxesFees = articlePrice.SalesPrice4WithTaxesFees,
                SalesPrice5WithTaxesFees = articlePrice.SalesPrice5WithTaxesFees,
                SalesPrice6WithTaxesFees = articlePrice.SalesPrice6WithTaxesFees,
                SalesPrice7WithTaxesFees = articlePrice.SalesPrice7WithTaxesFees,
                SalesPrice8WithTaxesFees = articlePrice.SalesPrice8WithTaxesFees,
                SalesPrice9WithTaxesFees = articlePrice.SalesPrice9WithTaxesFees,
                SalesPriceExtraWithTaxesFees = articlePrice.SalesPriceExtraWithTaxesFees,
                SalesPriceHoldWithTaxesFees = articlePrice.SalesPriceHoldWithTaxesFees,

                ChangeLocation = location.AsByte()
            });
            CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// These three wrappers differ only in what they pass to GetArticles: a service zone ID or
        /// null, and a flag that only GetAllArticlesWithCategories sets to true.
        /// </summary>
        public HashSet<int> GetAllArticlesIDs()
        {
            return GetArticles(null, false);
        }

        public HashSet<int> GetAllArticlesIDsAvailable(int serviceZoneID)
        {
            return GetArticles(serviceZoneID, false);
        }

        public HashSet<int> GetAllArticlesWithCategories()
        {
            return GetArticles(null, true);
        }

        /// <summary>
        /// Groups an article matrix with up to nine dimension attributes. Any attribute or the
        /// matrix itself may be passed as null.
        /// </summary>
        public class cArticleMatrix
        {
            public int? ArticleMatrixID;
            public ArticleMatrix ArticleMatrix;
            public DimensionAttribute DimensionAttribute1;
            public DimensionAttribute DimensionAttribute2;
            public DimensionAttribute DimensionAttribute3;
            public DimensionAttribute DimensionAttribute4;
            public DimensionAttribute DimensionAttribute5;
            public DimensionAttribute DimensionAttribute6;
            public DimensionAttribute DimensionAttribute7;
            public DimensionAttribute DimensionAttribute8;
            public DimensionAttribute DimensionAttribute9;

            public cArticleMatrix(DimensionAttribute dimensionAttribute1
                , DimensionAttribute dimensionAttribute2
                , DimensionAttribute dimensionAttribute3
                , DimensionAttribute dimensionAttribute4
                , DimensionAttribute dimensionAttribute5
                , DimensionAttribute dimensionAttribute6
                , DimensionAttribute dimensionAttribute7
                , DimensionAttribute dimensionAttribute8
                , DimensionAttribute dimensionAttribute9
                , ArticleMatrix articleMatrix)
            {
                // ArticleMatrixID stays null when no matrix is given, so callers can test the ID
                // without dereferencing ArticleMatrix.
                if (articleMatrix != null)
                {
                    this.ArticleMatrixID = articleMatrix.ID;
                }
                this.ArticleMatrix = articleMatrix;
                this.DimensionAttribute1 = dimensionAttribute1;
                this.DimensionAttribute2 = dimensionAttribute2;
                this.DimensionAttribute3 = dimensionAttribute3;
                this.DimensionAttribute4 = dimensionAttribute4;
                this.DimensionAttribute5 = dimensionAttribute5;
                this.DimensionAttribute6 = dimensionAttribute6;
                this.DimensionAttribute7 = dimensionAttribute7;
                this.DimensionAttribute8 = dimensionAttribute8;
                this.DimensionAttribute9 = dimensionAttribute9;
            }
        }

        /// <summary>
        /// Private price holder with cost, average cost and average sale prices, and only five
        /// sales price levels with and without taxes and fees, fewer than cArticlePrice carries.
        /// </summary>
        private class cPrices
        {
            public decimal GrossCostPrice;
            public decimal NetCostPrice;
            public decimal AverageCostPrice;
            public decimal AverageSalePrice;
            public decimal SalesPrice1WithoutTaxesFees;
            public decimal SalesPrice2WithoutTaxesFees;
            public decimal SalesPrice3WithoutTaxesFees;
            public decimal SalesPrice4WithoutTaxesFees;
            public decimal SalesPrice5WithoutTaxesFees;
            public decimal SalesPrice1WithTaxesFees;
            public decimal SalesPrice2WithTaxesFees;
            public decimal SalesPrice3WithTaxesFees;
            public decimal SalesPrice4WithTaxesFees;
            public decimal SalesPrice5WithTaxesFees;
        }

        /// <summary>
        /// Plain data holder pairing an ID and numeric code with a designation and a print flag.
        /// </summary>
        public class cDescriptive
        {
            public int ID;
            public string Designation;
            public bool Print;
            public int Code;
        }

        public partial class cArticlePrice
        {
            /// <summary>
            /// Carries an edited price row into SaveArticlePrices. CurrencyID, ArticleID and
            /// GroupPrice together select the stored row to update or create.
            /// </summary>
            public int ID;
            public int CurrencyID;
            public int ArticleID;
            /// <summary>
            /// Defaults to group "A", so a caller that never sets it reads and writes the group "A"
            /// row for the article and currency.
            /// </summary>
            public string GroupPrice = "A";

            public decimal GrossCostPrice;
            public decimal NetCostPrice;
            /// <summary>
            /// This value is neither compared nor copied by SaveArticlePrices, so setting it has no
            /// effect on the saved price or its history.
            /// </summary>
            public decimal AverageCostPrice;
            /// <summary>
            /// The nine numbered levels plus extra and hold exist both without and with taxes and
            /// fees. SaveArticlePrices copies and compares each one field by field, so a new level
            /// has to be added in all three places.
            /// </summary>
            public decimal SalesPrice1WithoutTaxesFees;
            public decimal SalesPrice2WithoutTaxesFees;
            public decimal SalesPrice3WithoutTaxesFees;
            public decimal SalesPrice4WithoutTaxesFees;
            public decimal SalesPrice5WithoutTaxesFees;
            public decimal SalesPrice6WithoutTaxesFees;
            public decimal SalesPrice7WithoutTaxesFees;
            public decimal SalesPrice8WithoutTaxesFees;
            public decimal SalesPrice9WithoutTaxesFees;
            public decimal SalesPriceExtraWithoutTaxesFees;
            public decimal SalesPriceHoldWithoutTaxesFees;
            public decimal SalesPrice1WithTaxesFees;
            public decimal SalesPrice2WithTaxesFees;
            public decimal SalesPrice3WithTaxesFees;
            public decimal SalesPrice4WithTaxesFees;
            public decimal SalesPrice5WithTaxesFees;
            public decimal SalesPrice6WithTaxesFees;
            public decimal SalesPrice7WithTaxesFees;
            public decimal SalesPrice8WithTaxesFees;
            public decimal SalesPrice9WithTaxesFees;
            public decimal SalesPriceExtraWithTaxesFees;
            public decimal SalesPriceHoldWithTaxesFees;
        }
    }
}
