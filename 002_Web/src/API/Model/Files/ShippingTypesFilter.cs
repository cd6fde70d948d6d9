/*
 * Query criteria for shipping types. Here Code is a string, and null criteria are left out of the
 * JSON.
 */
using Newtonsoft.Json;
using Web.API.Docs;

namespace Web.API.Model.Files
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ShippingTypesFilter : BaseFilter
    {        
        [VisibilityAttr(eVisibility.Hidden)]
        public int? ID { get; set; }

        public string Code { get; set; }

        public string Designation { get; set; }

        public bool? IsActive { get; set; }
    }
}
