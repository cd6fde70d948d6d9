/*
 * Filter for listing cash-flow entries by an optional From/To date range. The workstation ID is
 * hidden but still serialized.
 */
using System;
using Web.API.Docs;

namespace Web.API.Model.Transactions
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class CashFlowFilter : BaseFilter
    {
        [VisibilityAttr(eVisibility.Hidden)]
        public int? ID { get; set; }               //ID do posto de trabalho

        public DateTime? From { get; set; }
        public DateTime? To { get; set; }
    }
}
