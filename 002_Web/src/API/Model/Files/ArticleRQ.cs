using Web.API.Docs;

namespace Web.API.Model.Files
{
    public class ArticleRQ
    {
        /// <summary>
        /// Both settable and required on POST.
        /// </summary>
        [AvailableForAttr(MethodFlag.Post), RequiredForAttr(MethodFlag.Post)]
        public string Code;             // Article code

        [RequiredForAttr(MethodFlag.Post)]
        public string Designation;      // designation of article

        public bool? IsActive;          // if this article is active or not on the server

        [RequiredForAttr(MethodFlag.Post)]
        public int FamilyCode;

        /// <summary>
        /// Defaults to ArticleType.None when not sent.
        /// </summary>
        public ArticleType ArticleType = ArticleType.None;
    }
}
