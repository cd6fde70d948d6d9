/*
 * Models countries as the API returns them: a list response that carries the matching countries
 * and the filter, a single-country wrapper, and the filter itself.
 */
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class CountriesRS
    {
        /// <summary>
        /// An IQueryable is enumerated when it is serialized, so any query behind it runs at that
        /// point and not when the response object is built.
        /// </summary>
        public IQueryable<Country> Countries;
        public CountriesFilter Filter;
    }

    public class CountryRS
    {
        public Country Country;
    }

    /// <summary>
    /// Country has no null-omitting attribute, so a null Code or Designation appears as null in the
    /// JSON.
    /// </summary>
    public class Country
    {
        [JsonIgnore]
        public int ID;
        public string Code;
        public string Designation;
        public bool IsActive;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class CountriesFilter : BaseFilter
    {
        [Docs.VisibilityAttr(Docs.eVisibility.Hidden)]
        public int? ID { get; set; }
        public string Code { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
    }
}
