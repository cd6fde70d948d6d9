/*
 * Result of billing: the billed total, the split it covered, and the type code, number and year of
 * the document issued.
 */
using Web.API.Docs;

namespace Web.API.Model.Transactions
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class BillRS
    {
        public decimal Total { get; set; }
        public int? TableSplitNumber { get; set; }
        public string DocumentTypeCode { get; set; }
        public string DocumentNumber { get; set; }
        public int DocumentYear { get; set; }
    }
}
