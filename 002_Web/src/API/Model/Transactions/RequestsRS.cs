using System.Linq;
using System.Collections.Generic;
using Web.API.Docs;

namespace Web.API.Model.Transactions
{
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class Request
    {
        /// <summary>
        /// Internal only, never sent or read as JSON.
        /// </summary>
        [VisibilityAttr(eVisibility.Hidden), Newtonsoft.Json.JsonIgnore]
        public int? ParentID { get; set; }

        /// <summary>
        /// Internal only; the existing comment gives 0 for standard and 1 for menu.
        /// </summary>
        [VisibilityAttr(eVisibility.Hidden), Newtonsoft.Json.JsonIgnore]
        public byte? InternalType { get; set; }           // 0 = standard, 1 = menu

        /// <summary>
        /// Internal only; the existing comment gives 0 for standard articles.
        /// </summary>
        [VisibilityAttr(eVisibility.Hidden), Newtonsoft.Json.JsonIgnore]
        public int? QuestionID { get; set; }        // 0 for standard articles

        [VisibilityAttr(eVisibility.Hidden), Newtonsoft.Json.JsonIgnore]
        public bool? IsRequested { get; set; }

        /// <summary>
        /// Returned only on GET and not editable by callers.
        /// </summary>
        [AvailableForAttr(MethodFlag.Get), EditableAttr(false)]
        public int ID { get; set; }

        /// <summary>
        /// Required on POST.
        /// </summary>
        [RequiredForAttr(MethodFlag.Post)]
        public string ArticleCode { get; set; }                    // code of article to request

        /// <summary>
        /// Server-filled on GET; ignored if sent.
        /// </summary>
        [AvailableForAttr(MethodFlag.Get), EditableAttr(false)]
        public int? SortOrder { get; set; }

        [AvailableForAttr(MethodFlag.Get), EditableAttr(false)]
        public string Designation { get; set; }

        public string Remarks { get; set; }

        public string UnitCode { get; set; }
        
        /// <summary>
        /// Nullable, so leaving it out differs from sending 0.
        /// </summary>
        public float? DiscountPercentage1 { get; set; }

        public double? Quantity { get; set; }                 // quantity selected

        /// <summary>
        /// Not editable through this model; the server sets the price.
        /// </summary>
        [EditableAttr(false)]
        public decimal? UnitaryPrice { get; set; }           // price of 1 (on menus its the price for this menu 'run')

        public decimal? TotalPrice { get; set; }             // total price

        public bool? HasSeparator { get; set; }              // if menu has separator

        /// <summary>
        /// Answers to menu questions; each one names its QuestionID.
        /// </summary>
        public List<RequestAnswer> Answers { get; set; }    // List of obligatory answers

        public List<RequestExtra> Extras { get; set; }      // List of extras associated to this article

        public List<RequestHold> Holds { get; set; }        // List of holds associated to this article

        public List<RequestDescriptive> Descriptives { get; set; }        // List of descriptives associated to this article

    }

    /// <summary>
    /// A chosen answer to one menu question, with its own extras, holds and descriptives.
    /// </summary>
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class RequestAnswer
    {
        [VisibilityAttr(eVisibility.Hidden), Newtonsoft.Json.JsonIgnore]
        public int? ParentID { get; set; }

        /// <summary>
        /// Required on POST; the question being answered.
        /// </summary>
        [RequiredForAttr(MethodFlag.Post)]
        public int QuestionID { get; set; }  // ID from question I am answering

        /// <summary>
        /// Required on POST; the article chosen as the answer.
        /// </summary>
        [RequiredForAttr(MethodFlag.Post)]
        public string ArticleCode { get; set; }    // Art.ID of answer

        [AvailableForAttr(MethodFlag.Get), EditableAttr(false)]
        public int? SortOrder { get; set; }

        [AvailableForAttr(MethodFlag.Get), EditableAttr(false)]
        public string Designation { get; set; }

        public List<RequestExtra> Extras { get; set; }      // List of extras associated to this article

        public List<RequestHold> Holds { get; set; }        // List of holds associated to this article

        public List<RequestDescriptive> Descriptives { get; set; }        // List of descriptives associated to this article

    }

    /// <summary>
    /// An extra article added to a request line.
    /// </summary>
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class RequestExtra
    {
        /// <summary>
        ///  Article code
        /// </summary>
        [RequiredForAttr(MethodFlag.Post)]
        public string ArticleCode { get; set; }

        /// <summary>
        /// Server-filled on GET and not editable.
        /// </summary>
        [AvailableForAttr(MethodFlag.Get), EditableAttr(false)]
        public int? SortOrder { get; set; }

        [AvailableForAttr(MethodFlag.Get), EditableAttr(false)]
        public string Designation { get; set; }

        /// <summary>
        /// Price is server-filled on GET only.
        /// </summary>
        [AvailableForAttr(MethodFlag.Get), EditableAttr(false)]
        public decimal? TotalPrice { get; set; }             // total price
    }

    /// <summary>
    /// A hold article attached to a request line.
    /// </summary>
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class RequestHold
    {
        /// <summary>
        ///  Article code
        /// </summary>
        [RequiredForAttr(MethodFlag.Post)]
        public string ArticleCode { get; set; }

        [AvailableForAttr(MethodFlag.Get), EditableAttr(false)]
        public int? SortOrder { get; set; }

        [AvailableForAttr(MethodFlag.Get), EditableAttr(false)]
        public string Designation { get; set; }

        /// <summary>
        /// Price is server-filled on GET only.
        /// </summary>
        [AvailableForAttr(MethodFlag.Get), EditableAttr(false)]
        public decimal? TotalPrice { get; set; }             // total price
    }

    /// <summary>
    /// A descriptive identified by an integer code rather than an article code.
    /// </summary>
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class RequestDescriptive
    {
        /// <summary>
        ///  Descriptive code
        /// </summary>
        [RequiredForAttr(MethodFlag.Post)]
        public int DescriptiveCode { get; set; }

        [AvailableForAttr(MethodFlag.Get), EditableAttr(false)]
        public string Designation { get; set; }

    }

    /// <summary>
    /// Filter for listing the request lines of a table.
    /// </summary>
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class RequestsFilter : BaseFilter
    {
        /// <summary>
        /// Null returns every split.
        /// </summary>
        public int? TableSplitNumber { get; set; }      // if we want the given split number only

        /// <summary>
        /// Never taken from JSON.
        /// </summary>
        [EditableAttr(false), Newtonsoft.Json.JsonIgnore]
        public int? RequestID { get; set; }

        /// <summary>
        /// Defaults to -1 so a missing table number is distinct from any sent value.
        /// </summary>
        public int TableNumber { get; set; } = -1;
    }

    public class RequestsRS
    {
        public List<Request> Requests;      // List of requests

        public RequestsFilter Filter;       // filter setup

    }
}
