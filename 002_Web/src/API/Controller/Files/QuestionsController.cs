/*
 * Answers a GET for questions filtered by query-string values. The action first requires a valid
 * APISession from this controller type and the action's access option. It then reads
 * Services.Files.Questions from the session's company database. Found questions are wrapped in
 * QuestionsRS with the filter echoed back, and exceptions are caught into SetResult before
 * Response() is returned.
 */
#region Using Directives

using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Web.API.Controller.Files;
using Web.API.Docs;
using Web.API.Helper;
using Web.API.Model;
using Web.API.Model.Files;
using static Web.API.Helper.APISession;

#endregion

namespace Web.API.Controller.Files
{
    [JwtAuthentication]
    [DescriptionAttr("Questions file related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(eAPILicense.Files)]
    public class QuestionsController : APIController
    {
        [DescriptionAttr("Get all Questions")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(QuestionsRS))]
        public HttpResponseMessage Get([FromUri] QuestionsFilter filter)
        {
            try
            {
                // An invalid session ends the action with the session's own response info, and the
                // query below is skipped.
                APISession session = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    var answer = Services.Files.Questions.Get(session.CompanyDatabase, filter);
                    // Only a non-empty result is OK; an empty one gives NotFound with
                    // ReturnCode.NotDefined and no data.
                    if (answer.Any())
                        SetResult(ReturnCode.Ok, null, null, null, new QuestionsRS { Questions = answer, Filter = filter }, HttpStatusCode.OK);
                    else
                        SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.NotFound);
                }
            }
            catch (System.Exception e)
            {
                SetResult(e);
            }
            return Response();
        }
    }
}
