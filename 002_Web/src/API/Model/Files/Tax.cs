/*
 * Tax response shapes: a list response pairs the taxes with their filter, and each tax holds its
 * rates as a queryable that is enumerated when serialized.
 */
using Newtonsoft.Json;
using System.Linq;

namespace Web.API.Model.Files
{
    public class TaxesRS
    {
        public IQueryable<Tax> Taxes;

        public TaxesFilter Filter;
    }

    public class TaxRS
    {
        public Tax Tax;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class Tax
    {
        /// <summary>
        /// Not read from or written to JSON.
        /// </summary>
        [JsonIgnore]
        public int ID;

        public string Code;

        public string Designation;

        public bool IsActive;

        public eTaxFeeType Type;

        public IQueryable<Rate> Rates;
    }

    public class Rate
    {
        public double Percentage;

        public decimal FixedAmount;
    }
}
