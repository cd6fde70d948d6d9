/*
 * Article lookups for the business layer, all reading and writing through the shared
 * CompanyDatabase context. They answer whether an article is available in a service zone and
 * whether a code is already taken, and they find or create periodicities, themes and publishers by
 * designation. They also handle the matrix rows that pair an article with one attribute per
 * dimension, check and format serial numbers, and do price work: valuing a composition, previewing
 * an average cost, copying prices to other currencies and reading a supplier's trade agreement.
 * Methods that create rows call SubmitChanges at once, which also writes any other change pending
 * on the same context. Availability checks use dicCachedServiceZoneArticles when it is non-null
 * and query the database otherwise.
 */
namespace Web.BusinessFunctions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DorneTia;
    using Web.MTransactions;

    public partial class BFArticle
    {
        #region Service zones

        /// <summary>
        /// Both overloads build the key that cache lookups use. For example, zone 3 and article 17
        /// give "3|17"; the separator keeps pairs such as 1,23 and 12,3 apart.
        /// </summary>
        private static string GetServiceZoneArticleKey(ServiceZoneArticle ServiceZoneArticle)
        {
            return GetServiceZoneArticleKey(ServiceZoneArticle.ServiceZoneID, ServiceZoneArticle.ArticleID);
        }

        private static string GetServiceZoneArticleKey(int ServiceZoneID, int ArticleID)
        {
            return string.Format("{0}|{1}", ServiceZoneID, ArticleID);
        }

        public bool IsAvailableForServiceZone(ServiceZone ServiceZone, int ArticleID)
        {
            // A null zone means no restriction, so every article counts as available.
            if (ServiceZone == null)
                return true;
            return IsAvailableForServiceZone(ServiceZone.ID, (eServiceZoneArticleListType)ServiceZone.ArticleListType, ArticleID);
        }

        /// <summary>
        /// The zone's article list (rows of type 0) holds the exceptions: for the
        /// AllAvailableExceptSelected type every article but the listed ones is available, for the
        /// other type only the listed ones, as GetSortedArticleIDsAvailabeInServiceZones reads it. Uses the cache of
        /// CacheServiceZoneArticles when it was filled.
        /// </summary>
        public bool IsAvailableForServiceZone(int ServiceZoneID, eServiceZoneArticleListType ListType, int ArticleID)
        {
            // The cached path only tests whether the key exists, while the database path reads
            // rows of type 0. For example, a listed article is unavailable when the type is
            // AllAvailableExceptSelected and available under the other type; an unlisted one is
            // the reverse.
            bool listed = dicCachedServiceZoneArticles != null
                          ? dicCachedServiceZoneArticles.ContainsKey(GetServiceZoneArticleKey(ServiceZoneID, ArticleID))
                          : CompanyDatabase.ServiceZoneArticles.Any(sza => sza.ServiceZoneID == ServiceZoneID && sza.ArticleID == ArticleID && sza.Type == (int)0);
            return ListType == eServiceZoneArticleListType.AllAvailableExceptSelected ? !listed : listed;
        }

        /// <summary>
        /// IDs of the articles, all or those available in a service zone, optionally only those
        /// with a category (for the POS buttons).
        /// </summary>
        private HashSet<int> GetArticles(int? ServiceZoneID, bool OnlyWithCategories)
        {
            var articles = CompanyDatabase.Articles.AsQueryable();
            // An article qualifies with a non-zero category or with a category-type zone row in
            // any service zone, not only the zone asked for.
            if (OnlyWithCategories)
                articles = articles.Where(a => a.Category != 0 || CompanyDatabase.ServiceZoneArticles.Any(sza => sza.ArticleID == a.ID && sza.Type == (byte)ServiceZoneArticle.eType.Category));
            HashSet<int> result = new HashSet<int>(articles.Select(a => a.ID));
            if (ServiceZoneID.HasValue)
            {
                int serviceZoneID = ServiceZoneID.Value;
                // An unknown zone ID leaves the result unfiltered, so all articles that passed the
                // category test are returned.
                ServiceZone serviceZone = CompanyDatabase.ServiceZones.SingleOrDefault(sz => sz.ID == serviceZoneID);
                if (serviceZone != null)
                {
                    HashSet<int> listed = new HashSet<int>(CompanyDatabase.ServiceZoneArticles.Where(sza => sza.ServiceZoneID == serviceZoneID && sza.Type == (int)0).Select(sza => sza.ArticleID));
                    // Example: articles {1..6} with zone rows {2,5} give {1,3,4,6} for
                    // AllAvailableExceptSelected and {2,5} for the other type.
                    if ((eServiceZoneArticleListType)serviceZone.ArticleListType == eServiceZoneArticleListType.AllAvailableExceptSelected)
                        result.ExceptWith(listed);
                    else
                        result.IntersectWith(listed);
                }
            }
            return result;
        }

        #endregion

        #region Codes and lookups

        /// <summary>
        /// Whether a code is free for a new article: not an article's code nor one of its extra
        /// (bar) codes, nor a descriptive's code. The owner found is given back.
        /// </summary>
        public eCodeInUseResult CodeInUse(string Code, out Article Article, out Descriptive Descriptive)
        {
            // Both out values are cleared first, so they stay null unless an owner is found. At
            // most one of them is set, because the checks stop at the first match.
            Article = null;
            Descriptive = null;
            // Null or empty gives NotDefined. A whitespace-only code is not caught here; it is
            // trimmed to an empty string and then looked up like any other code.
            if (string.IsNullOrEmpty(Code))
                return eCodeInUseResult.NotDefined;
            string code = Code.Trim();
            // The checks run in a fixed order: article code, then extra (bar) code, then
            // descriptive code. A code used in two places reports the first one found.
            Article = CompanyDatabase.Articles.FirstOrDefault(a => a.ArticleCode == code);
            if (Article != null)
                return eCodeInUseResult.InUseByArticle;
            Article = (from abc in CompanyDatabase.ArticleBarCodes
                       join a in CompanyDatabase.Articles on abc.ArticleID equals a.ID
                       where abc.BarcodeID == code
                       select a).FirstOrDefault();
            if (Article != null)
                return eCodeInUseResult.InUseByArticleExtraCode;
            int descriptiveCode;
            // Descriptives are only checked when the trimmed code parses as an int, so "0042"
            // matches descriptive 42 and "A42" never matches a descriptive.
            if (int.TryParse(code, out descriptiveCode))
            {
                Descriptive = CompanyDatabase.Descriptives.FirstOrDefault(d => d.Code == descriptiveCode);
                if (Descriptive != null)
                    return eCodeInUseResult.InUseByDescriptive;
            }
            return eCodeInUseResult.OK;
        }

        public ArticleBatch GetArticleBatchFromDesignation(int ArticleID, string Designation)
        {
            // Null or empty gives null. The designation is compared as given, without trimming,
            // unlike the lookups below.
            if (string.IsNullOrEmpty(Designation))
                return null;
            return CompanyDatabase.ArticleBatches.FirstOrDefault(ab => ab.ArticleID == ArticleID && ab.Designation == Designation);
        }

        public Dimension GetDimensionFromCode(int Code)
        {
            return CompanyDatabase.Dimensions.FirstOrDefault(d => d.Code == Code);
        }

        public Periodicity GetPeriodicityFromDesignation(string Designation, bool CreateIfNotExists)
        {
            // Blank designations give null. The trimmed text is used both for the search and for a
            // new row, so " Weekly " finds or creates "Weekly".
            if (string.IsNullOrWhiteSpace(Designation))
                return null;
            string designation = Designation.Trim();
            Periodicity periodicity = CompanyDatabase.Periodicities.FirstOrDefault(p => p.Designation == designation);
            if (periodicity == null && CreateIfNotExists)
            {
                periodicity = new Periodicity() { Designation = designation };
                // The new row is submitted at once so the caller gets a stored periodicity; this
                // also submits other changes pending on the context.
                CompanyDatabase.Periodicities.InsertOnSubmit(periodicity);
                CompanyDatabase.SubmitChanges();
            }
            return periodicity;
        }

        public Theme GetThemeFromDesignation(string Designation, bool CreateIfNotExists)
        {
            if (string.IsNullOrWhiteSpace(Designation))
                return null;
            string designation = Designation.Trim();
            Theme theme = CompanyDatabase.Themes.FirstOrDefault(t => t.Designation == designation);
            if (theme == null && CreateIfNotExists)
            {
                // Same find-or-create pattern as periodicities: the trimmed designation is looked
                // up and, when asked, inserted and submitted immediately.
                theme = new Theme() { Designation = designation };
                CompanyDatabase.Themes.InsertOnSubmit(theme);
                CompanyDatabase.SubmitChanges();
            }
            return theme;
        }

        public Publisher GetPublisherFromDesignation(string Designation, bool CreateIfNotExists)
        {
            if (string.IsNullOrWhiteSpace(Designation))
                return null;
            string designation = Designation.Trim();
            Publisher publisher = CompanyDatabase.Publishers.FirstOrDefault(p => p.Designation == designation);
            if (publisher == null && CreateIfNotExists)
            {
                // Same find-or-create pattern for publishers, with the same immediate
                // SubmitChanges.
                publisher = new Publisher() { Designation = designation };
                CompanyDatabase.Publishers.InsertOnSubmit(publisher);
                CompanyDatabase.SubmitChanges();
            }
            return publisher;
        }

        #endregion

        #region Matrices

        /// <summary>
        /// Returns the nine attribute slots in order, so two rows can be compared slot by slot with
        /// SequenceEqual.
        /// </summary>
        private static int?[] GetMatrixAttributeIDs(ArticleMatrix Matrix)
        {
            return new int?[] { Matrix.DimensionAttribute1ID, Matrix.DimensionAttribute2ID, Matrix.DimensionAttribute3ID, Matrix.DimensionAttribute4ID, Matrix.DimensionAttribute5ID,
                                Matrix.DimensionAttribute6ID, Matrix.DimensionAttribute7ID, Matrix.DimensionAttribute8ID, Matrix.DimensionAttribute9ID };
        }

        /// <summary>
        /// The matrix row of an article for a combination of attributes (one per dimension, in
        /// the article's dimension order), created when asked and missing.
        /// </summary>
        public ArticleMatrix GetArticleMatrixFromAttributesCode(int ArticleID, List<int> DimensionAttributeIDs, bool CreateIfNotExists)
        {
            // A 0 becomes null, missing positions stay null and IDs past the ninth are ignored.
            // For example, [5,0,8] becomes {5,null,8} followed by six nulls.
            int?[] ids = new int?[9];
            for (int i = 0; i < Math.Min(9, DimensionAttributeIDs.Count); i++)
                ids[i] = DimensionAttributeIDs[i] == 0 ? (int?)null : DimensionAttributeIDs[i];

            // ToList brings the article's rows into memory, so the slot comparison runs with the
            // local helper.
            ArticleMatrix matrix = CompanyDatabase.ArticleMatrixes.Where(am => am.ArticleID == ArticleID).ToList().FirstOrDefault(am => GetMatrixAttributeIDs(am).SequenceEqual(ids));
            if (matrix == null && CreateIfNotExists)
            {
                matrix = new ArticleMatrix()
                {
                    ArticleID = ArticleID,
                    DimensionAttribute1ID = ids[0], DimensionAttribute2ID = ids[1], DimensionAttribute3ID = ids[2],
                    DimensionAttribute4ID = ids[3], DimensionAttribute5ID = ids[4], DimensionAttribute6ID = ids[5],
                    DimensionAttribute7ID = ids[6], DimensionAttribute8ID = ids[7], DimensionAttribute9ID = ids[8],
                    PriceGroup = "A"
                };
                CompanyDatabase.ArticleMatrixes.InsertOnSubmit(matrix);
                CompanyDatabase.SubmitChanges();
            }
            return matrix;
        }

        /// <summary>
        /// Every combination of the attributes an article uses, one per dimension in the
        /// article's dimension order, with its matrix row (created when asked). Filter keeps, for
        /// the dimensions it names, only the given attribute.
        /// </summary>
        public List<cArticleMatrix> GetMatrixFromArticle(int ArticleID, bool CreateIfNotExists = false, Dictionary<int, int> FilterAttributes = null)
        {
            List<cArticleMatrix> result = new List<cArticleMatrix>();
            // Dimensions are taken in ExibitionOrder, which fixes the slot each attribute fills.
            // An article without dimensions gets an empty list.
            List<int> dimensionIDs = CompanyDatabase.ArticleDimensions.Where(ad => ad.ArticleID == ArticleID).OrderBy(ad => ad.ExibitionOrder).Select(ad => ad.DimensionID).ToList();
            if (!dimensionIDs.Any())
                return result;

            List<DimensionAttribute> usedAttributes = (from ada in CompanyDatabase.ArticleDimensionAttributes
                                                       join da in CompanyDatabase.DimensionAttributes on ada.DimensionAttributeID equals da.ID
                                                       where ada.ArticleID == ArticleID
                                                       select da).ToList();
            List<List<DimensionAttribute>> perDimension = new List<List<DimensionAttribute>>();
            foreach (int dimensionID in dimensionIDs)
            {
                int filterAttributeID;
                // Within a dimension, attributes are sorted by code. A filter attribute the
                // article does not use leaves that dimension with none, so no combinations come
                // out at all.
                List<DimensionAttribute> attributes = usedAttributes.Where(da => da.DimensionID == dimensionID).OrderBy(da => da.Code).ToList();
                if (FilterAttributes != null && FilterAttributes.TryGetValue(dimensionID, out filterAttributeID))
                    attributes = attributes.Where(da => da.ID == filterAttributeID).ToList();
                perDimension.Add(attributes);
            }

            List<ArticleMatrix> matrices = CompanyDatabase.ArticleMatrixes.Where(am => am.ArticleID == ArticleID).ToList();
            // This builds the cartesian product one dimension at a time, starting from one empty
            // combination. Two dimensions with 2 and 3 attributes give 6 combinations, ordered by
            // the first dimension, then the second. Any dimension with no attributes empties the
            // result.
            IEnumerable<List<DimensionAttribute>> combinations = new List<List<DimensionAttribute>>() { new List<DimensionAttribute>() };
            foreach (List<DimensionAttribute> attributes in perDimension)
                combinations = combinations.SelectMany(c => attributes.Select(a => new List<DimensionAttribute>(c) { a })).ToList();

            foreach (List<DimensionAttribute> combination in combinations)
            {
                int?[] ids = new int?[9];
                for (int i = 0; i < Math.Min(9, combination.Count); i++)
                    ids[i] = combination[i].ID;
                // Existing rows are matched against the list loaded once above. A missing row is
                // created through GetArticleMatrixFromAttributesCode, which queries and submits
                // again for each missing combination.
                ArticleMatrix matrix = matrices.FirstOrDefault(am => GetMatrixAttributeIDs(am).SequenceEqual(ids));
                if (matrix == null && CreateIfNotExists)
                    matrix = GetArticleMatrixFromAttributesCode(ArticleID, combination.Select(a => a.ID).ToList(), true);
                // at pads the slots past the article's dimension count with null.
                Func<int, DimensionAttribute> at = i => i < combination.Count ? combination[i] : null;
                result.Add(new cArticleMatrix(at(0), at(1), at(2), at(3), at(4), at(5), at(6), at(7), at(8), matrix));
            }
            return result;
        }

        /// <summary>
        /// The attribute codes of a matrix row joined, as article codes are extended with them.
        /// </summary>
        public string GetFormattedAttributeCodesFromArticleMatrixID(int ArticleMatrixID)
        {
            string codes;
            // The codes are read from the out parameter of GetMatrixAttributesDesignation.
            GetMatrixAttributesDesignation(ArticleMatrixID, out codes);
            return codes;
        }

        #endregion

        #region Serial numbers

        /// <summary>
        /// Serial numbers as printed: the prefix, the numbers joined by the separator and the
        /// suffix; nothing for articles without serial number control or without numbers.
        /// </summary>
        public string GetFormatedSerialNumbers(byte TypeOfSerialNumber, List<string> SerialNumbers, string Prefix, string Separator, string Suffix)
        {
            // Example: prefix "SN: ", separator ", ", suffix "." and ["A1","B2"] give "SN: A1,
            // B2.".
            if ((eTypeOfControlOfSerialNumber)TypeOfSerialNumber == eTypeOfControlOfSerialNumber.None || SerialNumbers == null || !SerialNumbers.Any())
                return "";
            return Prefix + string.Join(Separator, SerialNumbers) + Suffix;
        }

        /// <summary>
        /// Articles whose every unit is registered need exactly one serial number per unit;
        /// registration only needs none repeated.
        /// </summary>
        public bool HasCorrectSerialNumbersForQuantity(eTypeOfControlOfSerialNumber TypeOfControl, List<DocumentDetailSerialNumber> SerialNumbers, int Quantity)
        {
            // A null list is treated as empty. The check itself is shared with the composition
            // overload below.
            return HasCorrectSerialNumbersForQuantity(TypeOfControl, (SerialNumbers ?? new List<DocumentDetailSerialNumber>()).Select(s => s.SerialNumber), Quantity);
        }

        /// <summary>
        /// The same check for the serial numbers of a component of a composed article.
        /// </summary>
        public bool HasCorrectSerialNumbersForQuantity(eTypeOfControlOfSerialNumber TypeOfControl, List<DocumentDetailCompositionSerialNumber> SerialNumbers, int Quantity)
        {
            return HasCorrectSerialNumbersForQuantity(TypeOfControl, (SerialNumbers ?? new List<DocumentDetailCompositionSerialNumber>()).Select(s => s.SerialNumber), Quantity);
        }

        private bool HasCorrectSerialNumbersForQuantity(eTypeOfControlOfSerialNumber TypeOfControl, IEnumerable<string> SerialNumbers, int Quantity)
        {
            // Numbers are trimmed and upper-cased before comparing, so "ab1 " and "AB1" count as a
            // repeat. Any blank number or repeat fails, even when there is no serial number
            // control.
            List<string> numbers = SerialNumbers.Select(s => (s ?? "").Trim().ToUpper()).ToList();
            if (numbers.Any(n => n.Length == 0) || numbers.Distinct().Count() != numbers.Count)
                return false;
            switch (TypeOfControl)
            {
                case eTypeOfControlOfSerialNumber.None:
                    return true;
                case eTypeOfControlOfSerialNumber.Registration:
                    // Math.Abs lets lines with a negative quantity be checked too. With quantity
                    // -3, two numbers pass under Registration but fail under full control, which
                    // needs exactly 3.
                    return numbers.Count <= Math.Abs(Quantity);
                default:
                    return numbers.Count == Math.Abs(Quantity);
            }
        }

        #endregion

        #region Prices

        /// <summary>
        /// The value of a composed article from its components, for a quantity: each component's
        /// cost and sale prices times its quantity (components composed themselves are valued
        /// the same way).
        /// </summary>
        private void GetArticleValueFromComponents(int CurrencyID, int ArticleID, double Quantity, ref cPrices Value)
        {
            // Components that are themselves composed are not priced directly; the method recurses
            // into them with the multiplied quantity. Only leaf components add to Value.
            foreach (ArticleComposition composition in CompanyDatabase.ArticleCompositions.Where(ac => ac.ArticleID == ArticleID).ToList())
            {
                // Quantities multiply down the levels. If the article uses 2 of B and B uses 3 of
                // C, then Quantity 1 values 6 units of C.
                double quantity = composition.Quantity * Quantity;
                if (CompanyDatabase.ArticleCompositions.Any(ac => ac.ArticleID == composition.ArticleComponentID))
                {
                    GetArticleValueFromComponents(CurrencyID, composition.ArticleComponentID, quantity, ref Value);
                    continue;
                }
                // Leaves are priced from price group "A". A leaf without a price row adds nothing.
                ArticlePrice price = GetArticlePriceInfo(composition.ArticleComponentID, CurrencyID, "A");
                if (price == null)
                    continue;
                decimal q = (decimal)quantity;
                // Value is added to, not reset, so the caller starts it from the amounts it wants
                // summed onto; sale prices 1 to 5 are accumulated.
                Value.GrossCostPrice += price.GrossCostPrice * q;
                Value.NetCostPrice += price.NetCostPrice * q;
                Value.AverageCostPrice += price.AverageCostPrice * q;
                Value.AverageSalePrice += price.AverageSalePrice * q;
                Value.SalesPrice1WithoutTaxesFees += price.SalesPrice1WithoutTaxesFees * q;
                Value.SalesPrice2WithoutTaxesFees += price.SalesPrice2WithoutTaxesFees * q;
                Value.SalesPrice3WithoutTaxesFees += price.SalesPrice3WithoutTaxesFees * q;
                Value.SalesPrice4WithoutTaxesFees += price.SalesPrice4WithoutTaxesFees * q;
                Value.SalesPrice5WithoutTaxesFees += price.SalesPrice5WithoutTaxesFees * q;
                Value.SalesPrice1WithTaxesFees += price.SalesPrice1WithTaxesFees * q;
                Value.SalesPrice2WithTaxesFees += price.SalesPrice2WithTaxesFees * q;
                Value.SalesPrice3WithTaxesFees += price.SalesPrice3WithTaxesFees * q;
                Value.SalesPrice4WithTaxesFees += price.SalesPrice4WithTaxesFees * q;
                Value.SalesPrice5WithTaxesFees += price.SalesPrice5WithTaxesFees * q;
            }
        }

        /// <summary>
        /// The average cost price an article would get from a purchase: under the total rule,
        /// the purchased value added to the stock's value over the new stock quantity; under the
        /// partial rule, the mean of the previous average and the purchase's unit cost.
        /// </summary>
        public decimal PreviewAverageCostPrice(eAverageCostPriceCalculationRule Rule, int ArticleID, byte Decimals, ArticlePrice ArticlePrice, decimal TotalWithoutTaxes, double Quantity)
        {
            decimal previousAverage = ArticlePrice?.AverageCostPrice ?? 0;
            // A zero quantity returns the previous average unchanged and keeps the division below
            // from running.
            if (Quantity == 0)
                return previousAverage;
            decimal unitCost = TotalWithoutTaxes / (decimal)Quantity;
            decimal result;
            if (Rule == eAverageCostPriceCalculationRule.Total)
            {
                // Negative stock counts as 0. If the purchase leaves stock at or below 0, the
                // purchase's unit cost is used. Example: previous average 10, stock 20, 5 units
                // for 75 give (10·20+75)/25 = 11.
                double stock = Math.Max(0, GetStock((int?)null, ArticleID, null, null, null, null, null));
                double newStock = stock + Quantity;
                result = newStock <= 0 ? unitCost : (previousAverage * (decimal)stock + TotalWithoutTaxes) / (decimal)newStock;
            }
            else
            {
                // Under the partial rule, with previous average 10 and unit cost 15 the result is
                // 12.5; with no previous average it is the unit cost.
                result = previousAverage == 0 ? unitCost : (previousAverage + unitCost) / 2;
            }
            // The result is rounded away from zero, so 12.345 with 2 decimals becomes 12.35.
            return Math.Round(result, Decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Copies the cost and/or sale prices of an article in one currency to its price rows in
        /// the other active currencies, converted at their exchange rates.
        /// </summary>
        public void UpdatePricesForOtherCurrencies(int ArticleID, int CurrencyID, string GroupPrice, bool UpdateCostPrices, bool UpdateSalePrices)
        {
            ArticlePrice source = GetArticlePrice(ArticleID, CurrencyID, GroupPrice, false);
            // Nothing happens when the source currency has no price row for this group.
            if (source == null)
                return;
            BFCurrency bfCurrency = new BFCurrency(CompanyDatabase);
            Currency sourceCurrency = bfCurrency.GetCurrencyInfo(CurrencyID);
            foreach (Currency currency in CompanyDatabase.Currencies.Where(c => c.IsActive && c.ID != CurrencyID).ToList())
            {
                // The target row is asked for with creation allowed. A row with ID 0 is new and is
                // inserted before the single SubmitChanges at the end.
                ArticlePrice target = GetArticlePrice(ArticleID, currency.ID, GroupPrice, true);
                // Cost prices convert with the purchase price type and sale prices 1 to 9 with the
                // sale type, each rounded as an article price of the target currency.
                Func<decimal, eCurrencyPriceType, decimal> convert = (value, type) => bfCalc.ConvertCurrency(sourceCurrency, value, currency, eCurrencyRoundType.Article, type);
                if (UpdateCostPrices)
                {
                    target.GrossCostPrice = convert(source.GrossCostPrice, eCurrencyPriceType.Purchase);
                    target.NetCostPrice = convert(source.NetCostPrice, eCurrencyPriceType.Purchase);
                }
                if (UpdateSalePrices)
                {
                    target.SalesPrice1WithoutTaxesFees = convert(source.SalesPrice1WithoutTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice2WithoutTaxesFees = convert(source.SalesPrice2WithoutTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice3WithoutTaxesFees = convert(source.SalesPrice3WithoutTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice4WithoutTaxesFees = convert(source.SalesPrice4WithoutTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice5WithoutTaxesFees = convert(source.SalesPrice5WithoutTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice6WithoutTaxesFees = convert(source.SalesPrice6WithoutTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice7WithoutTaxesFees = convert(source.SalesPrice7WithoutTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice8WithoutTaxesFees = convert(source.SalesPrice8WithoutTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice9WithoutTaxesFees = convert(source.SalesPrice9WithoutTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice1WithTaxesFees = convert(source.SalesPrice1WithTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice2WithTaxesFees = convert(source.SalesPrice2WithTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice3WithTaxesFees = convert(source.SalesPrice3WithTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice4WithTaxesFees = convert(source.SalesPrice4WithTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice5WithTaxesFees = convert(source.SalesPrice5WithTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice6WithTaxesFees = convert(source.SalesPrice6WithTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice7WithTaxesFees = convert(source.SalesPrice7WithTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice8WithTaxesFees = convert(source.SalesPrice8WithTaxesFees, eCurrencyPriceType.Sale);
                    target.SalesPrice9WithTaxesFees = convert(source.SalesPrice9WithTaxesFees, eCurrencyPriceType.Sale);
                }
                if (target.ID == 0)
                    CompanyDatabase.ArticlePrices.InsertOnSubmit(target);
            }
            CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// The supplier's trade agreement for the article of a purchase detail: its period, the
        /// discounts of the quantity range the detail falls in and whether the detail's price is
        /// inside the agreed price range. Null when the supplier has none.
        /// </summary>
        public cEditingTradeAgreement GetArticleTradeAgreement(DocumentHeader DocumentHeader, cEditingDocumentDetail EditingDocumentDetail)
        {
            // Without a supplier on the header or a detail there is nothing to look up. A supplier
            // link with no start, no end and no first lower bound counts as no agreement.
            if (!DocumentHeader.EntityID.HasValue || EditingDocumentDetail == null)
                return null;
            int entityID = DocumentHeader.EntityID.Value;
            int articleID = EditingDocumentDetail.ArticleID;
            ArticleEntity articleEntity = CompanyDatabase.ArticleEntities.FirstOrDefault(ae => ae.ArticleID == articleID && ae.EntityID == entityID);
            if (articleEntity == null || (articleEntity.TradeAgreementStartDate == null && articleEntity.TradeAgreementEndDate == null && articleEntity.TradeAgreement1LowerBound == null))
                return null;

            cEditingTradeAgreement agreement = new cEditingTradeAgreement()
            {
                StartDate = articleEntity.TradeAgreementStartDate,
                EndDate = articleEntity.TradeAgreementEndDate
            };
            DateTime date = DocumentHeader.DocumentDate.Date;
            // Bounds are inclusive and compared by date only; a missing bound leaves that side
            // open.
            agreement.IsActiveOnDocumentDate = (agreement.StartDate == null || agreement.StartDate.Value.Date <= date) && (agreement.EndDate == null || agreement.EndDate.Value.Date >= date);

            // The quantity is in base units, so 2 boxes of 12 count as 24.
            double quantity = EditingDocumentDetail.Quantity * EditingDocumentDetail.UnitAbsoluteValue;
            var ranges = new[]
            {
                new { Lower = articleEntity.TradeAgreement1LowerBound, Upper = articleEntity.TradeAgreement1UpperBound, D1 = articleEntity.TradeAgreement1Discount1, D2 = articleEntity.TradeAgreement1Discount2 },
                new { Lower = articleEntity.TradeAgreement2LowerBound, Upper = articleEntity.TradeAgreement2UpperBound, D1 = articleEntity.TradeAgreement2Discount1, D2 = articleEntity.TradeAgreement2Discount2 },
                new { Lower = articleEntity.TradeAgreement3LowerBound, Upper = articleEntity.TradeAgreement3UpperBound, D1 = articleEntity.TradeAgreement3Discount1, D2 = articleEntity.TradeAgreement3Discount2 },
                new { Lower = articleEntity.TradeAgreement4LowerBound, Upper = articleEntity.TradeAgreement4UpperBound, D1 = articleEntity.TradeAgreement4Discount1, D2 = articleEntity.TradeAgreement4Discount2 },
                new { Lower = articleEntity.TradeAgreement5LowerBound, Upper = articleEntity.TradeAgreement5UpperBound, D1 = articleEntity.TradeAgreement5Discount1, D2 = articleEntity.TradeAgreement5Discount2 }
            };
            // The first range with at least one bound that contains the quantity wins. With range
            // 1 at 1–10 and range 2 at 11 with no upper bound, 24 takes range 2's discounts. With
            // no match, the discounts stay unset.
            var range = ranges.FirstOrDefault(r => (r.Lower.HasValue || r.Upper.HasValue) && (r.Lower == null || quantity >= r.Lower.Value) && (r.Upper == null || quantity <= r.Upper.Value));
            if (range != null)
            {
                agreement.DiscountPercentage1 = range.D1;
                agreement.DiscountPercentage2 = range.D2;
            }

            int currencyID = DocumentHeader.DocumentCurrencyID;
            // The agreed price bounds are read for the document's currency only.
            ArticleEntityPrice price = CompanyDatabase.ArticleEntityPrices.FirstOrDefault(aep => aep.ArticleEntityID == articleEntity.ID && aep.CurrencyID == currencyID);
            if (price != null)
            {
                agreement.FromGrossCostPrice = price.TradeAgreementFromGrossCostPrice;
                agreement.ToGrossCostPrice = price.TradeAgreementToGrossCostPrice;
                agreement.FromSalesPriceWithoutTaxesFees = price.TradeAgreementFromSalesPriceWithoutTaxesFees;
                agreement.ToSalesPriceWithoutTaxesFees = price.TradeAgreementToSalesPriceWithoutTaxesFees;
                agreement.FromSalesPriceWithTaxesFees = price.TradeAgreementFromSalesPriceWithTaxesFees;
                agreement.ToSalesPriceWithTaxesFees = price.TradeAgreementToSalesPriceWithTaxesFees;
            }
            // The price is divided down to one base unit, for example 12 per box of 12 becomes 1.
            // A zero unit value gives 0.
            decimal unitPrice = EditingDocumentDetail.UnitAbsoluteValue == 0 ? 0 : EditingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts / (decimal)EditingDocumentDetail.UnitAbsoluteValue;
            // A null or zero bound counts as open. Only the gross cost bounds decide
            // IsPriceInRange; the sales bounds are just copied.
            agreement.IsPriceInRange = (agreement.FromGrossCostPrice == null || agreement.FromGrossCostPrice == 0 || unitPrice >= agreement.FromGrossCostPrice)
                                    && (agreement.ToGrossCostPrice == null || agreement.ToGrossCostPrice == 0 || unitPrice <= agreement.ToGrossCostPrice);
            return agreement;
        }

        #endregion
    }
}
