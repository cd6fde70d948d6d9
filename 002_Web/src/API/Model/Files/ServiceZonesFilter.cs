/*
 * Query criteria for service zones. Each nullable member lets a criterion stay unset, and unset
 * ones are omitted from the JSON.
 */
using Newtonsoft.Json;
using Web.API.Docs;

namespace Web.API.Model.Files
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ServiceZonesFilter : BaseFilter
    {
        /// <summary>
        /// Marked hidden by the docs visibility attribute.
        /// </summary>
        [VisibilityAttr(eVisibility.Hidden)]
        public int? ID { get; set; }

        public int? Code { get; set; }

        public string Designation { get; set; }

        public bool? IsActive { get; set; }

        public int? WarehouseCode { get; set; }

        public bool? IncludeFoodAndBeverage { get; set; }
    }
}
