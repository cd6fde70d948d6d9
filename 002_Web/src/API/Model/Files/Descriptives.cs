/*
 * Models descriptives in list, single-item and filter shapes. Each descriptive exposes a numeric
 * Code, a designation and an active flag, while its ID stays hidden.
 */
using System.Linq;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class DescriptivesRS
    {
        public IQueryable<Descriptive> Descriptives;
        public DescriptivesFilter Filter;
    }

    public class DescriptiveRS
    {
        public Descriptive Descriptive;
    }

    public class Descriptive
    {
        [JsonIgnore]
        public int ID;
        /// <summary>
        /// The Code is numeric here, whereas countries and currencies use string codes.
        /// </summary>
        public int Code;
        public string Designation;
        public bool IsActive;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class DescriptivesFilter : BaseFilter
    {
        [Docs.VisibilityAttr(Docs.eVisibility.Hidden)]
        public int? ID { get; set; }
        public int? Code { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
    }
}
