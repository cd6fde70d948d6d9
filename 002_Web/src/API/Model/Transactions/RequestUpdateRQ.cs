namespace Web.API.Model.Transactions
{
    /// <summary>
    /// Null fields are left out of the JSON, so only the supplied values travel.
    /// </summary>
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class RequestUpdateRQ
    {
        /// <summary>
        /// new unitary price
        /// </summary>
        public decimal? UnitaryPrice { get; set; }

        /// <summary>
        /// new discount percentage
        /// </summary>
        public float? DiscountPercentage { get; set; }
    }
}
