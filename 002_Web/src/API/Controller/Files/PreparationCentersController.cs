/*
 * Answers a GET for preparation centers using a filter taken from the query string. After a valid
 * APISession is obtained from this controller type and the action's access option,
 * Services.Files.PreparationCenters is queried with the session's company database. Results are
 * returned in PreparationCentersRS alongside the filter. Invalid sessions and exceptions each set
 * their own result, and Response() is returned on every path.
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
    [DescriptionAttr("Preparation centers related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(eAPILicense.Files)]
    public class PreparationCentersController : APIController
    {
        [DescriptionAttr("Get all preparation centers")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(PreparationCentersRS))]
        public HttpResponseMessage Get([FromUri] PreparationCentersFilter filter)
        {
            try
            {
                // The access option is looked up for this specific action through reflection on
                // the current method; the request argument is null.
                APISession session = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    var answer = Services.Files.PreparationCenters.Get(session.CompanyDatabase, filter);
                    // No matching preparation centers yields NotFound rather than an OK response
                    // with an empty list.
                    if (answer.Any())
                        SetResult(ReturnCode.Ok, null, null, null, new PreparationCentersRS { PreparationCenters = answer, Filter = filter }, HttpStatusCode.OK);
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
