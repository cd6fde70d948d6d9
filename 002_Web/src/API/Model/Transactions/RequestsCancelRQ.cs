/*
 * Body for cancelling requests: an optional cancel reason ID and the CancelRequest list, which is
 * required for Delete rather than Post.
 */
using System.Collections.Generic;
using Web.API.Docs;

namespace Web.API.Model.Transactions
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class RequestsCancelRQ
    {
        public int? CancelReasonID { get; set; }

        /// <summary>
        /// List of requests to cancel
        /// </summary>
        [RequiredForAttr(MethodFlag.Delete)]
        public List<CancelRequest> Requests { get; set; }
    }
}
