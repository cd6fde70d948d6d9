/*
 * Answers a GET for sales persons using a filter bound from the query string. A valid APISession,
 * derived from this controller type and the action's access option, is needed before
 * Services.Files.SalesPersons is queried against the session's company database. Matching rows are
 * returned in SalesPersonsRS together with the filter. Failures go to SetResult, and Response()
 * ends each path.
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
    [DescriptionAttr("Sales persons file related methods")]
    [HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
    [LicenseAttr(eAPILicense.Files)]
    public class SalesPersonsController : APIController
    {
        [DescriptionAttr("Get all sales persons")]
        [ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
        [ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(SalesPersonsRS))]
        public HttpResponseMessage Get([FromUri] SalesPersonsFilter filter)
        {
            try
            {
                // GetCurrentMethod yields this Get method, so the access option checked belongs to
                // it alone; null is passed in place of the request.
                APISession session = APISession.Get(GetLicense(GetType()), null, false, GetAccessOption(GetType(), System.Reflection.MethodInfo.GetCurrentMethod()));
                if (!session.IsValid)
                    SetResult(session.GetResponseInfo());
                else
                {
                    var answer = Services.Files.SalesPersons.Get(session.CompanyDatabase, filter);
                    // An empty sales-person list is reported as NotFound with
                    // ReturnCode.NotDefined, not as OK.
                    if (answer.Any())
                        SetResult(ReturnCode.Ok, null, null, null, new SalesPersonsRS { SalesPersons = answer, Filter = filter }, HttpStatusCode.OK);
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
