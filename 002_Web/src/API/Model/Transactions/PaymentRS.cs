/*
 * Result of a payment: the total paid, the Exchange amount, and the type code, number and year of
 * the document issued.
 */
using Web.API.Docs;

namespace Web.API.Model.Transactions
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class PaymentRS
    {
        public decimal TotalPayed { get; set; }

        public decimal Exchange { get; set; }

        public string DocumentTypeCode { get; set; }
        public string DocumentNumber { get; set; }
        public int DocumentYear { get; set; }
    }
}
