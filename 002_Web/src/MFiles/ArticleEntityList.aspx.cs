using System;
using System.Collections.Generic;
using System.Linq;

namespace Web.MFiles
{
    /// <summary>
    /// Supplier and customer list of the article edit page. The article's relationships with
    /// entities are edited in a session copy under SESSION_NAME_ARTICLE_ENTITIES, shared with the
    /// relationship edit window, and the article edit page saves them on confirm.
    /// </summary>
    public partial class ArticleEntityList : WebUIBasePage
    {
        public const string SESSION_NAME_ARTICLE_ENTITIES = "ArticleEntities";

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
            public eEntityIconColor EntityIconColor;
            public byte ArticleEntityType;
            public bool IsPreferedEntity;
            public string EntityArticleCode;
            public int? CurrencyID;
            public string CurrencyCode;
            public string GroupPrice;
            public int? PurchaseUnitID;
            public string PurchaseUnitCode;
            public string PurchaseUnitDesignation;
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
            public eObjectStatus Status;
            public Dictionary<int, Dictionary<string, cArticleEntityPrice>> dicPrices = new Dictionary<int, Dictionary<string, cArticleEntityPrice>>();

            public bool Deleted
            {
                get { return Status == eObjectStatus.Deleted; }
            }

            /// <summary>
            /// A relationship of both kinds counts as a supplier and as a customer one.
            /// </summary>
            public bool IsOfType(eArticleEntityType type)
            {
                return ArticleEntityType == (byte)type || ArticleEntityType == (byte)eArticleEntityType.CustomerAndSupplier;
            }
        }

        /// <summary>
        /// The relationships of the article, keyed by ID. New relationships take the next ID after
        /// the highest one in the list.
        /// </summary>
        public class cArticleEntities
        {
            public Dictionary<int, cArticleEntity> List = new Dictionary<int, cArticleEntity>();
            public int LastID;

            /// <summary>
            /// Adds a new relationship, marked as inserted, and returns its ID.
            /// </summary>
            public int Add(cArticleEntity articleEntity)
            {
                LastID = Math.Max(LastID, List.Keys.DefaultIfEmpty(0).Max()) + 1;
                articleEntity.ID = LastID;
                articleEntity.Status = eObjectStatus.Inserted;
                List.Add(LastID, articleEntity);
                return LastID;
            }

            /// <summary>
            /// Returns null when the ID is not in the list.
            /// </summary>
            public cArticleEntity GetFromID(int ID)
            {
                cArticleEntity articleEntity;
                List.TryGetValue(ID, out articleEntity);
                return articleEntity;
            }

            /// <summary>
            /// The live relationship of the given kind with the entity of that code, or null.
            /// </summary>
            public cArticleEntity GetFromEntityCode(eArticleEntityType type, int EntityCode)
            {
                return List.Values.FirstOrDefault(ae => !ae.Deleted && ae.IsOfType(type) && ae.EntityCode == EntityCode);
            }

            /// <summary>
            /// The live relationship of the given kind whose entity article code is the given one,
            /// compared without case, or null.
            /// </summary>
            public cArticleEntity GetFromArticleCode(eArticleEntityType type, string ArticleCode)
            {
                return List.Values.FirstOrDefault(ae => !ae.Deleted && ae.IsOfType(type) && string.Equals(ae.EntityArticleCode, ArticleCode, StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}
