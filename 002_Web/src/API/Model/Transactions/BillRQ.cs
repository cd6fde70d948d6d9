/*
 * Request body for billing a table or one of its splits. Requests lists the request lines to put
 * on the bill, each named by RequestID.
 */
using System.Collections.Generic;
using Web.API.Docs;

namespace Web.API.Model.Transactions
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class BillRequest
    {
        [RequiredForAttr(MethodFlag.Post)]
        public int RequestID { get; set; }

        /// <summary>
        /// JsonIgnore means clients cannot send a quantity, so it stays null unless server code
        /// sets it.
        /// </summary>
        [VisibilityAttr(eVisibility.Hidden), Newtonsoft.Json.JsonIgnore, EditableAttr(false)]
        public double? Quantity { get; set; }
    }

    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class BillRQ
    {
        [RequiresAtLeasOneAttr]
        public int? TableNumber { get; set; }

        public int? TableSplitNumber { get; set; }

        /// <summary>
        /// Requests to bill. If empty it will bill all table
        /// </summary>
        [RequiresAtLeasOneAttr]
        public List<BillRequest> Requests { get; set; }
    }
}
