/*
 * Describes the article payload the API returns and the filter used to ask for it. An Article
 * holds flat fields plus lists of prices per currency, stock per warehouse, categories, questions
 * and idiom texts, and the small nested types only shape those lists. Most classes here drop null
 * members from JSON, so unset prices, empty short texts and unfilled lists vanish from the output
 * instead of appearing as null. Members marked JsonIgnore, such as internal IDs, the raw picture
 * and the change date, stay on the object but never reach the JSON.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Linq.Expressions;

namespace Web.API.Model.Files
{
    /// <summary>
    /// Only price level 1 is non-nullable, so it is always written, even as 0, while levels 2 to 9
    /// are left out whenever they are null. Example: a price with a CurrencyCode and only level 1
    /// set to 10 serializes as CurrencyCode, SalesPrice1WithoutTaxes and SalesPrice1WithTaxes and
    /// nothing else.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ArticlePrice
    {
        public string CurrencyCode { get; set; }
        public decimal SalesPrice1WithoutTaxes { get; set; }
        public decimal SalesPrice1WithTaxes { get; set; }
        public decimal? SalesPrice2WithoutTaxes { get; set; }
        public decimal? SalesPrice2WithTaxes { get; set; }
        public decimal? SalesPrice3WithoutTaxes { get; set; }
        public decimal? SalesPrice3WithTaxes { get; set; }
        public decimal? SalesPrice4WithoutTaxes { get; set; }
        public decimal? SalesPrice4WithTaxes { get; set; }
        public decimal? SalesPrice5WithoutTaxes { get; set; }
        public decimal? SalesPrice5WithTaxes { get; set; }
        public decimal? SalesPrice6WithoutTaxes { get; set; }
        public decimal? SalesPrice6WithTaxes { get; set; }
        public decimal? SalesPrice7WithoutTaxes { get; set; }
        public decimal? SalesPrice7WithTaxes { get; set; }
        public decimal? SalesPrice8WithoutTaxes { get; set; }
        public decimal? SalesPrice8WithTaxes { get; set; }
        public decimal? SalesPrice9WithoutTaxes { get; set; }
        public decimal? SalesPrice9WithTaxes { get; set; }
    }

    /// <summary>
    /// This class has no null-omitting attribute, but both members are value types, so every stock
    /// entry always serializes both fields.
    /// </summary>
    public class ArticleStock
    {
        public int WarehouseCode { get; set; }
        public double Current { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ArticleCategory
    {
        /// <summary>
        /// The ID is kept out of JSON, so clients see a category only by its Code.
        /// </summary>
        [JsonIgnore]
        public int ID { get; set; }
        public int Code { get; set; }

        public List<int> SubCategories { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ArticleQuestion
    {
        /// <summary>
        /// Unlike most types in these files, ID is serialized here, while ArticleQuestionID is kept
        /// off the wire.
        /// </summary>
        public int ID { get; set; }

        [JsonIgnore]
        public int ArticleQuestionID { get; set; }
        public string Designation { get; set; }
        public List<string> Answers { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ArticleIdiom
    {
        public int ID { get; set; }

        private string designation;
        public string Designation
        {
            get
            {
                // Returns null instead of an empty string. With null members ignored, an empty
                // designation is then dropped from the JSON rather than written as "".
                if (!String.IsNullOrEmpty(this.designation)) return this.designation;
                else return null;
            }
            set
            {
                designation = value;
            }
        }

        [JsonIgnore]
        private string shortDesignation;

        public string ShortDesignation
        {
            get
            {
                // Applies the same empty-to-null rule as Designation, so an empty short text is
                // omitted from the output.
                if (!String.IsNullOrEmpty(this.shortDesignation)) return this.shortDesignation;
                else return null;
            }
            set
            {
                this.shortDesignation = value;
            }
        }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class Article
    {
        public int ID { get; set; }

        [JsonIgnore]
        private string shortDesignation;
        public string Code { get; set; }

        public string Designation { get; set; }
        public string ShortDesignation
        {
            get
            {
                // An empty short designation becomes null and is therefore omitted, rather than
                // serialized as "".
                if (!String.IsNullOrEmpty(this.shortDesignation)) return this.shortDesignation;
                else return null;
            }
            set
            {
                this.shortDesignation = value;
            }
        }
        /// <summary>
        /// Value-type members such as IsActive and FamilyCode are always written, even as false or
        /// 0. Null omission only affects nullable and reference members, so the nullable sub-family
        /// codes disappear when they are unset.
        /// </summary>
        public bool IsActive { get; set; }
        public int FamilyCode { get; set; }
        public int? SubFamilyCode { get; set; }
        public int? SubSubFamilyCode { get; set; }
        public int? SubSubSubFamilyCode { get; set; }
        public string StockUnitCode { get; set; }

        /// <summary>
        /// The raw image bytes never go into JSON; only ImageURL is exposed to clients.
        /// </summary>
        [JsonIgnore]
        public Binary Picture { get; set; }
        public string ImageURL { get; set; }

        /// <summary>
        /// The change date is not part of the serialized article.
        /// </summary>
        [JsonIgnore]
        public DateTime LastChangeDate { get; set; }

        [JsonIgnore]
        public bool Visible { get; set; }

        /// <summary>
        /// Each list is omitted while it is null, so clients can tell an unfilled list (the key is
        /// absent) from an empty one ([]).
        /// </summary>
        public List<ArticlePrice> Prices { get; set; }
        public List<ArticleStock> Stocks { get; set; }
        public List<ArticleCategory> Categories { get; set; }
        public List<string> Extras { get; set; }
        public List<string> Holds { get; set; }
        public List<int> Descriptives { get; set; }
        public List<ArticleQuestion> Questions { get; set; }
        public List<ArticleIdiom> Idioms { get; set; }
    }

    /// <summary>
    /// Every criterion is nullable or an array, and null ones are left out when the filter is
    /// serialized, so only the criteria a caller set appear. The Include flags are bool?, which
    /// lets an absent flag be told apart from an explicit false.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ArticlesFilter : BaseFilter
    {
        public int? ID { get; set; }
        public string Code { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
        public int? FamilyCode { get; set; }
        public int? SubFamilyCode { get; set; }
        public int? SubSubFamilyCode { get; set; }
        public int? SubSubSubFamilyCode { get; set; }
        public int? CategoryCode { get; set; }
        public DateTime? LastChangeDateAfter { get; set; }
        public String[] PriceCurrencyCode { get; set; }
        public int[] StockWarehouseCode { get; set; }
        public int[] IdiomID { get; set; }

        public bool? IncludeCategories { get; set; }
        public bool? IncludeExtras { get; set; }
        public bool? IncludeHolds { get; set; }
        public bool? IncludeDescriptives { get; set; }
        public bool? IncludeQuestions { get; set; }
        public bool? OnlyAvailableForServiceZone { get; set; }
    }
}
