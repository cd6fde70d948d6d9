/*
 * Data shapes returned and accepted by the tax, terminal and unit endpoints. Each list response
 * pairs an IQueryable of items with the filter used to build it, so the query runs only when the
 * response is enumerated, as JSON serialization does. The filters extend BaseFilter, mark their ID
 * hidden through VisibilityAttr, and leave null criteria out of the JSON. The item types keep
 * their ID out of the JSON with JsonIgnore.
 */
using System.Linq;
using System.Web;
using Web.API.Model.Files;
using DorneTia;
using Web.API.Docs;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class TaxesFilter : BaseFilter
    {
        [VisibilityAttr(eVisibility.Hidden)]
        public int? ID { get; set; }
        public string Code { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
    }

    public class TerminalsRS
    {
        /// <summary>
        /// Deferred query: it executes when enumerated, not when assigned.
        /// </summary>
        public IQueryable<Terminal> Terminals;
        public TerminalsFilter Filter;
    }

    public class TerminalRS
    {
        public Terminal Terminal;
    }

    public class Terminal
    {
        /// <summary>
        /// Excluded from the JSON, so clients identify a terminal by Code rather than ID.
        /// </summary>
        [JsonIgnore]
        public int ID;
        public int Code;
        public string Designation;
        public bool IsActive;
        public int ServiceZoneCode;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class TerminalsFilter : BaseFilter
    {
        [VisibilityAttr(eVisibility.Hidden)]
        public int? ID { get; set; }
        public int? Code { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
    }

    public class UnitsRS
    {
        public IQueryable<Unit> Units;
        public UnitsFilter Filter;
    }

    public class UnitRS
    {
        public Unit Unit;
    }

    public class Unit
    {
        /// <summary>
        /// Excluded from the JSON, so clients identify a unit by Code rather than ID.
        /// </summary>
        [JsonIgnore]
        public int ID;
        public string Code;
        public string Designation;
        public bool IsActive;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class UnitsFilter : BaseFilter
    {
        [VisibilityAttr(eVisibility.Hidden)]
        public int? ID { get; set; }
        public string Code { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
    }
}
