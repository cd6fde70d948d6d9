/*
 * Answers a GET for fire reasons filtered by query-string values. The action first needs a valid
 * APISession derived from this controller type and the action's access option. It then asks
 * Services.Files.FireReasons for rows in the session's company database. Found rows are returned
 * in FireReasonsRS alongside the filter, and all outcomes, including exceptions, leave through
 * Response().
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
    [DescriptionAttr("Fire reasons related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(eAPILicense.Files)]
    public class FireReasonsController : APIController
    {
        [DescriptionAttr("Get all fire reasons")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(FireReasonsRS))]
        public HttpResponseMessage Get([FromUri] FireReasonsFilter filter)
        {
            try
            {
                // An invalid session short-circuits with its own response info, so the service
                // below is only reached with a usable CompanyDatabase.
                APISession session = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    var answer = Services.Files.FireReasons.Get(session.CompanyDatabase, filter);
                    // The result is OK only when at least one fire reason is returned; otherwise
                    // the status is NotFound and no data is attached.
                    if (answer.Any())
                        SetResult(ReturnCode.Ok, null, null, null, new FireReasonsRS { FireReasons = answer, Filter = filter }, HttpStatusCode.OK);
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
