/*
 * Body for adding requests to a table. TableNumber and the Request list are required for Post,
 * while split, pax and beeper number are optional and are omitted from JSON when null.
 */
using System.Collections.Generic;
using Web.API.Docs;

namespace Web.API.Model.Transactions
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class RequestsRQ
    {
        [RequiredForAttr(MethodFlag.Post)]
        public int? TableNumber { get; set; }

        public int? TableSplitNumber { get; set; }

        public int? Pax { get; set; }

        public int? BeeperNumber { get; set; }

        /// <summary>
        /// List of requests to insert
        /// </summary>
        [RequiredForAttr(MethodFlag.Post)]
        public List<Request> Requests { get; set; }
    }
}
