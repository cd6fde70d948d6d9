/*
 * Request body for paying a table or split. Requests picks the lines to settle by RequestID, and
 * Payments, required for Post, lists the payment types and the amount for each.
 */
using System.Collections.Generic;
using Web.API.Docs;

namespace Web.API.Model.Transactions
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class PaymentRequest
    {
        [RequiredForAttr(MethodFlag.Post)]
        public int RequestID { get; set; }

        /// <summary>
        /// JsonIgnore keeps Quantity out of the posted body, so it is null unless server code sets
        /// it.
        /// </summary>
        [VisibilityAttr(eVisibility.Hidden), Newtonsoft.Json.JsonIgnore]
        public double? Quantity { get; set; }
    }

    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class PaymentRQ
    {
        [RequiresAtLeasOneAttr]
        public int? TableNumber { get; set; }

        public int? TableSplitNumber { get; set; }

        /// <summary>
        /// Requests being requested. If empty it will pay all table
        /// </summary>
        [RequiresAtLeasOneAttr]
        public List<PaymentRequest> Requests { get; set; }

        /// <summary>
        /// Payments of the table
        /// </summary>
        [RequiredForAttr(MethodFlag.Post)]
        public List<Payment> Payments { get; set; }
    }
}
