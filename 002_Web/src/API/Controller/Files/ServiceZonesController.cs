/*
 * Answers a GET for service zones filtered from the query string. The action opens an APISession
 * from this controller type and the action's access option. When that session is valid, it reads
 * Services.Files.ServiceZones from the session's company database. Zones are returned in
 * ServiceZonesRS along with the filter, while invalid sessions and exceptions set their own result
 * before Response() is returned.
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
    [DescriptionAttr("Service zones file related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(eAPILicense.Files)]
    public class ServiceZonesController : APIController
    {
        [DescriptionAttr("Get all service zones")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(ServiceZonesRS))]
        public HttpResponseMessage Get([FromUri] ServiceZonesFilter filter)
        {
            try
            {
                // If the session is not valid, its response info is the result and the zone query
                // never runs.
                APISession session = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    var answer = Services.Files.ServiceZones.Get(session.CompanyDatabase, filter);
                    // At least one zone gives OK with the list and echoed filter; none gives
                    // NotFound with no data attached.
                    if (answer.Any())
                        SetResult(ReturnCode.Ok, null, null, null, new ServiceZonesRS { ServiceZones = answer, Filter = filter }, HttpStatusCode.OK);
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
