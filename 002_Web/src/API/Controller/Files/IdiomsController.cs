/*
 * Answers a GET for idioms using a filter taken from the query string. A valid APISession, built
 * from this controller type and the action's access option, is required before
 * Services.Files.Idioms is queried against the session's company database. Matching idioms are
 * returned in IdiomsRS together with the filter. Failures are caught into SetResult, and
 * Response() closes every path.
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
    [DescriptionAttr("Idioms file related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(eAPILicense.Files)]
    public class IdiomsController : APIController
    {
        [DescriptionAttr("Get all idioms")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(IdiomsRS))]
        public HttpResponseMessage Get([FromUri] IdiomsFilter filter)
        {
            try
            {
                // GetCurrentMethod here names this Get action, so the access option checked is
                // specific to it; no request is passed.
                APISession session = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    var answer = Services.Files.Idioms.Get(session.CompanyDatabase, filter);
                    // An empty idiom list maps to NotFound and ReturnCode.NotDefined, not to OK.
                    if (answer.Any())
                        SetResult(ReturnCode.Ok, null, null, null, new IdiomsRS { Idioms = answer, Filter = filter }, HttpStatusCode.OK);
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
