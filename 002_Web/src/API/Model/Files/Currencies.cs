/*
 * Models currencies in a list response with its filter, a single-currency wrapper and a filter
 * type. The ID is kept off the JSON, and clients identify a currency by its string Code.
 */
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class CurrenciesRS
    {
        /// <summary>
        /// This query is enumerated only when the response is serialized.
        /// </summary>
        public IQueryable<Currency> Currencies;
        public CurrenciesFilter Filter;
    }

    public class CurrencyRS
    {
        public Currency Currency;
    }

    public class Currency
    {
        [JsonIgnore]
        public int ID;
        public string Code;
        public string Designation;
        public bool IsActive;
        /// <summary>
        /// Both decimal counts are bytes, so they range from 0 to 255 and serialize as plain
        /// numbers.
        /// </summary>
        public byte ArticleDecimals;
        public byte DocumentDecimals;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class CurrenciesFilter : BaseFilter
    {
        [Docs.VisibilityAttr(Docs.eVisibility.Hidden)]
        public int? ID { get; set; }
        public string Code { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
    }
}
