/*
 * Models questions in list, single-item and filter shapes, each with a serialized ID, a
 * designation and an active flag.
 */
using System.Linq;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class QuestionsRS
    {
        public IQueryable<Question> Questions;
        public QuestionsFilter Filter;
    }

    public class QuestionRS
    {
        public Question Question;
    }

    public class Question
    {
        /// <summary>
        /// The ID is serialized and is the only identifier, since Question has no Code.
        /// </summary>
        public int ID;
        public string Designation;
        public bool IsActive;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class QuestionsFilter : BaseFilter
    {
        public int? ID { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
    }
}
