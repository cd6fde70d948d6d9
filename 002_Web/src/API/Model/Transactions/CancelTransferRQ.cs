/*
 * Request items for cancelling and transferring table requests. CancelRequest and TransferRequest
 * each name one request by RequestID and hold a Quantity that JSON never reads or writes.
 * TransferRQ pairs a source table or split and its requests with a target table, an optional
 * target split and pax.
 */
using System.Collections.Generic;
using Web.API.Docs;

namespace Web.API.Model.Transactions
{
    # region Cancel

    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class CancelRequest
    {
        [RequiredForAttr(MethodFlag.Post)]
        public int RequestID { get; set; }

        /// <summary>
        /// Hidden, not editable and JsonIgnore, so a posted body cannot set it; it stays null until
        /// server code assigns a value.
        /// </summary>
        [VisibilityAttr(eVisibility.Hidden), EditableAttr(false), Newtonsoft.Json.JsonIgnore]
        public double? Quantity { get; set; }
    }
    #endregion

    #region Transfer

    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class TransferRequest
    {
        [RequiredForAttr(MethodFlag.Post)]
        public int RequestID { get; set; }

        [VisibilityAttr(eVisibility.Hidden), EditableAttr(false), Newtonsoft.Json.JsonIgnore]
        public double? Quantity { get; set; }
    }

    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class TransferRQ
    {
        [RequiresAtLeasOneAttr]
        public int? TableNumber { get; set; }

        public int? TableSplitNumber { get; set; }

        /// <summary>
        /// Requests to transfer
        /// </summary>
        [RequiresAtLeasOneAttr]
        public List<TransferRequest> Requests { get; set; }

        /// <summary>
        /// Target table number
        /// </summary>
        [RequiredForAttr(MethodFlag.Post)]
        public int TargetTableNumber { get; set; }

        public int? TargetTableSplitNumber { get; set; }

        /// <summary>
        /// Clients cannot choose the target service zone, because JsonIgnore leaves it null unless
        /// server code fills it in.
        /// </summary>
        [EditableAttr(false), VisibilityAttr(eVisibility.Hidden), Newtonsoft.Json.JsonIgnore]
        public int? TargetServicezone { get; set; }

        public int? TargetPax { get; set; }
    }

    public class Transfer
    {
    }
    #endregion
}
