/*
 * Query criteria for tax exemption reasons, including SAFTCode. Unset nullable criteria are
 * omitted from the JSON.
 */
using Newtonsoft.Json;
using Web.API.Docs;

namespace Web.API.Model.Files
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class TaxExemptionReasonsFilter : BaseFilter
    {        
        /// <summary>
        /// Hidden via the docs visibility attribute.
        /// </summary>
        [VisibilityAttr(eVisibility.Hidden)]
        public int? ID { get; set; }

        public string Designation { get; set; }

        public bool? IsActive { get; set; }

        public string SAFTCode { get; set; }
    }
}
