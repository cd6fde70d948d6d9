/*
 * Shapes for tax exemption reasons: a list response returns a queryable of reasons alongside its
 * filter, and a single response wraps one reason.
 */
using Newtonsoft.Json;
using System.Linq;

namespace Web.API.Model.Files
{
    public class TaxExemptionReasonsRS
    {
        public IQueryable<TaxExemptionReason> TaxExemptionReasons;

        public TaxExemptionReasonsFilter Filter;
    }

    public class TaxExemptionReasonRS
    {
        public TaxExemptionReason TaxExemptionReason;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class TaxExemptionReason
    {
        /// <summary>
        /// Ignored by Newtonsoft.Json in both directions.
        /// </summary>
        [JsonIgnore]
        public int ID;

        public string Designation;

        public bool IsActive;

        public string SAFTCode;

        public string ExtraInformation;
    }
}
