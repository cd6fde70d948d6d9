/*
 * Models shipping types in list and single-item response shapes, each with a code, a designation,
 * an active flag and a decimal Value.
 */
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class ShippingTypesRS
    {
        public IQueryable<ShippingType> ShippingTypes;
        public ShippingTypesFilter Filter;
    }

    public class ShippingTypeRS
    {
        public ShippingType ShippingType;
    }

    public class ShippingType
    {
        [JsonIgnore]
        public int ID;
        public string Code;
        public string Designation;
        public bool IsActive;
        /// <summary>
        /// The decimal type keeps the value exact, avoiding the binary rounding that a float or
        /// double would add.
        /// </summary>
        public decimal Value;
    }
}
