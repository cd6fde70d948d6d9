/*
 * One payment line of a settlement: the payment type used and the amount paid with it.
 */
using Web.API.Docs;

namespace Web.API.Model.Transactions
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class Payment
    {
        public int PaymentTypeID { get; set; }
        public decimal Value { get; set; }
    }
}
