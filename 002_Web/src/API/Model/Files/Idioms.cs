/*
 * Models idioms in list, single-item and filter shapes, each with a serialized ID, a designation
 * and an active flag.
 */
using System.Linq;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class IdiomsRS
    {
        public IQueryable<Idiom> Idioms;
        public IdiomsFilter Filter;
    }

    public class IdiomRS
    {
        public Idiom Idiom;
    }

    public class Idiom
    {
        /// <summary>
        /// The ID is serialized and is the only identifier, since Idiom has no Code.
        /// </summary>
        public int ID;
        public string Designation;
        public bool IsActive;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class IdiomsFilter : BaseFilter
    {
        public int? ID { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
    }
}
