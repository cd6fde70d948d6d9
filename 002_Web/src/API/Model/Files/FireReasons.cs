/*
 * Models fire reasons in list, single and filter shapes. Each fire reason is linked to service
 * zones, and each zone lists its preparation centers. The link rows keep the fire reason and
 * service zone IDs off the JSON and expose the zone only by its Code.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class FireReasonsRS
    {
        public List<FireReason> FireReasons;
        public FireReasonsFilter Filter;
    }

    public class FireReasonRS
    {
        public FireReason FireReason;
    }

    public class FireReasonPreparationCenter
    {
        public int ID;
    }

    /// <summary>
    /// This class has no null-omitting attribute, so a null PreparationCenters list is written as
    /// null rather than dropped.
    /// </summary>
    public class FireReasonServiceZone
    {
        [JsonIgnore]
        public int FireReasonID;
        [JsonIgnore]
        public int ServiceZoneID;
        public int Code { get; set; }
        public List<FireReasonPreparationCenter> PreparationCenters { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class FireReason
    {
        /// <summary>
        /// The ID is serialized, because fire reasons expose no Code.
        /// </summary>
        public int ID;
        public string Designation;
        public bool IsActive;
        public List<FireReasonServiceZone> ServiceZones;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class FireReasonsFilter: BaseFilter
    {
        public int? ID { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
        /// <summary>
        /// Takes the zone Code, which is the same identifier that FireReasonServiceZone exposes in
        /// JSON.
        /// </summary>
        public int? ServiceZoneCode { get; set; }
        public bool? IncludePreparationCenters { get; set; }
    }
}
