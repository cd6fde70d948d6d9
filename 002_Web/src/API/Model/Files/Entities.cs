/*
 * Defines the entity request body a client sends, the entity response shapes and the listing
 * filter. EntityRQ is the incoming body: Code is tagged as available for POST and Name as required
 * for POST, and its nullable or defaulted members let the server tell which values were actually
 * sent. Entity is the outgoing shape, with its ID serialized and its change date kept off the
 * JSON.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class EntityRQ
    {
        [Docs.AvailableForAttr(MethodFlag.Post)]
        public int Code;
        [Docs.RequiredForAttr(MethodFlag.Post)]
        public string Name;
        /// <summary>
        /// Nullable, so an IsActive left out of the request stays null instead of turning into
        /// false.
        /// </summary>
        public Boolean? IsActive;
        /// <summary>
        /// The initializer runs before deserialization fills the fields, so a body without
        /// EntityType leaves it at EntityType.None.
        /// </summary>
        public EntityType EntityType = EntityType.None;
        public string TaxPayerID;
        public string Address;
        public string ZipCode;
        public string Phone;
        public string Fax;
        public string MobilePhone;
        public string Email;
        public string Location;
        public string CountryCode;
    }

    public class EntitiesRS
    {
        public IQueryable<Entity> Entities;
        public EntitiesFilter Filter;
    }

    public class EntityRS
    {
        public Entity Entity;
    }

    public class Entity
    {
        /// <summary>
        /// The ID is serialized here, unlike most model types in these files, which hide it.
        /// </summary>
        public int ID;
        public int Code;
        public string Name;
        public bool IsActive;
        /// <summary>
        /// Uses eEntityType, which is a different type from the EntityType on EntityRQ.
        /// </summary>
        public eEntityType EntityType;
        public string TaxPayerID;
        public string Address;
        public string ZipCode;
        public string Phone;
        public string Fax;
        public string MobilePhone;
        public string Email;
        public string Location;
        public string CountryCode;

        /// <summary>
        /// The change date is not serialized; EntitiesFilter selects on a date of this kind through
        /// LastChangeDateAfter.
        /// </summary>
        [JsonIgnore]
        public DateTime LastChangeDate { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class EntitiesFilter : BaseFilter
    {
        [Docs.VisibilityAttr(Docs.eVisibility.Hidden)]
        public int? ID { get; set; }
        public int? Code { get; set; }
        public string Name { get; set; }
        public bool? IsActive { get; set; }
        public string TaxPayerID { get; set; }
        public DateTime? LastChangeDateAfter { get; set; }
    }
}
