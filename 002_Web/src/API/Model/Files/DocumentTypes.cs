/*
 * Models document types in list, single-item and filter shapes. Each type carries a string Code
 * together with an EntityType and a TransactionType, and its internal ID stays off the JSON.
 */
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class DocumentTypesRS
    {
        public IQueryable<DocumentType> DocumentTypes;
        public DocumentTypesFilter Filter;
    }

    public class DocumentTypeRS
    {
        public DocumentType DocumentType;
    }

    /// <summary>
    /// This class has no null-omitting attribute, so null strings are written as null.
    /// </summary>
    public class DocumentType
    {
        [JsonIgnore]
        public int ID;
        public string Code;
        public string Designation;
        public bool IsActive;
        /// <summary>
        /// This is the same EntityType that EntityRQ uses, not the eEntityType carried by Entity.
        /// </summary>
        public EntityType EntityType;
        public TransactionType TransactionType;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class DocumentTypesFilter : BaseFilter
    {
        [Docs.VisibilityAttr(Docs.eVisibility.Hidden)]
        public int? ID { get; set; }
        public string Code { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
    }
}
