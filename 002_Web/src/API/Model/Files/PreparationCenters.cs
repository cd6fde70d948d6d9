/*
 * Models preparation centers in list, single-item and filter shapes, each identified by a
 * serialized ID and carrying a designation and an active flag.
 */
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class PreparationCentersRS
    {
        public IQueryable<PreparationCenter> PreparationCenters;
        public PreparationCentersFilter Filter;
    }

    public class PreparationCenterRS
    {
        public PreparationCenter PreparationCenter;
    }

    public class PreparationCenter
    {
        /// <summary>
        /// The ID is the only identifier and is serialized; fire reasons refer to centers through
        /// FireReasonPreparationCenter.ID.
        /// </summary>
        public int ID;
        public string Designation;
        public bool IsActive;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class PreparationCentersFilter : BaseFilter
    {
        public int? ID { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
    }
}
