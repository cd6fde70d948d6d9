/*
 * Models sales persons, with their contact details, in list, single and filter shapes. The
 * internal ID stays off the JSON, and unset contact fields are omitted from it.
 */
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class SalesPersonsRS
    {
        public IQueryable<SalesPerson> SalesPersons;
        public SalesPersonsFilter Filter;
    }

    public class SalesPersonRS
    {
        public SalesPerson SalesPerson;
    }

    /// <summary>
    /// Null-valued strings, such as an unset Fax or Email, are omitted from the JSON output.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class SalesPerson
    {
        /// <summary>
        /// The ID stays off the JSON, so clients identify a sales person by the string Code.
        /// </summary>
        [JsonIgnore]
        public int ID;

        public string Code;
        public string Name;
        public bool IsActive;
        public string Address;
        public string ZipCode;
        public string Phone;
        public string Fax;
        public string MobilePhone;
        public string Email;
        public string CountryCode;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class SalesPersonsFilter : BaseFilter
    {
        [Docs.VisibilityAttr(Docs.eVisibility.Hidden)]
        public int? ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool? IsActive { get; set; }
    }
}
