/*
 * Models payment conditions in list, single and filter shapes, each with a string Code, a count of
 * credit days and a commercial discount percentage. The internal ID is kept off the JSON.
 */
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class PaymentConditionsRS
    {
        public IQueryable<PaymentCondition> PaymentConditions;
        public PaymentConditionsFilter Filter;
    }

    public class PaymentConditionRS
    {
        public PaymentCondition PaymentCondition;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class PaymentCondition
    {
        [JsonIgnore]
        public int ID;
        public string Code;
        public string Designation;
        public bool IsActive;
        /// <summary>
        /// CreditDays and the discount percentage are value types, so both are always written, even
        /// when they are zero.
        /// </summary>
        public int CreditDays;
        public float CommercialDiscountPercentage;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class PaymentConditionsFilter : BaseFilter
    {
        [Docs.VisibilityAttr(Docs.eVisibility.Hidden)]
        public int? ID { get; set; }
        public string Code { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
    }
}
