/*
 * Models a four-level family tree, from Family to SubFamily to SubSubFamily to SubSubSubFamily,
 * together with its list and single responses and its filter. Every level hides its ID and exposes
 * Code and Designation. Each nested list is omitted from JSON while it is null, so a tree built
 * without the deeper levels serializes as flat families.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class FamiliesRS
    {
        public List<Family> Families;
        public FamiliesFilter Filter;
    }

    public class FamilyRS
    {
        public Family Family;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class Family
    {
        [JsonIgnore]
        public int ID;
        public int Code;
        public string Designation;
        public bool IsActive;
        /// <summary>
        /// Example: a family whose SubFamilies stays null serializes as just Code, Designation and
        /// IsActive, while one with an empty list also gets "SubFamilies": [].
        /// </summary>
        public List<SubFamily> SubFamilies;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class SubFamily
    {
        [JsonIgnore]
        public int ID;
        public int Code;
        public string Designation;
        public List<SubSubFamily> SubSubFamilies;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class SubSubFamily
    {
        [JsonIgnore]
        public int ID;
        public int Code;
        public string Designation;
        public List<SubSubSubFamily> SubSubSubFamilies;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class SubSubSubFamily
    {
        [JsonIgnore]
        public int ID;
        public int Code;
        public string Designation;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class FamiliesFilter: BaseFilter
    {
        [Docs.VisibilityAttr(Docs.eVisibility.Hidden)]
        public int? ID { get; set; }
        public int? Code { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
        /// <summary>
        /// This flag is nullable, and when it is null it is left out of the serialized filter.
        /// </summary>
        public bool? IncludeSubFamilies { get; set; }
    }
}
