using System.Collections.Generic;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class PaymentTypesRS
    {
        public List<PaymentType> PaymentTypes;
        public PaymentTypesFilter Filter;
    }

    public class PaymentTypeRS
    {
        public PaymentType PaymentType;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class PaymentType
    {
        /// <summary>
        /// The members here are properties, and the ID is serialized, since payment types have no
        /// Code.
        /// </summary>
        public int ID { get; set; }
        public string Designation { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// The raw image bytes are never serialized; clients get ImageURL instead.
        /// </summary>
        [JsonIgnore]
        public Binary Picture { get; set; }
        public string ImageURL { get; set; }
        public bool AllowExchange { get; set; }
        public bool AskRemarks { get; set; }
        /// <summary>
        /// No converter is applied, so Json.NET writes this enum as its numeric value by default.
        /// </summary>
        public eElectronicPaymentType ElectronicPaymentType { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class PaymentTypesFilter : BaseFilter
    {
        public int? ID { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
    }
}
